/*
 * Moves one body segment along the slither's point trail so it stays vertex_distance behind its
 * leader. Travel clamps current_index, hops forward through points while the gap is larger than
 * the current leg, then interpolates the remaining distance. NextIndex lets the last segment trim
 * old points.
 */
using UnityEngine;

public class Tail : MonoBehaviour
{
    public bool isLast;
    public int current_index;
    public Slither slither;
    public Transform leader;

    float difference;
    float path_distance;
    Vector3 From;
    Vector3 to;
    Vector3 final_position;



    public void Travel()
    {
        // This is the gap beyond the allowed spacing: a leader 3 units away with vertex_distance 1
        // gives 2 to cover.
        difference = Vector3.Distance(transform.position, leader.position) - slither.vertex_distance;

        From = transform.position;

        //lock points
        if (slither.points.Count <= current_index || current_index < 0)
        {
            if (current_index > 0 && slither.points.Count > 1) current_index = slither.points.Count - 1;
            else current_index = 0;

            if (slither.points.Count == 0) return;
        }
        to = slither.points[current_index];

        path_distance = Vector3.Distance(From, to);
        int a = 0;
        // The loop makes at most 10 hops per call and never moves past the last point.
        while (path_distance < difference && a++ < 10 && current_index < slither.points.Count - 1)
        {
            transform.position = slither.points[current_index];

            difference = Vector3.Distance(transform.position, leader.position) - slither.vertex_distance;

            From = slither.points[current_index];
            NextIndex();

            to = slither.points[current_index];

            path_distance = Vector3.Distance(From, to);
        }


        // Lerp clamps t, so a difference of 0.5 over a leg of 2 moves a quarter of the way. The
        // NaN check skips the 0/0 case of a zero-length leg.
        final_position = Vector3.Lerp(transform.position, slither.points[current_index], difference / path_distance);
        if (!float.IsNaN(final_position.x)) transform.position = final_position;
    }

    public void NextIndex()
    {
        current_index++;
        // Only the last segment trims, and only once the trail holds more than 500 points.
        if (isLast && slither.points.Count > 500)
        {
            slither.ShrinkAllIndex();
            slither.points.RemoveAt(0);
        }
    }

    public void previousIndex()
    {
        current_index--;
    }

    public void setashead()
    {
        while (slither.points.Count > current_index + 1)
        {
            slither.points.RemoveAt(slither.points.Count - 1);
        }
    }
}
