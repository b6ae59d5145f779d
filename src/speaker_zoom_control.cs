/*
 * Beats the object's x and z scale in a repeating cycle. normal grows by value, small shrinks
 * after 0.5 s, then two quick grow/shrink pairs 0.1 s apart follow before normal runs again. Every
 * grow has a matching shrink, so the scale returns to its base each cycle.
 */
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
        Vector3 scale = transform.localScale;
        scale.z = scale.z + value;
        scale.x = scale.x + value;
        transform.localScale = scale;

        Invoke("small",0.5f);
    }
    public void small()
    {
        Vector3 scale = transform.localScale;
        scale.z = scale.z - value;
        scale.x = scale.x - value;
        transform.localScale = scale;

        // A 0.01 s pause comes before the quick double pulse.
        Invoke("call_normal_fast", 0.01f);
    }

    public void call_normal_fast()
    {
        Vector3 scale = transform.localScale;
        scale.z = scale.z + value;
        scale.x = scale.x + value;
        transform.localScale = scale;

        Invoke("call_small_fast", 0.1f);
    }
    public void call_small_fast()
    {
        Vector3 scale = transform.localScale;
        scale.z = scale.z - value;
        scale.x = scale.x - value;
        transform.localScale = scale;

        Invoke("call_normal_fast_1", 0.1f);
    }
    public void call_normal_fast_1()
    {
        Vector3 scale = transform.localScale;
        scale.z = scale.z + value;
        scale.x = scale.x + value;
        transform.localScale = scale;

        Invoke("call_small_fast_1", 0.1f);
    }
    public void call_small_fast_1()
    {
        Vector3 scale = transform.localScale;
        scale.z = scale.z - value;
        scale.x = scale.x - value;
        transform.localScale = scale;
        // This closes the loop; one full cycle takes about 1.31 s (0.5 + 0.01 + 0.1 + 0.1 + 0.1 +
        // 0.5).
        Invoke("normal", 0.5f);
    }
}
