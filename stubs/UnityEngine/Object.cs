// Stand-in for the Unity engine: scene objects, components and transforms, written from what the
// game's scripts call so that they build and run outside Unity. It is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return !(o is null) && !o.destroyed; }

		// A destroyed object equals null and is false in a condition, as in Unity.
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (a is null || b is null)
				return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// A destroyed object does not Equals null here, though Unity's Equals, like its ==, treats
		/// it as null.
		/// </summary>
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Copies a GameObject with its children, components (their public fields, with references
		/// into the copied hierarchy pointed at the copies) and tag, places it and runs its Awake.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var map = new Dictionary<Object, Object>();
			var copy = source.Clone(map, null);
			foreach (var pair in map)
				if (pair.Key is Component component && !(component is Transform))
					CopyFields(component, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.AwakeAll();
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Only public fields are copied, so private fields marked SerializeField keep their
			// defaults in the copy, unlike Unity's Instantiate, which copies them too.
			foreach (var field in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				object value = field.GetValue(from);
				if (value is Array array)
				{
					array = (Array)array.Clone();
					if (array is Object[] objects)
						for (int i = 0; i < objects.Length; i++)
							objects[i] = Mapped(objects[i], map);
					value = array;
				}
				else if (value is Object o)
					value = Mapped(o, map);
				field.SetValue(to, value);
			}
		}

		static Object Mapped(Object o, Dictionary<Object, Object> map)
		{
			return !(o is null) && map.TryGetValue(o, out var copy) ? copy : o;
		}

		/// <summary>Removes a GameObject with its children, or one component, at the end of the frame or after t seconds.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			if (obj)
				Engine.destroys.Add((obj, Engine.time + t));
		}

		/// <summary>
		/// A component passed here fails the cast, unlike Unity, which also takes a component and
		/// keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).transform.root.gameObject.kept = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			// Takes only the first T on each object, where Unity's FindObjectsOfType returns every
			// matching component, even several on one object.
			return Engine.Scene().Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, asset, kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.asset; } }

		public void SetActive(bool value)
		{
			active = value;
			if (value)
				AwakeAll();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			Attach(component);
			if (component is MonoBehaviour script)
				script.TryAwake();
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			// Matches the whole name only; a path with slashes, which Unity's Find resolves
			// through parents, finds nothing here.
			return Engine.Scene().FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Any tag is accepted, and one on no object gives null; Unity throws for a tag that is
			// not defined.
			return Engine.Scene().FirstOrDefault(g => g.tag == tag);
		}

		internal void AwakeAll()
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				script.TryAwake();
			foreach (var child in transform.children.ToList())
				child.gameObject.AwakeAll();
		}

		internal GameObject Clone(Dictionary<Object, Object> map, Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, active = active };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (var component in components.Where(c => !(c is Transform)))
			{
				var twin = (Component)Activator.CreateInstance(component.GetType(), true);
				copy.Attach(twin);
				map[component] = twin;
			}
			foreach (var child in transform.children)
				child.gameObject.Clone(map, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void TryAwake()
		{
			if (!awoken && gameObject.inScene && gameObject.activeInHierarchy)
			{
				awoken = true;
				Engine.Send(this, "Awake");
			}
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		public void StopCoroutine(Coroutine routine)
		{
			routine.done = true;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Only position and rotation are kept; localScale is left as it was, where Unity
				// also keeps the world scale.
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		internal void SetParent(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		Vector3 InverseTransformPoint(Vector3 point)
		{
			if (parentTransform != null)
				point = parentTransform.InverseTransformPoint(point);
			Vector3 p = Quaternion.Inverse(localRotation) * (point - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		/// <summary>Turns by Euler angles in degrees about the object's own axes.</summary>
		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		public void Rotate(float x, float y, float z)
		{
			Rotate(new Vector3(x, y, z));
		}
	}
}
