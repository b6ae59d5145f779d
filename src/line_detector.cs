/*
 * Keeps a path curve lined up with the snake head. Each child holds a curve with two point
 * children, and only the current curve's Path stays enabled. When the head's yaw crosses the
 * threshold for the current run, the spent curve is discarded, the next child becomes current, and
 * is_horizontal flips. Every frame, the point nearer the head is then slid along one axis to match
 * the head.
 */
using UnityEngine;

public class line_detector : MonoBehaviour
{
    public Transform snake_head;
    public bool is_horizontal;
    bool init;
    public Transform T1,T2;
    Vector3 curve_position;

    // Update is called once per frame
    void Update()
    {
        // Disabling every Path once leaves only the curve that getmax picks enabled.
        if (!init)
        {
            init = true;
            foreach (Transform trans in transform)
            {
                trans.GetComponent<Path>().enabled = false;
            }
        }

        getmax();
    
    }
    public void getmax()
    {
        if (transform.childCount==0)
        {
            return;
        }
        // With no current pair, the first child's points are taken and ordered so that T1 is the
        // one closer to the head.
        if (T1 == null)
        {
            transform.GetChild(0).GetComponent<Path>().enabled = true;
            T1 = transform.GetChild(0).GetChild(0);
            T2 = transform.GetChild(0).GetChild(1);
            if (Vector3.Distance(T1.position, snake_head.position) > Vector3.Distance(T2.position, snake_head.position))
            {
                Transform temp = T1;
                T1 = T2;
                T2 = temp;
            }

        }
        else if(is_horizontal)
        {if(snake_head != null)
            { if (snake_head.eulerAngles.y <80)
                {

                    // Reached when the head's world yaw falls below 80 during a horizontal run.
                    // The curve is moved out before Destroy because Destroy only takes effect at
                    // frame end, so the GetChild(0) below must already see the next curve.
                    T2.parent.SetParent(transform.parent);
                    Destroy(T2.parent.gameObject);
                    if (transform.childCount == 0)
                    {
                        return;
                    }
                    transform.GetChild(0).GetComponent<Path>().enabled = true;
                    T1 = transform.GetChild(0).GetChild(0);
                    T2 = transform.GetChild(0).GetChild(1);

                    if (Vector3.Distance(T1.position, snake_head.position) > Vector3.Distance(T2.position, snake_head.position))
                    {
                        Transform temp = T1;
                        T1 = T2;
                        T2 = temp;
                    }
                    is_horizontal = false;
                }
            }
        }
        else
        {
            
            if (snake_head != null)
            {if (snake_head.eulerAngles.y > 10)
                { 
                    // In a vertical run, a yaw above 10 ends the curve and switches to horizontal,
                    // following the same steps as the branch above.
                    T2.parent.SetParent(transform.parent);
                    Destroy(T2.parent.gameObject);
                    if (transform.childCount == 0)
                    {
                        return;
                    }
                    transform.GetChild(0).GetComponent<Path>().enabled = true;
                    T1 = transform.GetChild(0).GetChild(0);
                    T2 = transform.GetChild(0).GetChild(1);

                    if (Vector3.Distance(T1.position, snake_head.position) > Vector3.Distance(T2.position, snake_head.position))
                    {
                        Transform temp = T1;
                        T1 = T2;
                        T2 = temp;
                    }
                    is_horizontal = true;
         
                }
            }

        }

        // T1 keeps its height and one coordinate and copies the head's x on horizontal runs or z
        // on vertical ones. For example, T1 at (5,0,12) with head x 7 becomes (7,0,12).
        curve_position = T1.position;
        if (is_horizontal)
        {
            if (snake_head != null)
            {
                curve_position.x = snake_head.position.x;
            }
            else
            {
                return;

            }
        }
        else
        {
            if (snake_head != null)
            {
                curve_position.z = snake_head.position.z;
            }
            else
            {
                return;
            }
        }

        T1.position = curve_position;
    }
}
