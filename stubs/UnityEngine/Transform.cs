// Stand-in for the Unity engine: Transform (position, rotation and scale in a hierarchy) and
// RectTransform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps each transform's local position, rotation and scale and derives world values through
	/// the parent chain. TransformPoint, InverseTransformPoint and lossyScale are internal here,
	/// where Unity makes them public, and RectTransform.rect starts at (0, 0) whatever the pivot,
	/// unlike Unity, which places it around the pivot.
	/// </summary>
	public class Transform : Component
	{
		Vector3 localPositionValue;
		Quaternion localRotationValue = Quaternion.identity;
		Vector3 localScaleValue = new Vector3(1, 1, 1);
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		internal void CopyFrom(Transform other)
		{
			localPositionValue = other.localPositionValue;
			localRotationValue = other.localRotationValue;
			localScaleValue = other.localScaleValue;
			parentTransform = other.parentTransform;
			children = other.children;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(other)] = this;
			foreach (Transform child in children) child.parentTransform = this;
		}

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }

		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? localScaleValue : Vector3.Scale(parentTransform.lossyScale, localScaleValue); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPositionValue : parentTransform.TransformPoint(localPositionValue); }
			set { localPositionValue = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotationValue : parentTransform.rotation * localRotationValue; }
			set { localRotationValue = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				Vector3 scale = value == null ? new Vector3(1, 1, 1) : value.lossyScale;
				localScaleValue = new Vector3(Divide(worldScale.x, scale.x), Divide(worldScale.y, scale.y), Divide(worldScale.z, scale.z));
				if (gameObject.activeInHierarchy) World.AwakeTree(gameObject);
			}
		}

		static float Divide(float a, float b) { return b == 0 ? a : a / b; }

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
			set { rotation = Quaternion.FromToRotation(Vector3.right, value); }
		}

		// Moves in the object's own axes; scale does not change the distance.
		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void Rotate(Vector3 eulerAngles) { localRotationValue = localRotationValue * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
		public void Rotate(Vector3 axis, float angle) { localRotationValue = localRotationValue * Quaternion.AngleAxis(angle, axis); }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		internal Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }

		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = Quaternion.Inverse(rotation) * (point - position);
			Vector3 s = lossyScale;
			return new Vector3(Divide(p.x, s.x), Divide(p.y, s.y), Divide(p.z, s.z));
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		public Rect rect { get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); } }
	}
}
