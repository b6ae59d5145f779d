/*
 * Every half second, eases the light's rotation 20% toward a random angle, which makes a jittery
 * disco sweep.
 */
using UnityEngine;

public class disco_light_rotation : MonoBehaviour
{
    // Start is called before the first frame update
    private float timer = 0.5f;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (timer >0)
        {
            timer = timer - Time.deltaTime;
            // The timer is reset to 0.5 inside this branch, so it stays positive and the cycle
            // repeats forever.
            if ( timer<0)
            {
                // The integer Random.Range excludes the upper bound, so x falls in -20..9, y in
                // -80..9, and z is 0.
                Vector3 rotation = new Vector3(Random.Range(-20, 10),Random.Range(-80, 10));
                this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(rotation), 0.2f);
                timer = 0.5f;
            }
        }
    }
}
