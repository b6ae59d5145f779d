using UnityEngine;

public class white_block_rr : MonoBehaviour
{
    public GameObject block_prefab;
    public static int starting_count;
    // Start is called before the first frame update
    void Start()
    {
        transform.GetChild(0).gameObject.GetComponent<Renderer>().material.color = FindObjectOfType<color_picker>().rr_ll_colors[GameObject.Find("color").GetComponent<color_picker>().i];
        transform.GetChild(1).gameObject.GetComponent<Renderer>().material.color = FindObjectOfType<color_picker>().rr_ll_colors[GameObject.Find("color").GetComponent<color_picker>().i];

        comman_script.mylist.Add(this.gameObject);
    }


    public void Update2()
    {
        Vector3 v3 = transform.localScale;
        v3.z = block_ref.count;
        transform.localScale = v3;
    }

    public void regenerate()
    {
        string block_name = "white_main_block_rr_" + comman_script.white_block_rr_count;
        block_prefab = GameObject.Find("object_collector").gameObject.transform.Find(block_name).gameObject;
        if (block_prefab.transform.GetChild(1).childCount > 0)
        {
            Destroy(block_prefab.transform.GetChild(1).transform.GetChild(0).gameObject);
        }
        block_prefab.transform.localScale = Vector3.one;
        block_prefab.SetActive(true);
        if (comman_script.white_block_rr_count < 24) comman_script.white_block_rr_count++;
        else comman_script.white_block_rr_count = 0;

        GameObject v1 = block_prefab;


        if (starting_count > 2)
        {
            if (block_ref.count > 7)
            {
                if (v1.transform.GetChild(1).childCount > 0)
                {
                    Destroy(v1.transform.GetChild(1).transform.GetChild(0).gameObject);
                }
                GameObject emp = Instantiate(FindObjectOfType<object_generator>().myobj[Random.Range(0, FindObjectOfType<object_generator>().myobj.Length)]);
                emp.transform.localScale = Vector3.one;
                emp.transform.parent = transform.GetChild(1).transform;
                emp.transform.localPosition = Vector3.zero;

                if (emp.tag == "tree")
                {
                    emp.transform.localPosition = new Vector3(0, -0.25f, 0);
                }

                GameObject[] blck1 = GameObject.FindGameObjectsWithTag("building");

                foreach (GameObject g in blck1)
                {
                    if (g == emp) continue;

                    if (Vector3.Distance(emp.transform.position, g.transform.position) < 15f)
                    {
                        Destroy(emp);
                    }

                }


                GameObject[] blck2 = GameObject.FindGameObjectsWithTag("tree");

                foreach (GameObject g in blck2)
                {
                    if (g == emp) continue;

                    if (Vector3.Distance(emp.transform.position, g.transform.position) < 15f)
                    {
                        Destroy(emp);
                    }

                }

            }
            else if (block_ref.count > 4)
            {
                if (v1.transform.GetChild(1).childCount > 0)
                {
                    Destroy(v1.transform.GetChild(1).transform.GetChild(0).gameObject);
                }
                GameObject emp = Instantiate(FindObjectOfType<object_generator>().myobj[Random.Range(5, FindObjectOfType<object_generator>().myobj.Length)]);
                emp.transform.localScale = Vector3.one;
                emp.transform.parent = transform.GetChild(1).transform;
                emp.transform.localPosition = Vector3.zero;
                if (emp.tag == "tree")
                {
                    emp.transform.localPosition = new Vector3(0, 0.25f, 0);
                }
               
            }
        }


        v1.transform.localScale = Vector3.one;
        Vector3 v = transform.Find("pos").transform.position;
        if (block_ref.toggle == false)
        {

            v.z = v.z - 0.05f;
            v.x = v.x + 0.05f;

            Vector3 pos = v - new Vector3(0, 0, 1.5f);
            Vector3 v2 = new Vector3(0, 90, 0);
            v1.transform.position = v;
            v1.transform.eulerAngles = new Vector3(0, 90, 0);
        }
        else
        {
            v.x = v.x - 0.05f;
            v.z = v.z + 0.05f;

            v1.transform.position = v;
            Vector3 v3 = new Vector3(0, 0, 0);
            v1.transform.eulerAngles = new Vector3(0, 0, 0);
        }

        v1.AddComponent<white_block_rr>();
        starting_count++;
        Destroy(transform.GetComponent<white_block_rr>());
    }
}
