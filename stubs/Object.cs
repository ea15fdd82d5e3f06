// Stand-in for the game engine (Unity 4 API): objects, components and the transform hierarchy,
// only the members that the game's scripts call. It is not the engine; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string mName = "";

		public virtual string name { get { return mName; } set { mName = value; } }

		/// <summary>A destroyed object counts as null, as in the engine.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return ReferenceEquals(this, o); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object o) { Engine.Destroy(o); }

		/// <summary>
		/// Only a GameObject can be copied here: a component passed in fails the cast with
		/// InvalidCastException, whereas Unity clones the component's whole object and returns the
		/// copied component.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Clone((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		bool mActive = true;
		/// <summary>A prefab root and its children stay out of the scene until instantiated.</summary>
		internal bool prefab;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return mActive; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parent;
				return !destroyed && mActive && ((object)parent == null ? !prefab : parent.gameObject.activeInHierarchy);
			}
		}

		internal bool inScene
		{
			get { return (object)transform.parent == null ? !prefab : transform.parent.gameObject.inScene; }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			mActive = value;
			if (!was && activeInHierarchy)
			{
				Engine.Awaken(this);
			}
			else if (was && !activeInHierarchy)
			{
				// A deactivated body leaves the simulation and loses its motion.
				if (rigidbody != null)
				{
					rigidbody.velocity = Vector3.zero;
				}
				Engine.StopCoroutines();
			}
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				T found = c as T;
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			// The serializer hands every script empty public lists and arrays.
			foreach (System.Reflection.FieldInfo f in typeof(T).GetFields())
			{
				if (f.GetValue(c) == null && f.FieldType.IsArray)
				{
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				}
				else if (f.GetValue(c) == null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
				{
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
			}
			Attach(c);
			if (c is MonoBehaviour && activeInHierarchy && !Engine.loading)
			{
				Engine.Awaken(this);
			}
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		internal void SetActiveRaw(bool value) { mActive = value; }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>Called on a copy made by Instantiate, to copy what must not be shared.</summary>
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: setting it runs no code, whereas in Unity enabled is a
		/// property and switching it sends OnEnable or OnDisable to a script.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction { }

	/// <summary>
	/// Left-handed, y up, z forward; Euler angles apply z, then x, then y. Setting parent keeps the
	/// world position and rotation.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentRaw(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentRaw(Transform value)
		{
			if ((object)mParent != null)
			{
				mParent.children.Remove(this);
			}
			mParent = value;
			if ((object)value != null)
			{
				value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Parent scale plays no part here: world position is the parent's position plus the
			// parent's rotation applied to localPosition, whereas Unity also scales the offset by
			// the parent's scale, in the getter and setter alike.
			get { return (object)mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition; }
			set { localPosition = (object)mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
		}

		public Quaternion rotation
		{
			get { return (object)mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = (object)mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
