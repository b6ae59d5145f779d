using UnityEngine;

public class Throw : MonoBehaviour
{
    public bool istedy = false;
    // Start is called before the first frame update
    void Start()
    {
        if (istedy == true)
        {
            GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(200f, 300f), Random.Range(200, 300), Random.Range(200f, 300f)));

        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
