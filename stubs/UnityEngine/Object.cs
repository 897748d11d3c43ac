// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform), written for this project: the engine itself is not here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			if ((object)x == null || (object)y == null) return !Alive(x) && !Alive(y);
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return Alive(exists); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in Engine.LiveComponents())
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (Component c in Engine.LiveComponents())
				if (type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}

		/// <summary>
		/// Destruction happens at once in this stub, so the object compares equal to null straight
		/// after the call, unlike Unity, which delays the actual destruction until the end of the
		/// current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!Alive(obj)) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
				foreach (Component c in go.components.ToArray()) c.destroyed = true;
				go.components.Clear();
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				Engine.objects.Remove(go);
			}
			else if (obj is Component)
			{
				// This stub lets a Transform be removed like any other component, unlike Unity,
				// which refuses to destroy a Transform and reports an error.
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null) go.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool isActive = true;
		readonly Transform ownTransform;

		public GameObject()
		{
			name = "New Game Object";
			ownTransform = (Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

		public bool active { get { return isActive; } set { isActive = value; } }

		internal bool activeInHierarchy
		{
			get { return isActive && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); }
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.Awaken((MonoBehaviour)c);
			return c;
		}

		public Component AddComponent(string className)
		{
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == className && typeof(Component).IsAssignableFrom(t)) return AddComponent(t);
			return null;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public Transform transform { get { return owner.transform; } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
		internal MonoBehaviour owner;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(co);
			Engine.Resume(co);
			return co;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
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

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }

		internal Vector3 TransformPoint(Vector3 p) { return position + rotation * p; }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 position) { return Quaternion.Inverse(rotation) * (position - this.position); }
		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }

		/// <summary>
		/// Only direct children are matched, by exact name, and a slash is compared as part of the
		/// name, unlike Unity's Transform.Find, which treats "a/b" as a path down the hierarchy.
		/// </summary>
		public Transform Find(string name)
		{
			foreach (Transform child in children)
				if (child.gameObject.name == name) return child;
			return null;
		}

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Transform target, Vector3 worldUp) { rotation = Quaternion.LookRotation(target.position - position, worldUp); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
	}
}
