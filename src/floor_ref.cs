/*
 * A floor piece that lengthens along its local z by block_ref.deltatime on each Update2 call. On
 * regenerate it places the next piece at its pos child, turned according to block_ref.toggle, and
 * hands the floor_ref script on to that piece.
 */
using UnityEngine;

public class floor_ref : MonoBehaviour 
{
	public GameObject block_prefab;

	void Start()
	{
        Time.timeScale = 1;
    }

    public void Update2()
    {
        Vector3 scaler = transform.localScale;
        scaler.z += block_ref.deltatime;
        transform.localScale = scaler;
    }

	public void regenerate()
	{
		block_prefab = Resources.Load<GameObject>("floor_ref");
        GameObject newblock = Instantiate(block_prefab);
        newblock.transform.localScale = Vector3.one;
        Vector3 block_position = transform.Find("pos").transform.position;

        // Example: pos at (0,0,10) with toggle false gives a piece at (1.5,0,8.5) turned 90
        // degrees about y; with toggle true it gives (-1.5,0,11.5), unturned.
        if (!block_ref.toggle)
        {
			block_position.z -= 1.5f;
			block_position.x += 1.5f;
			newblock.transform.position = block_position;
			newblock.transform.eulerAngles =new Vector3(0,90,0);
        }
        else
        {
			block_position.x -= 1.5f;
			block_position.z += 1.5f;
			newblock.transform.position = block_position;
			newblock.transform.eulerAngles = new Vector3(0, 0, 0);
        }		
		newblock.AddComponent<floor_ref>();
        // Only this component is removed, after one second; the old piece itself stays.
        Destroy(GetComponent<floor_ref>(),1);
    }

}
