// Part of the plain UnityEngine stand-in: stands in for UnityEngine.Transform (hierarchy, local and world placement).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World = 0,
		Self = 1
	}

	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal readonly List<Transform> Children = new List<Transform>();
		Vector3 _localPosition;
		Quaternion _localRotation = Quaternion.identity;
		Vector3 _localScale = Vector3.one;

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
		public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				// the world placement is kept, as in Unity
				Vector3 position = this.position;
				Quaternion rotation = this.rotation;
				Vector3 scale = lossyScale;
				AttachTo(value);
				this.position = position;
				this.rotation = rotation;
				Vector3 parentScale = value == null ? Vector3.one : value.lossyScale;
				_localScale = new Vector3(Divide(scale.x, parentScale.x), Divide(scale.y, parentScale.y), Divide(scale.z, parentScale.z));
			}
		}

		static float Divide(float a, float b) { return b == 0f ? a : a / b; }

		internal void AttachTo(Transform parent)
		{
			if (_parent != null)
				_parent.Children.Remove(this);
			_parent = parent;
			if (parent != null)
				parent.Children.Add(this);
		}

		internal Transform root { get { return _parent == null ? this : _parent.root; } }

		public Vector3 position
		{
			get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
			set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
			set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		/// <summary>
		/// Scales multiply axis by axis and ignore rotation; Unity's lossyScale also reflects a
		/// rotated parent with non-uniform scale, so the two differ there.
		/// </summary>
		internal Vector3 lossyScale { get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); } }

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		internal Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = _localPosition + _localRotation * Vector3.Scale(_localScale, point);
			return _parent == null ? p : _parent.TransformPoint(p);
		}

		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = _parent == null ? point : _parent.InverseTransformPoint(point);
			p = Quaternion.Inverse(_localRotation) * (p - _localPosition);
			return new Vector3(Divide(p.x, _localScale.x), Divide(p.y, _localScale.y), Divide(p.z, _localScale.z));
		}

		// a child by name, or a path "a/b" below this transform
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform found = null;
				foreach (Transform child in t.Children)
					if (child.name == part)
					{
						found = child;
						break;
					}
				if (found == null)
					return null;
				t = found;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		public Transform GetChild(int index) { return Children[index]; }

		public int childCount { get { return Children.Count; } }

		public void DetachChildren() { foreach (Transform child in Children.ToArray()) child.parent = null; }

		public IEnumerator GetEnumerator() { return Children.ToArray().GetEnumerator(); }

		// moves along the object's own axes
		public void Translate(Vector3 translation) { position += rotation * translation; }

		// euler angles around the object's own axes
		public void Rotate(Vector3 eulerAngles) { _localRotation = _localRotation * Quaternion.Euler(eulerAngles); }

		// the old form: a world axis through the object's position, the angle in radians
		public void RotateAround(Vector3 axis, float angle) { rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation; }

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }
	}
}
