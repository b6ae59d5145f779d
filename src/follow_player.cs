/*
 * While allow is set, moves the camera rig toward target each frame by the fraction FollowSpeed
 * times the frame time, about 0.033 at 60 frames a second.
 */
using UnityEngine;

public class follow_player : MonoBehaviour 
{
	public bool allow;
	public Transform target;
	public float smoothSpeed = 0.125f;
	public float FollowSpeed = 2f;

	void Update()
	{
		if(target != null && allow)
		{
			Vector3 desiredPosition = target.position;
		transform.position = Vector3.Slerp(transform.position, desiredPosition, FollowSpeed * Time.deltaTime);
		}
	}
}
