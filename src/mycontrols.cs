/*
 * Cycles a saved controls value through 0, 1 and 2 on each nxt call and passes it to sync, whose
 * cases all do nothing.
 */
using UnityEngine;

public class mycontrols : MonoBehaviour
{

	public GameObject swtch;
	void Start()
	{
		int k = PlayerPrefs.GetInt("mycontrols");

		sync(k);
	}

	void sync(int k)
	{
		switch (k)
		{


			case 0:
				break;
			case 1:
				break;

			default:
				break;
		}
	}
	public void nxt()
	{
		if (GameObject.Find("sounds") != null)
		{
			Sounds.Tap();
		}
		int k = PlayerPrefs.GetInt("mycontrols");
		k++;
		// For example, 2 plus 1 gives 3, and 3 % 3 wraps it back to 0.
		k = k % 3;
		PlayerPrefs.SetInt("mycontrols", k);
		sync(k);
	}

}
