/*
 * Pulses the first child's depth forever. normal adds value to its local z scale, and after 0.5 s
 * small removes it and schedules normal again.
 */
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
        Vector3 scale = transform.GetChild(0).gameObject.transform.localScale;
        scale.z = scale.z + value;
        transform.GetChild(0).gameObject.transform.localScale = scale;
        Invoke("small", 0.5f);

    }
    public void small()
    {
        Vector3 scale = transform.GetChild(0).gameObject.transform.localScale;
        scale.z = scale.z - value;
        transform.GetChild(0).gameObject.transform.localScale = scale;
        Invoke("normal", 0.5f);

    }
}
