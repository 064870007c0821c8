// Stand-in for the Unity engine's Transform and RectTransform: the hierarchy (children in order), local
// position, scale and rotation. A rotation is kept as its Euler angles, which Rotate adds axis by axis,
// and eulerAngles is the local one: the scripts turn objects whose parents are not turned.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> dzieci = new List<Transform>();
		Vector3 katy;

		public Transform parent { get; private set; }
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		public Quaternion localRotation
		{
			get => Quaternion.Euler(katy.x, katy.y, katy.z);
			set => eulerAngles = value.eulerAngles;
		}

		public Vector3 eulerAngles
		{
			get => katy;
			set => katy = new Vector3(Mathf.Repeat(value.x, 360f), Mathf.Repeat(value.y, 360f), Mathf.Repeat(value.z, 360f));
		}

		public void SetParent(Transform nowy)
		{
			parent?.dzieci.Remove(this);
			parent = nowy;
			nowy?.dzieci.Add(this);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
		{
			eulerAngles = new Vector3(katy.x + xAngle, katy.y + yAngle, katy.z + zAngle);
		}

		public IEnumerator GetEnumerator() => dzieci.ToArray().GetEnumerator();
	}

	public class RectTransform : Transform
	{
		public Vector2 offsetMin { get; set; }
		public Vector2 offsetMax { get; set; }
		public Vector2 sizeDelta { get; set; }
	}

	/// <summary>A rotation kept as its Euler angles.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}
}
