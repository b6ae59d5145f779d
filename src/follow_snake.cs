using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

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
