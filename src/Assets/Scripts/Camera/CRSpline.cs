using System;
using UnityEngine;

/// <summary>
/// A Catmull-Rom spline through a path's nodes. bezierPoints are its control points: the nodes, with one more point
/// before the first and after the last (each mirrors its neighbour node) so that the curve starts on the first node
/// and ends on the last. Interp(t) walks it from the first node (t = 0) to the last (t = 1), each span between two
/// nodes taking an equal share of t; past the ends it stays on the end node.
/// </summary>
public class CRSpline
{
	public Vector3[] bezierPoints;

	public CRSpline(params Vector3[] nodes)
	{
		if(nodes.Length == 0)
		{
			bezierPoints = new Vector3[0];
			return;
		}

		int last = nodes.Length - 1;
		bezierPoints = new Vector3[nodes.Length + 2];
		Array.Copy(nodes, 0, bezierPoints, 1, nodes.Length);
		bezierPoints[0] = nodes[0] + (nodes[0] - nodes[Mathf.Min(1, last)]);
		bezierPoints[last + 2] = nodes[last] + (nodes[last] - nodes[Mathf.Max(last - 1, 0)]);
	}

	public Vector3 Interp(float t)
	{
		int spans = bezierPoints.Length - 3;
		if(spans == 0)
		{
			return bezierPoints[1];
		}

		t = Mathf.Clamp(t, 0f, 1f) * spans;
		int i = Mathf.Min(Mathf.FloorToInt(t), spans - 1);
		float u = t - i;

		Vector3 a = bezierPoints[i];
		Vector3 b = bezierPoints[i + 1];
		Vector3 c = bezierPoints[i + 2];
		Vector3 d = bezierPoints[i + 3];
		return 0.5f * ((2f * b) + (c - a) * u + (2f * a - 5f * b + 4f * c - d) * (u * u) + (3f * b - a - 3f * c + d) * (u * u * u));
	}
}
