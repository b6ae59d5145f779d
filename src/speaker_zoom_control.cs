using UnityEngine;

public class speaker_zoom_control : MonoBehaviour
{
    public float value;
    // Start is called before the first frame update
    void Start()
    {
        normal();
    }

    public void normal()
    {
        Vector3 v3 = transform.localScale;
        v3.z = v3.z + value;
        v3.x = v3.x + value;
        transform.localScale = v3;

        Invoke("small",0.5f);
    }
    public void small()
    {
        Vector3 v3 = transform.localScale;
        v3.z = v3.z - value;
        v3.x = v3.x - value;
        transform.localScale = v3;

        Invoke("call_normal_fast", 0.01f);
    }

    public void call_normal_fast()
    {
        Vector3 v3 = transform.localScale;
        v3.z = v3.z + value;
        v3.x = v3.x + value;
        transform.localScale = v3;

        Invoke("call_small_fast", 0.1f);
    }
    public void call_small_fast()
    {
        Vector3 v3 = transform.localScale;
        v3.z = v3.z - value;
        v3.x = v3.x - value;
        transform.localScale = v3;

        Invoke("call_normal_fast_1", 0.1f);
    }
    public void call_normal_fast_1()
    {
        Vector3 v3 = transform.localScale;
        v3.z = v3.z + value;
        v3.x = v3.x + value;
        transform.localScale = v3;

        Invoke("call_small_fast_1", 0.1f);
    }
    public void call_small_fast_1()
    {
        Vector3 v3 = transform.localScale;
        v3.z = v3.z - value;
        v3.x = v3.x - value;
        transform.localScale = v3;
        Invoke("normal", 0.5f);
    }
}
