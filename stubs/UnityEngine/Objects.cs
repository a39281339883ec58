// Stand-in for the Unity engine (UnityEngine): objects, GameObjects, components, the transform hierarchy
// and MonoBehaviour, with Unity 4's names. The lifecycle itself is run by Engine (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	/// <summary>
	/// The menu name is dropped. In Unity it only places the script in the editor's Add Component
	/// menu, so ignoring it changes nothing at run time.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && IsNull(this)); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target) { Engine.DontDestroyOnLoad(target); }
		public static Object Instantiate(Object original) { return Engine.Instantiate(original); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool hier;
		internal bool asset;
		internal bool keepOnLoad;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			hier = true;
			Engine.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return hier; }
		}
		public void SetActive(bool value) { Engine.SetActive(this, value); }
		/// <summary>
		/// A tag that was never defined simply compares false here by plain string equality. Unity
		/// instead reports an error for an undefined tag.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) { return Engine.AddComponent(this, type); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }

		public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Engine.SendMessage(this, methodName, null, false, options); }
		public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.SendMessage(this, methodName, value, true, options); }

		public static GameObject Find(string name) { return Engine.Find(name); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		internal bool CompareTag(string t) { return gameObject.CompareTag(t); }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }

		// Called on a copy made by Instantiate, after its fields were copied (deep parts of engine components).
		internal virtual void AfterCopy(Func<object, object> remap) { }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { Engine.SetEnabled(this, value); } }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal float resumeTime;
		internal int resumeFrame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<Engine.Invocation> invokes = new List<Engine.Invocation>();

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return Engine.StartCoroutine(this, methodName, null, false); }
		public Coroutine StartCoroutine(string methodName, object value) { return Engine.StartCoroutine(this, methodName, value, true); }
		public void StopCoroutine(string methodName) { foreach (var c in coroutines) if (c.methodName == methodName) c.done = true; }
		public void StopCoroutine(IEnumerator routine) { foreach (var c in coroutines) if (c.routine == routine) c.done = true; }
		public void StopAllCoroutines() { foreach (var c in coroutines) c.done = true; }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Engine.Invocation { methodName = methodName, next = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke() { invokes.Clear(); }
	}

	public sealed class Transform : Component, IEnumerable
	{
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value.Proper; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position; Quaternion r = rotation; Vector3 s = lossyScale;
				SetParentRaw(value);
				position = p; rotation = r;
				Vector3 ps = parentT == null ? Vector3.one : parentT.lossyScale;
				localScl = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}

		static float Div(float a, float b) { return Math.Abs(b) < 1e-6f ? a : a / b; }

		// Parents without keeping the world position (the way a scene file states local values).
		internal void SetParentRaw(Transform p)
		{
			bool before = gameObject.activeInHierarchy;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) { p.children.Add(this); if (p.gameObject.asset) Engine.MarkAsset(gameObject); }
			Engine.Refresh(gameObject);
			Engine.ActivityChanged(gameObject, before);
		}

		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value.Proper : Quaternion.Inverse(parentT.rotation) * value.Proper; }
		}
		internal Vector3 lossyScale { get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); } }

		internal Vector3 right { get { return rotation * Vector3.right; } }
		internal Vector3 up { get { return rotation * Vector3.up; } }
		internal Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPos + localRot * Vector3.Scale(localScl, p);
			return parentT == null ? local : parentT.TransformPoint(local);
		}
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = parentT == null ? p : parentT.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRot) * (inParent - localPos);
			return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
		}

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Rotate(Vector3 eulerAngles) { localRot = (localRot * Quaternion.Euler(eulerAngles)).Proper; }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		internal Transform root { get { return parentT == null ? this : parentT.root; } }
		/// <summary>
		/// Only direct children whose name matches exactly are found, and the first match wins.
		/// Unity's Transform.Find also accepts a slash-separated path such as "Arm/Hand" and walks
		/// down through the named children, which this stub does not do.
		/// </summary>
		public Transform Find(string childName) { return children.FirstOrDefault(c => c.name == childName); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		// Every transform of this hierarchy, this one first (for the host).
		public void Walk(Action<Transform> action)
		{
			action(this);
			foreach (var c in children.ToList()) c.Walk(action);
		}
	}
}
