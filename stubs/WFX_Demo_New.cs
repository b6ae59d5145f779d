// Stand-in for the effect pack's demo controller: spawns and returns a copy of the particle prefab it holds.
using UnityEngine;

public class WFX_Demo_New : MonoBehaviour
{
    public GameObject particle;

    public GameObject spawnParticle() => Instantiate(particle);
}
