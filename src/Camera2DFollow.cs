/*
 * Each frame, moves this camera part of the way toward the target's position, with depth held at
 * -10.
 */
using UnityEngine;
 
/// <summary>
/// 2D camera follow script
/// </summary>
 
public class Camera2DFollow : MonoBehaviour{
 
 
    /// <summary>
    /// The target we are following
    /// </summary>
    public Transform Target;
 
    /// <summary>
    /// The speed with which the camera will be following.
    /// </summary>
    public float FollowSpeed = 2f;
 
 
    // Update is called once per frame
    void Update () 
	{

		Vector3 newPos = Target.position;
		// Depth is pinned regardless of the target's z.
		newPos.z = -10;
		// t = FollowSpeed * deltaTime, e.g. 2 * 0.016 ≈ 0.032 at 60 fps, covers about 3% of the
		// gap per frame; Slerp clamps t to 1, so a large t snaps.
		transform.position = Vector3.Slerp(transform.position, newPos, FollowSpeed * Time.deltaTime);      
    }
}
