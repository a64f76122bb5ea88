// Stand-in for Unity 4's engine (UnityEngine.dll), not Unity's code: the objects, components and
// transforms the scripts use, written from their calls. See README.md and DESIGN.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only the bool conversion reflects destruction in this stub: == and != are not overloaded, so
	/// a destroyed object still compares unequal to null, unlike Unity, where it compares equal to
	/// null.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		// A destroyed object reads as false, as in Unity.
		public static implicit operator bool(Object o) => o != null && !o.destroyed;
		/// <summary>
		/// This stub gives the bare name, where Unity's ToString appends the type in parentheses.
		/// </summary>
		public override string ToString() => name;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		// Unity 4's shortcuts.
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public Collider collider => GetComponent<Collider>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag { get; set; } = "Untagged";
		public bool active { get; set; } = true;
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		// Invokes the method of that name, private too, on every script here.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) Host.Invoke(b, methodName, value);
		}

		public static GameObject Find(string name) => Host.Live().FirstOrDefault(o => o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Host.Live().FirstOrDefault(o => o.tag == tag);
	}

	public sealed class Transform : Component, IEnumerable
	{
		Vector3 localPosition;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 eulerAngles { get; set; }
		public Quaternion rotation => Quaternion.Euler(eulerAngles);
		// Children follow their parent's position (rotation and scale aside).
		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}
		// Keeps the world position, as Unity's parent setter does.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var p = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
			}
		}
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void Rotate(Vector3 eulers)
		{
			var e = eulerAngles + eulers;
			eulerAngles = new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
		}
		internal static float Wrap(float angle) => (angle % 360 + 360) % 360;
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public sealed class RangeAttribute : Attribute
	{
		/// <summary>
		/// This stub drops the bounds, where Unity's attribute keeps them in its min and max
		/// fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}

	public sealed class HideInInspector : Attribute { }
}
