/*
 * Tracks only pos's x; y and z stay fixed at 8.46.
 */
using UnityEngine;

public class pos_follower : MonoBehaviour 
{
	public GameObject pos;

	void Start()
	{

	}

	void Update()
	{
        Vector3 pos_ = pos.transform.position;
        transform.position = new Vector3(pos_.x,8.46f,8.46f);
    }

}
