/*
 * When a click hits this object's own collider, spawns a particle from the linked demo at the hit
 * point, turned to face out of the surface.
 */
using UnityEngine;

public class WFX_Demo_Wall : MonoBehaviour
{
    public WFX_Demo_New demo;

    private void OnMouseDown()
    {
        RaycastHit hit = new RaycastHit();
        if (GetComponent<Collider>().Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 9999f))
        {
            GameObject go = demo.spawnParticle();
            go.transform.position = hit.point;
            go.transform.rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
        }
    }
}
