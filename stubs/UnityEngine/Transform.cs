// Stand-in for the Unity engine's Transform and RectTransform. Angles read back in 0..360 as in
// Unity; a child's position does not follow its parent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		Vector3 angles;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		/// <summary>
		/// Same angles as eulerAngles whatever the parent; in Unity these are relative to the
		/// parent.
		/// </summary>
		public Vector3 localEulerAngles
		{
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public int childCount => children.Count;

		public void SetParent(Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string childName)
		{
			return children.Find(c => c.gameObject.name == childName);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			float x = Rad(angles.x), y = Rad(angles.y), z = Rad(angles.z);
			Vector3 v = new Vector3(translation.x * MathF.Cos(z) - translation.y * MathF.Sin(z), translation.x * MathF.Sin(z) + translation.y * MathF.Cos(z), translation.z);
			v = new Vector3(v.x, v.y * MathF.Cos(x) - v.z * MathF.Sin(x), v.y * MathF.Sin(x) + v.z * MathF.Cos(x));
			position += new Vector3(v.x * MathF.Cos(y) + v.z * MathF.Sin(y), v.y, v.z * MathF.Cos(y) - v.x * MathF.Sin(y));
		}

		/// <summary>
		/// Adds the angles axis by axis; Unity composes a rotation about the object's own axes,
		/// which can give different angles once more than one axis has turned.
		/// </summary>
		public void Rotate(Vector3 eulers)
		{
			eulerAngles = angles + eulers;
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			eulerAngles = new Vector3(Deg(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z))), Deg(MathF.Atan2(d.x, d.z)), 0);
		}

		static float Wrap(float degrees)
		{
			degrees %= 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		static float Rad(float degrees) => degrees * MathF.PI / 180;

		static float Deg(float radians) => radians * 180 / MathF.PI;
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}
