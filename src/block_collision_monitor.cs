/*
 * Keeps the path of blocks supplied and reacts to what passes through this trigger. When
 * comman_script.mylist holds fewer than 10 blocks, it asks the current block_ref to place another.
 * Hitting a listed block speeds up the snake and drops the five oldest list entries, and hitting a
 * side block trims the Slither tail and may play a score animation.
 */
using UnityEngine;

public class block_collision_monitor : MonoBehaviour
{
    public int count ;
	
	// Update is called once per frame
	void Update ()
    {
		if(comman_script.mylist.Count<10)
        {
            GameObject.FindObjectOfType<block_ref>().call();
            
        }


	}
    private void OnTriggerEnter(Collider other)
    {
        
        if (other.transform.parent != null)
        {
            if (comman_script.mylist.Contains(other.transform.parent.gameObject))
            {
                // The check comes before the add, so speed can reach at most 2.255.
                if(snake_controller.snake_speed<=2.25f)
                snake_controller.snake_speed += 0.005f;
                for (int i = 0; i < 5; i++)
                {
                    comman_script.mylist.RemoveAt(0);
                }
            }
        }
         
     if (other.gameObject.tag == "left_block" || other.gameObject.tag == "right_block")
        {
            
            GameObject.FindObjectOfType<Slither>().delete_tail();
            // The animation plays at most three times for this component, and only while
            // "slither_length1" is 0; the third play saves 1, so later sessions skip it.
            if (count<3)
            {
                if (PlayerPrefs.GetInt("slither_length1") ==0)
                {
                    if (GameObject.Find("slither_length_score") != null)
                    {
                       
                        GameObject.Find("slither_length_score").GetComponent<Animator>().SetTrigger("play");
                        count++;
                    
                    if (count == 3)
                    {
                        PlayerPrefs.SetInt("slither_length1", 1);


                    }

                    }
                }

            }
            
        }
        
    }
}
