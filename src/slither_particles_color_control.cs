using UnityEngine;

public class slither_particles_color_control : MonoBehaviour
{
    public Color[] mycolors;
    // Start is called before the first frame update
    void Start()
    {
        transform.GetComponent<ParticleSystem>().startColor = mycolors[Random.Range(0, 4)];
        
    }

    // Update is called once per frame
    void Update()
    {
        
       
    }
}
