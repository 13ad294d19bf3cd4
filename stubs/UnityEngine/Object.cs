// Stand-in for the Unity engine's objects, components, transforms and scripts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public override string ToString() => name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, and only its own components, shallow-copied.
			// Unity also clones its children and repoints references inside the copy.
			var clone = (GameObject)original.MemberwiseClone();
			clone.components = ((GameObject)original).components.Select(c => c.CloneFor(clone)).ToList();
			clone.transform = clone.GetComponent<Transform>();
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.objects.Add(clone);
			return clone;
		}

		/// <summary>The object goes at the end of the frame.</summary>
		public static void Destroy(Object obj) => ((GameObject)obj).destroyed = true;

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool destroyed, kept;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; internal set; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal bool Gone => destroyed || transform.parent != null && transform.parent.gameObject.Gone;

		/// <summary>
		/// Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			// As in Unity, an object holds one Rigidbody at most.
			if (GetComponent<T>() is Rigidbody)
				return null;
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component CloneFor(GameObject owner)
		{
			var clone = (Component)MemberwiseClone();
			clone.gameObject = owner;
			if (clone is MonoBehaviour script)
				script.started = false;
			return clone;
		}
	}

	/// <summary>Keeps its place and rotation relative to its parent, so a child follows the parent.</summary>
	public class Transform : Component
	{
		Transform owner;
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get => owner == null ? localPosition : owner.position + owner.rotation * localPosition;
			set => localPosition = owner == null ? value : Quaternion.Inverse(owner.rotation) * (value - owner.position);
		}

		public Quaternion rotation
		{
			get => owner == null ? localRotation : owner.rotation * localRotation;
			set => localRotation = owner == null ? value : Quaternion.Inverse(owner.rotation) * value;
		}

		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		/// <summary>A new parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => owner;
			set
			{
				var (p, r) = (position, rotation);
				owner = value;
				(position, rotation) = (p, r);
			}
		}

		public Vector3 localEulerAngles { set => localRotation = Quaternion.Euler(value.x, value.y, value.z); }

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time) => StartCoroutine(After(methodName, time));

		IEnumerator After(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}

		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));

		/// <summary>Runs the routine up to its first yield; the frames run the rest.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (Engine.Try(routine.MoveNext))
				Engine.routines.Add((this, routine));
		}

		public static void print(object message) => Debug.Log(message);
	}
}
