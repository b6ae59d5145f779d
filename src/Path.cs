using UnityEngine;

[ExecuteInEditMode]
public class Path : MonoBehaviour {

    public LineRenderer lr;
    public Vector3 [] curve_array;
    public int smoothness = 6;
    public bool is_hermite;

    Vector3 [] anchers;

    // Check if current path has been modified.
    bool Modified()
    {
        // One time Setup.
        if (anchers == null)
            return true;

        // Check for any change in child counts.
        if (transform.childCount != anchers.Length)
            return true;

        // Check child position data.
        for(int i=0;i<anchers.Length;i++)
        {
            if (transform.GetChild(i).position != anchers[i])
                return true;
        }
        return false;
    }
    private void Start()
    {
        if (Vector3.Distance(transform.GetChild(0).position, Vector3.zero) > Vector3.Distance(transform.GetChild(1).position, Vector3.zero))
        {
            transform.GetChild(0).gameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("curly_circle");
            transform.GetChild(0).localScale = Vector3.one * 5f;
            transform.GetChild(0).eulerAngles = new Vector3(90, 0, 0);
        }
        else
        {
            transform.GetChild(1).gameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("curly_circle");
            transform.GetChild(1).localScale = Vector3.one * 5f;
            transform.GetChild(1).eulerAngles = new Vector3(90, 0, 0);
        }
    }

    // Setup current path using smooth curve.
    void Setup()
    {
        // Save current child positions.
        anchers = new Vector3[transform.childCount];
        for(int i = 0; i < anchers.Length; i++)
        {
            anchers[i] = transform.GetChild(i).position;
        }

        // Update curve array;
        curve_array = new Vector3[(anchers.Length - 1) * smoothness+1];
        // Get Smooth Curve.
 
        if (is_hermite)
            Curve.HermiteCurve(anchers, smoothness, ref curve_array);
        else
            Curve.SmoothCurve(anchers, smoothness, ref curve_array);

        // Update Position count.
        lr.positionCount = curve_array.Length;

        // Assign to linerenderer.
        lr.SetPositions(curve_array);
    }
    private void Update()
    {
        if (Modified())
            Setup();
    }
}
