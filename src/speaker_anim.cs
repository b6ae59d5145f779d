using UnityEngine;

public class speaker_anim : MonoBehaviour
{
    public float value;
    // Start is called before the first frame update
    void Start()
    {
        normal();
    }

    public void normal()
    {
        Vector3 v3 = transform.GetChild(0).gameObject.transform.localScale;
        v3.z = v3.z + value;
        transform.GetChild(0).gameObject.transform.localScale = v3;
        Invoke("small", 0.5f);

    }
    public void small()
    {
        Vector3 v3 = transform.GetChild(0).gameObject.transform.localScale;
        v3.z = v3.z - value;
        transform.GetChild(0).gameObject.transform.localScale = v3;
        Invoke("normal", 0.5f);

    }
}
