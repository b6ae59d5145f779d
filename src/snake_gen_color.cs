using UnityEngine;

public class snake_gen_color : MonoBehaviour
{
    public Material store;
    // Start is called before the first frame update
    void Start()
    {
        transform.localScale = new Vector3(2,2,2);
        store = GetComponent<Renderer>().material;
        Material m = Resources.Load<Material>("red_emmisive");
        GetComponent<Renderer>().material = m;
        Invoke("late_update_color", 1.5f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void late_update_color()
    {
        GetComponent<Renderer>().material = store;
    }
}
