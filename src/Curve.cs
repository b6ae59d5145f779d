/*
 * Turns a list of control points into a denser set of curve points, written into an array the
 * caller sizes. SmoothCurve samples one Bézier curve built from all the points. HermiteCurve joins
 * cubic segments that pass through every input point.
 */
using UnityEngine;
using System.Collections.Generic;

public class Curve : MonoBehaviour
{
    public Curve() { }

    public static void SmoothCurve(Vector3[] arrayToCurve, float smoothness, ref Vector3[] curvedPoints)
    {
        List<Vector3> points;

        int pointsLength = 0;
        int curvedLength = 0;
        pointsLength = arrayToCurve.Length;        
        int counter = 0;
        // 3 points with smoothness 4 give 8 intervals and 9 samples at t = 0, 0.125 … 1, so
        // curvedPoints must hold at least curvedLength + 1 entries.
        curvedLength = (pointsLength - 1) * Mathf.RoundToInt(smoothness);

        float t = 0.0f;
        for (int i = 0; i < curvedLength + 1; i++)
        {
            t = Mathf.InverseLerp(0, curvedLength, i);
            points = new List<Vector3>(arrayToCurve);
            // Each pass blends neighbouring points by t and shortens the active list by one, until
            // points[0] holds the curve point.
            for (int j = pointsLength-1; j > 0; j--)
            {
                for (int k = 0; k < j; k++)
                {
                    points[k] = (1 - t) * points[k] + t * points[k + 1];
                }
            }

           
            curvedPoints[counter++] = points[0];
        }

    }

    public static void HermiteCurve(Vector3[] arrayToCurve, int smoothness, ref Vector3[] curvedPoints)
    {
        Vector3 p0, p1, m0, m1;

        //The smoothness is actually the number of points
        //that will be available in between the original
        //points of arrayToCurve, including the original point

        int k = smoothness;

        for (int i = 0; i < arrayToCurve.Length - 1; i++)
        {
            p0 = arrayToCurve[i];
            p1 = arrayToCurve[i + 1];

            if(i > 0)
            {
                // Inner tangents are half the distance between the two neighbours; at the ends the
                // one-sided difference is used instead.
                m0 = 0.5f * (arrayToCurve[i + 1] - arrayToCurve[i - 1]);
            }
             else
            {
                m0 = arrayToCurve[i + 1] - arrayToCurve[i];
            }            

            if (i < arrayToCurve.Length-2)
            {
                m1 = 0.5f * (arrayToCurve[i + 2] - arrayToCurve[i]);
            }
            else
            {
                m1 = arrayToCurve[i + 1] - arrayToCurve[i];
            }


            Vector3 Pk;

            float t;

            float step = 1.0f / k;
            if (i == arrayToCurve.Length - 2)
            {
                // The last segment steps by 1/(k-1) so that its final sample lands on t = 1. For
                // example, 3 points with k = 4 give 0, .25, .5, .75, then 0, 1/3, 2/3, 1 into
                // indices 0–7. k must be at least 2.
                step = 1.0f / (k - 1);
            }
            for (int j = 0; j < k; j++)
            {
                t = j * step;

                Pk = (2.0f * t * t * t - 3.0f * t * t + 1.0f)
                    * p0 + (t * t * t - 2.0f * t * t + t) * m0
                    + (-2.0f * t * t * t + 3.0f * t * t) * p1
                    + (t * t * t - t * t) * m1;

                // The output array needs (points-1)*k slots, and its final slot is then set to the
                // last input point.
                curvedPoints[j + i * k] = Pk;

            }            

        }

        curvedPoints[curvedPoints.Length - 1] = arrayToCurve[arrayToCurve.Length - 1];
    }
}
