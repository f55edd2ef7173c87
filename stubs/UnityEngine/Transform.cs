// Stand-in for the Unity engine, which can't run here: Transform and RectTransform, with Unity's
// conventions (left-handed axes, parent's scale and rotation applied to the local pose).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Quaternion localRot = Quaternion.identity;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion localRotation { get { return localRot; } set { localRot = value.normalized; } }

		public Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set {
				localPosition = parent == null ? value
					: Vector3.Unscale(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale);
			}
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		/// <summary>Setting it keeps the world pose, as Unity does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				Engine.Detach(gameObject);
				parentTransform = value;
				if (value == null) Engine.AddRoot(gameObject);
				else value.children.Add(this);
				position = pos;
				rotation = rot;
				localScale = value == null ? scale : Vector3.Unscale(scale, value.lossyScale);
			}
		}

		internal void Attach(Transform newParent) {
			Engine.Detach(gameObject);
			parentTransform = newParent;
			newParent.children.Add(this);
		}

		/// <summary>
		/// Only direct children whose name matches exactly are found; Unity's Transform.Find also
		/// takes a slash-separated path such as "a/b".
		/// </summary>
		public Transform Find(string name) {
			foreach (Transform child in children)
				if (child.name == name) return child;
			return null;
		}

		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) {
			Quaternion turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
			if (relativeTo == Space.Self) localRotation = localRotation * turn;
			else rotation = turn * rotation;
		}

		public void LookAt(Vector3 worldPosition) {
			Vector3 forward = worldPosition - position;
			if (forward.magnitude > 0) rotation = Quaternion.LookRotation(forward, new Vector3(0, 1, 0));
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) {
			position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
		}
	}

	/// <summary>
	/// Empty here, unlike Unity's RectTransform, which adds anchors, pivot and size.
	/// </summary>
	public class RectTransform : Transform { }
}
