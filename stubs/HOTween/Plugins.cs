// Replaces HOTween (Holoville.HOTween): the plug-ins that tween rotations about z and paths, and the path holder.
using System.Collections.Generic;
using Holoville.HOTween.Plugins;
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
	public abstract class ABSTweenPlugin
	{
		internal bool relative;
		internal ABSTweenPlugin Copy() { return (ABSTweenPlugin)MemberwiseClone(); }
		internal abstract void Begin(object start);
		internal abstract object At(float t, object target);
		internal virtual float Length() { return 0; }
	}

	// Floats, vectors and colours, from the start to the end value, which a relative tween adds to the start.
	class PlugLerp : ABSTweenPlugin
	{
		readonly object end;
		object from, to;

		internal PlugLerp(object endVal) { end = endVal; }

		internal override void Begin(object start)
		{
			from = start;
			to = !relative ? end : start is float f ? f + (float)end : (object)((Vector3)start + (Vector3)end);
		}

		internal override object At(float t, object target)
		{
			if (from is float a) return a + ((float)to - a) * t;
			if (from is Vector3 v) return v + ((Vector3)to - v) * t;
			Color c = (Color)from, e = (Color)to;
			return new Color(c.r + (e.r - c.r) * t, c.g + (e.g - c.g) * t, c.b + (e.b - c.b) * t, c.a + (e.a - c.a) * t);
		}

		internal override float Length()
		{
			if (from is float a) return (float)to - a;
			return from is Vector3 v ? ((Vector3)to - v).magnitude : 0;
		}
	}

	// The z of eulerAngles.
	public class PlugVector3Z : ABSTweenPlugin
	{
		readonly float z;
		Vector3 from;

		public PlugVector3Z(float endVal, bool isRelative) { z = endVal; relative = isRelative; }
		internal override void Begin(object start) { from = (Vector3)start; }
		internal override object At(float t, object target) { return new Vector3(from.x, from.y, from.z + Length() * t); }
		internal override float Length() { return relative ? z : z - from.z; }
	}

	// A rotation, turned the short way round.
	public class PlugQuaternion : ABSTweenPlugin
	{
		readonly float z;
		float from, by;

		/// <summary>
		/// Keeps only the z of the end rotation, where HOTween's quaternion plug-in tweens all
		/// three axes.
		/// </summary>
		public PlugQuaternion(Vector3 endVal) { z = endVal.z; }

		internal override void Begin(object start)
		{
			from = ((Quaternion)start).eulerAngles.z;
			by = Mathf.DeltaAngle(from, z);
		}

		internal override object At(float t, object target) { return Quaternion.Euler(new Vector3(0, 0, from + by * t)); }
	}

	// A position moved through the path's points from where it starts, optionally turned along the path.
	public class PlugVector3Path : ABSTweenPlugin
	{
		readonly Vector3[] points;
		readonly List<Vector3> path = new List<Vector3>();
		float length;
		bool orient;
		Vector3 last;

		public PlugVector3Path(Vector3[] path) { points = path; }
		/// <summary>
		/// Ignores its argument and returns the plug-in unchanged, whereas HOTween's Is2D marks the
		/// path as lying in the X-Y plane.
		/// </summary>
		public PlugVector3Path Is2D(bool is2D) { return this; }
		public PlugVector3Path OrientToPath() { orient = true; return this; }

		internal override void Begin(object start)
		{
			last = (Vector3)start;
			path.Clear();
			path.Add(last);
			foreach (Vector3 p in points) path.Add(relative ? last + p : p);
			length = 0;
			for (int i = 1; i < path.Count; i++) length += Vector3.Distance(path[i - 1], path[i]);
		}

		internal override object At(float t, object target)
		{
			// Runs along straight lines between the points at even speed, where HOTween's paths
			// are curved by default.
			float d = length * t;
			Vector3 pos = path[path.Count - 1];
			for (int i = 1; i < path.Count; i++)
			{
				float seg = Vector3.Distance(path[i - 1], path[i]);
				if (d <= seg && seg > 0) { pos = path[i - 1] + (path[i] - path[i - 1]) * (d / seg); break; }
				d -= seg;
			}
			Vector3 dir = pos - last;
			if (orient && dir.sqrMagnitude > 0) ((Transform)target).rotation = Quaternion.Euler(new Vector3(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg));
			last = pos;
			return pos;
		}

		internal override float Length() { return length; }
	}
}

namespace Holoville.HOTween.Path
{
	// Holds a path's points.
	public class HOPath : MonoBehaviour
	{
		public Vector3[] points;
		public PlugVector3Path MakePlugVector3Path() { return new PlugVector3Path(points); }
	}
}
