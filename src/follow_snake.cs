/*
 * Keeps this object one unit behind, in z, the first Player-tagged object found at Start.
 */
using UnityEngine;

public class follow_snake : MonoBehaviour 
{
	public GameObject snake;

	void Start()
	{
        snake = GameObject.FindGameObjectWithTag("Player");
    }

    void Update()
    {
        Vector3 pos = snake.transform.position;
        pos.z--;
        transform.position = pos;
    }
}
