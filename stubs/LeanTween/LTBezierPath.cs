// Stands in for LeanTween's LTBezierPath: cubic Bezier segments of four points each (start, start control, end control, end).
using UnityEngine;

public class LTBezierPath
{
    readonly Vector3[] pts;

    public LTBezierPath(Vector3[] pts_)
    {
        pts = pts_;
    }

    // The point at a ratio of the whole path (0 start, 1 end), each segment taking an equal share.
    public Vector3 point(float ratio)
    {
        int segs = pts.Length / 4;
        if (segs == 0) return pts.Length > 0 ? pts[0] : Vector3.zero;
        float f = (ratio < 0f ? 0f : ratio > 1f ? 1f : ratio) * segs;
        int i = f >= segs ? segs - 1 : (int)f;
        float t = f - i, u = 1f - t;
        Vector3 a = pts[4 * i], b = pts[4 * i + 1], c = pts[4 * i + 2], d = pts[4 * i + 3];
        float ka = u * u * u, kb = 3f * u * u * t, kc = 3f * u * t * t, kd = t * t * t;
        return new Vector3(ka * a.x + kb * b.x + kc * c.x + kd * d.x,
                           ka * a.y + kb * b.y + kc * c.y + kd * d.y,
                           ka * a.z + kb * b.z + kc * c.z + kd * d.z);
    }
}
