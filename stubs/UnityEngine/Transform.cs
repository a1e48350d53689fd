// Stand-in for Unity's engine: the transform, in 2D (rotation about z, and scale along the parent chain).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				bool was = gameObject.activeInHierarchy;
				SetParent(value);
				position = p;
				rotation = r;
				Vector3 ps = _parent == null ? Vector3.one : _parent.lossyScale;
				// The world z scale becomes the local z unchanged, unlike Unity, where it is also
				// divided by the parent's z scale.
				localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), s.z);
				if (was != gameObject.activeInHierarchy) Engine.Activate(gameObject, !was);
			}
		}

		internal void SetParent(Transform value)
		{
			if (_parent != null) _parent.children.Remove(this);
			_parent = value;
			if (value != null) value.children.Add(this);
		}

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 p = _parent == null ? Vector3.one : _parent.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		/// <summary>
		/// Local z passes through unscaled both ways, unlike Unity, where the parents' z scale
		/// applies to position too.
		/// </summary>
		public Vector3 position
		{
			get
			{
				if (_parent == null) return localPosition;
				Vector3 s = _parent.lossyScale;
				return _parent.position + _parent.rotation * new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z);
			}
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 s = _parent.lossyScale, d = Quaternion.Euler(new Vector3(0, 0, -_parent.rotation.angle)) * (value - _parent.position);
				localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), d.z);
			}
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Euler(new Vector3(0, 0, value.angle - _parent.rotation.angle)); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// Moves along the object's own rotation.
		public void Translate(Vector3 translation) { position += rotation * translation; }

		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
	}
}
