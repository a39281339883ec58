// Stand-in for the Unity engine (UnityEngine): the part of the Unity player that runs scripts.
// It keeps the scene's objects, calls the lifecycle (Awake, OnEnable, Start, Update, FixedUpdate,
// LateUpdate, OnDisable, OnDestroy), sends messages by name, runs coroutines and invokes in game
// time, copies objects for Instantiate, destroys at the end of the frame, loads scenes through the
// builders that the host registers, plays clips and sounds for their lengths, and takes the input,
// the contacts and the pause that the host reports. The host (host/) is the only caller of its
// public entry points; src/ sees only Unity's own API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public string methodName; public double next; public float rate; }

		class Contact { public Collider a, b; public Vector3 velocity, point; public int stage; }

		static readonly List<GameObject> objects = new List<GameObject>();
		// The scripts and clips of all objects, in the order they were added (the frame's passes walk these).
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Animation> animations = new List<Animation>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		static readonly List<SpringJoint> springs = new List<SpringJoint>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> toDestroy = new List<KeyValuePair<Object, double>>();
		static readonly List<Contact> contacts = new List<Contact>();
		internal static readonly List<AudioSource> playingSources = new List<AudioSource>();
		static bool loading;
		static int pendingLevel = -1;
		static double fixedAccumulator;

		// The scene builders, by level index (the host's part: what Unity read from the scene files).
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		// The length of one frame in game time.
		static float FrameLength = 0.02f;
		public static bool QuitRequested { get; internal set; }

		internal static void Write(string line) { Console.WriteLine(line); }
		internal static void LogError(string message) { Write("Error: " + message); }

		// ---------------------------------------------------------------- objects
		internal static void Register(GameObject go) { objects.Add(go); }
		internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => !g.destroyed && !g.asset); }
		public static IEnumerable<GameObject> AllObjects() { return objects.Where(g => !g.destroyed).ToList(); }

		internal static GameObject Find(string name) { return objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		// A prefab: an asset that Instantiate copies, never part of the running scene itself.
		public static GameObject MakePrefab(GameObject go) { MarkAsset(go); return go; }
		public static bool IsPrefab(GameObject go) { return go.asset; }
		internal static void MarkAsset(GameObject go) { go.transform.Walk(t => t.gameObject.asset = true); Refresh(go); }

		// Keeps activeInHierarchy: an object is active in the scene when it, and every parent, is.
		internal static void Refresh(GameObject go)
		{
			var p = go.transform.parent;
			bool h = !go.destroyed && !go.asset && go.active && (p == null || p.gameObject.hier);
			if (h == go.hier) return;
			go.hier = h;
			foreach (var c in go.transform.children) Refresh(c.gameObject);
		}

		static void Track(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb != null) behaviours.Add(mb);
			else if (c is Animation) animations.Add((Animation)c);
			else if (c is Camera) cameras.Add((Camera)c);
			else if (c is SpringJoint) springs.Add((SpringJoint)c);
		}

		// Parents the way a scene file states it: the child's local values stay as they are.
		public static void SetParent(Transform child, Transform parent) { child.SetParentRaw(parent); }

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == typeof(Transform)) return go.transform;
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = go;
			if (c is MonoBehaviour) InitSerialized(c);
			go.components.Add(c);
			Track(c);
			if (!loading && go.activeInHierarchy) Wake(c);
			return c;
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		// ---------------------------------------------------------------- activation
		static void Wake(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null)
			{
				var anim = c as Animation;
				if (anim != null && anim.enabled && anim.playAutomatically && anim.clip != null) anim.Play();
				return;
			}
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.isEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		static void Sleep(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null) return;
			foreach (var co in mb.coroutines) co.done = true;
			if (mb.awoken && mb.isEnabled) Call(mb, "OnDisable");
		}

		static void WakeTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (var c in go.components.ToList()) if (!c.destroyed && go.activeInHierarchy) Wake(c);
			foreach (var ch in go.transform.children.ToList()) WakeTree(ch.gameObject);
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.active == value) return;
			bool before = go.activeInHierarchy;
			go.active = value;
			Refresh(go);
			ActivityChanged(go, before);
		}

		internal static void ActivityChanged(GameObject go, bool before)
		{
			bool after = go.activeInHierarchy;
			if (loading || before == after) return;
			if (after) WakeTree(go);
			else SleepTree(go);
		}

		// OnDisable for the scripts of an object that stops being active, and of its active children.
		static void SleepTree(GameObject go)
		{
			foreach (var c in go.components.ToList()) if (!c.destroyed) Sleep(c);
			foreach (var ch in go.transform.children.ToList()) if (ch.gameObject.active) SleepTree(ch.gameObject);
		}

		internal static void SetEnabled(Behaviour b, bool value)
		{
			if (b.isEnabled == value) return;
			b.isEnabled = value;
			var mb = b as MonoBehaviour;
			if (mb == null || loading || !b.gameObject.activeInHierarchy) return;
			if (value)
			{
				if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
				Call(mb, "OnEnable");
			}
			else Call(mb, "OnDisable");
		}

		// ---------------------------------------------------------------- calling scripts
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		static MethodInfo[] Methods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methodCache.TryGetValue(type, out byName)) methodCache[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] found;
			if (byName.TryGetValue(name, out found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !list.Any(x => SameSignature(x, m))) list.Add(m);
			found = list.ToArray();
			byName[name] = found;
			return found;
		}

		static bool SameSignature(MethodInfo a, MethodInfo b)
		{
			return a.GetParameters().Select(p => p.ParameterType).SequenceEqual(b.GetParameters().Select(p => p.ParameterType));
		}

		static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(mb, args);
				var e = r as IEnumerator;
				if (e != null) StartCoroutine(mb, e, null);
				return r;
			}
			catch (TargetInvocationException ex)
			{
				LogError(ex.InnerException.GetType().Name + " in " + mb.GetType().Name + "." + m.Name + ": " + ex.InnerException.Message
					+ " " + FirstFrame(ex.InnerException));
				return null;
			}
		}

		static string FirstFrame(Exception ex)
		{
			var line = (ex.StackTrace ?? "").Split('\n').FirstOrDefault(l => l.Contains(".cs:"));
			return line == null ? "" : "(" + line.Trim() + ")";
		}

		// A lifecycle message: only the parameterless form, or the one-parameter form with an argument.
		static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			foreach (var m in Methods(mb.GetType(), name))
				if (m.GetParameters().Length == args.Length) { Invoke(mb, m, args); return; }
		}

		static bool Accepts(Type t, object value)
		{
			return value == null ? !t.IsValueType : t.IsInstanceOfType(value);
		}

		internal static void SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if (go != null && go.activeInHierarchy)
			{
				foreach (var c in go.components.ToList())
				{
					var mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed) continue;
					var ms = Methods(mb.GetType(), name);
					if (ms.Length == 0) continue;
					received = true;
					MethodInfo pick = hasValue
						? ms.FirstOrDefault(m => m.GetParameters().Length == 1 && Accepts(m.GetParameters()[0].ParameterType, value))
							?? ms.FirstOrDefault(m => m.GetParameters().Length == 0)
						: ms.FirstOrDefault(m => m.GetParameters().Length == 0);
					if (pick == null)
					{
						LogError(hasValue
							? "Failed to call function " + name + " of class " + mb.GetType().Name + ": the argument (" + (value == null ? "null" : value.GetType().Name) + ") does not match the parameter"
							: "Failed to call function " + name + " of class " + mb.GetType().Name + ": calling function " + name + " with no parameters but the function requires 1");
						continue;
					}
					Invoke(mb, pick, pick.GetParameters().Length == 1 ? new[] { value } : new object[0]);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				LogError("SendMessage " + name + " has no receiver! (" + (go == null ? "null" : go.name) + ")");
		}

		// ---------------------------------------------------------------- coroutines and invokes
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			if (!mb.gameObject.activeInHierarchy)
			{
				LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = mb, routine = routine, methodName = name };
			mb.coroutines.Add(c);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, string name, object value, bool hasValue)
		{
			var m = Methods(mb.GetType(), name).FirstOrDefault(x => typeof(IEnumerator).IsAssignableFrom(x.ReturnType)
				&& x.GetParameters().Length == (hasValue ? 1 : 0) && (!hasValue || Accepts(x.GetParameters()[0].ParameterType, value)));
			if (m == null)
			{
				LogError("Coroutine '" + name + "' couldn't be started on " + mb.GetType().Name);
				return null;
			}
			if (!mb.gameObject.activeInHierarchy)
			{
				LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			IEnumerator e;
			try { e = (IEnumerator)m.Invoke(mb, hasValue ? new[] { value } : new object[0]); }
			catch (TargetInvocationException ex) { LogError(ex.InnerException.Message); return null; }
			return StartCoroutine(mb, e, name);
		}

		static void Step(Coroutine c)
		{
			try
			{
				if (c.done || !c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception ex)
			{
				LogError(ex.GetType().Name + " in coroutine " + c.owner.GetType().Name + "." + (c.methodName ?? "?") + ": " + ex.Message + " " + FirstFrame(ex));
				c.done = true;
				return;
			}
			// Any yielded value other than WaitForSeconds, such as a nested Coroutine,
			// WaitForEndOfFrame or WaitForFixedUpdate, only waits for the next frame here. Unity
			// waits until that coroutine ends, the frame ends or the next physics step comes.
			var w = c.routine.Current as WaitForSeconds;
			c.resumeFrame = Time.frameCount + 1;
			c.resumeTime = w != null ? (float)(Time.timeD + w.seconds) : 0f;
		}

		static void RunCoroutines()
		{
			foreach (var c in coroutines.ToList())
			{
				if (c.done || c.owner.destroyed) { c.done = true; continue; }
				if (!c.owner.gameObject.activeInHierarchy) continue;
				if (Time.frameCount >= c.resumeFrame && Time.timeD >= c.resumeTime - 1e-5) Step(c);
			}
			foreach (var c in coroutines) if (c.done) c.owner.coroutines.Remove(c);
			coroutines.RemoveAll(c => c.done);
		}

		// Invokes go on while their object is inactive (unlike coroutines), until CancelInvoke.
		static void RunInvokes()
		{
			foreach (var mb in behaviours.Where(m => m.invokes.Count > 0 && !m.destroyed && !m.gameObject.asset).ToList())
			{
				foreach (var inv in mb.invokes.ToList())
				{
					if (!mb.invokes.Contains(inv) || Time.timeD < inv.next - 1e-5) continue;
					Call(mb, inv.methodName);
					if (inv.rate <= 0f) mb.invokes.Remove(inv);
					else inv.next += inv.rate;
				}
			}
		}

		// ---------------------------------------------------------------- instantiate
		internal static Object Instantiate(Object original)
		{
			var srcRoot = original as GameObject ?? (original as Component)?.gameObject;
			// Any Object that is neither a GameObject nor a Component is returned itself, not
			// copied. Unity's Instantiate returns a new copy of any Object, such as a material.
			if (srcRoot == null) return original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			bool wasLoading = loading;
			loading = true;
			var root = CopyTree(srcRoot, null, map, pairs);
			Func<object, object> remap = o => { object m; return o != null && map.TryGetValue(o, out m) ? m : o; };
			foreach (var p in pairs) CopyFields(p.Key, p.Value, remap);
			root.transform.localPosition = srcRoot.transform.position;
			root.transform.localRotation = srcRoot.transform.rotation;
			loading = wasLoading;
			if (!loading) WakeTree(root);
			return (Object)remap(original);
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var go = new GameObject(src.name + (parent == null ? "(Clone)" : "")) { tag = src.tag };
			go.active = src.active;
			Refresh(go);
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) go.transform.SetParentRaw(parent);
			foreach (var c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				go.components.Add(n);
				Track(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (var ch in src.transform.children) CopyTree(ch.gameObject, go.transform, map, pairs);
			return go;
		}

		static readonly FieldInfo[] baseFields = { typeof(Behaviour).GetField("isEnabled", BindingFlags.Instance | BindingFlags.NonPublic) };

		static void CopyFields(Component src, Component dst, Func<object, object> remap)
		{
			bool script = src is MonoBehaviour;
			Type stop = script ? typeof(MonoBehaviour) : typeof(Component);
			for (Type t = src.GetType(); t != null && t != stop; t = t.BaseType)
			{
				if (t == typeof(Behaviour)) break;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral) continue;
					if (script && !Serialized(f)) continue;
					f.SetValue(dst, script ? CopyValue(f.GetValue(src), f.FieldType, remap) : Shallow(f.GetValue(src), remap));
				}
			}
			if (src is Behaviour) baseFields[0].SetValue(dst, baseFields[0].GetValue(src));
			if (src is Collider) ((Collider)dst).isEnabled = ((Collider)src).isEnabled;
			dst.AfterCopy(remap);
		}

		// Unity's serializer leaves no serialized field null but object references: arrays and lists
		// are empty, strings are "", serializable classes are new.
		static void InitSerialized(object o)
		{
			for (Type t = o.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral || !Serialized(f) || f.GetValue(o) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(o, "");
					else if (ft.IsArray) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType) f.SetValue(o, Activator.CreateInstance(ft));
					else if (!typeof(Object).IsAssignableFrom(ft) && !ft.IsValueType && ft != o.GetType())
					{
						var n = Activator.CreateInstance(ft, true);
						f.SetValue(o, n);
						InitSerialized(n);
					}
				}
		}

		static object Shallow(object v, Func<object, object> remap)
		{
			var arr = v as Array;
			if (arr != null && !(v is string))
			{
				var n = (Array)arr.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(remap(n.GetValue(i)), i);
				return n;
			}
			return remap(v);
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
			return SerializableType(f.FieldType);
		}

		static bool SerializableType(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && SerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.Namespace == "UnityEngine" && t.IsValueType) return true;
			return (t.Attributes & TypeAttributes.Serializable) != 0 && !t.IsAbstract && !t.IsInterface && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericType;
		}

		static object CopyValue(object v, Type type, Func<object, object> remap)
		{
			if (v == null) return null;
			if (v is Object) return remap(v);
			if (v is string || type.IsValueType) return v;
			var arr = v as Array;
			if (arr != null)
			{
				var n = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) n.SetValue(CopyValue(arr.GetValue(i), arr.GetType().GetElementType(), remap), i);
				return n;
			}
			var list = v as IList;
			if (list != null)
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				var et = v.GetType().GetGenericArguments()[0];
				foreach (var e in list) n.Add(CopyValue(e, et, remap));
				return n;
			}
			var copy = Activator.CreateInstance(v.GetType(), true);
			foreach (var f in v.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (Serialized(f)) f.SetValue(copy, CopyValue(f.GetValue(v), f.FieldType, remap));
			return copy;
		}

		// ---------------------------------------------------------------- destroy
		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			toDestroy.Add(new KeyValuePair<Object, double>(obj, Time.timeD + t));
		}

		// Destroys at once (the end of a frame, or a scene that is unloaded).
		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			var go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) SleepTree(go);
				go.transform.Walk(t =>
				{
					foreach (var c in t.gameObject.components)
					{
						var mb = c as MonoBehaviour;
						if (mb != null && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
					}
				});
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				go.transform.Walk(t =>
				{
					t.gameObject.destroyed = true;
					t.gameObject.hier = false;
					foreach (var c in t.gameObject.components) { c.destroyed = true; var mb = c as MonoBehaviour; if (mb != null) foreach (var co in mb.coroutines) co.done = true; }
				});
				return;
			}
			var comp = obj as Component;
			if (comp != null && !(comp is Transform))
			{
				if (comp.gameObject.activeInHierarchy) Sleep(comp);
				var mb = comp as MonoBehaviour;
				if (mb != null && mb.awoken) Call(mb, "OnDestroy");
				comp.gameObject.components.Remove(comp);
				comp.destroyed = true;
				return;
			}
			obj.destroyed = true;
		}

		static void RunDestroys()
		{
			foreach (var d in toDestroy.Where(d => d.Value <= Time.timeD + 1e-5).ToList())
			{
				toDestroy.Remove(d);
				DestroyNow(d.Key);
			}
			if (objects.Count(g => g.destroyed) > 500) objects.RemoveAll(g => g.destroyed);
			if (behaviours.Count(m => m.destroyed) > 500) behaviours.RemoveAll(m => m.destroyed);
			animations.RemoveAll(a => a.destroyed);
			cameras.RemoveAll(c => c.destroyed);
		}

		// ---------------------------------------------------------------- scenes
		internal static int LoadedLevel { get; private set; }

		internal static void RequestLoad(int level) { pendingLevel = level; }

		// Unloads the scene (all but DontDestroyOnLoad objects), builds the level and wakes its objects.
		public static void LoadLevel(int level)
		{
			pendingLevel = -1;
			foreach (var go in objects.Where(g => !g.destroyed && g.transform.parent == null && !g.transform.gameObject.keepOnLoad).ToList())
				DestroyNow(go);
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(m => m.destroyed);
			animations.RemoveAll(a => a.destroyed);
			cameras.RemoveAll(c => c.destroyed);
			toDestroy.RemoveAll(d => d.Key.destroyed);
			LoadedLevel = level;
			var before = new HashSet<GameObject>(objects);
			loading = true;
			try { Scenes[level](); }
			finally { loading = false; }
			foreach (var go in objects.Where(g => !before.Contains(g) && g.transform.parent == null).ToList()) WakeTree(go);
		}

		// A new launch: no objects, no time, no input (statics of the game are the host's to reset).
		public static void Reset()
		{
			foreach (var go in objects.ToList()) if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.Clear(); behaviours.Clear(); animations.Clear(); cameras.Clear(); springs.Clear(); coroutines.Clear(); toDestroy.Clear(); contacts.Clear(); playingSources.Clear(); platformMessages.Clear();
			pendingLevel = -1;
			fixedAccumulator = 0;
			QuitRequested = false;
			Paused = false;
			Time.Reset();
			Input.Reset();
			Random.Reset();
			PlayerPrefs.Reset();
			Resources.cache.Clear();
		}

		// ---------------------------------------------------------------- the frame
		static IEnumerable<MonoBehaviour> Running()
		{
			return behaviours.Where(m => m.isEnabled && !m.destroyed && m.gameObject.hier).ToList();
		}

		public static void Frame()
		{
			if (Paused) return;
			Time.BeginFrame(FrameLength);
			Input.BeginFrame();
			DeliverPlatformMessages();

			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				// The fixed steps run before this frame's Start pass, so a script that has just
				// become active receives FixedUpdate before its Start. In Unity, Start comes
				// before a script's first FixedUpdate.
				foreach (var mb in Running()) if (Alive(mb)) Call(mb, "FixedUpdate");
				PullSprings();
				RunContacts();
			}
			// When deltaTime is 0, no fixed step runs, yet pending contacts are still delivered.
			// In Unity, a zero time scale stops the physics steps and the collision messages that
			// come with them.
			if (Time.deltaTime == 0f) RunContacts();

			foreach (var mb in Running())
			{
				if (!Alive(mb)) continue;
				// Start and Update alternate script by script in this pass, so one script's Update
				// can run before another script's first Start in the same frame. Unity runs the
				// pending Start calls before the frame's Update calls.
				if (!mb.started) { mb.started = true; Call(mb, "Start"); }
				if (Alive(mb)) Call(mb, "Update");
			}
			RunCoroutines();
			RunInvokes();
			RunAnimations();
			RunAudio();
			foreach (var mb in Running()) if (Alive(mb) && mb.started) Call(mb, "LateUpdate");
			RunDestroys();
			PlayerPrefs.SaveIfChanged();
			if (pendingLevel >= 0) LoadLevel(pendingLevel);
		}

		static bool Alive(MonoBehaviour mb) { return !mb.destroyed && mb.isEnabled && mb.gameObject.activeInHierarchy; }

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameLength);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		// A spring joint pulls its connected body until the body's anchor sits on the joint's (a dragged
		// body follows the finger); nothing else moves by itself.
		static void PullSprings()
		{
			springs.RemoveAll(j => j.destroyed);
			foreach (var j in springs)
			{
				var body = j.connectedBody;
				if (body == null || !j.gameObject.hier) continue;
				body.transform.position += j.transform.TransformPoint(j.anchor) - body.transform.TransformPoint(j.connectedAnchor);
			}
		}

		static void RunAnimations()
		{
			foreach (var anim in animations.Where(a => !a.destroyed && a.gameObject.hier && a.states.Any(x => x.enabled)).ToList())
			{
				if (!anim.enabled) continue;
				foreach (var s in anim.states.Where(x => x.enabled).ToList())
				{
					float prev = s.time;
					s.time += Time.deltaTime * s.speed;
					foreach (var e in s.events)
					{
						bool fire = s.speed >= 0 ? prev <= e.time && e.time < s.time : s.time < e.time && e.time <= prev;
						if (fire && anim.gameObject.activeInHierarchy) SendMessage(anim.gameObject, e.functionName, null, false, SendMessageOptions.RequireReceiver);
					}
					bool ended = s.speed >= 0 ? s.time >= s.length : s.time <= 0f;
					if (!ended) continue;
					if (s.wrapMode == WrapMode.Loop && s.length > 0f) s.time = Mathf.Repeat(s.time, s.length);
					else { s.enabled = false; s.time = 0f; }
				}
			}
		}

		static void RunAudio()
		{
			foreach (var a in playingSources.ToList())
			{
				if (a.destroyed || !a.playing || a.clip == null) { a.playing = false; playingSources.Remove(a); continue; }
				a.time += Time.unscaledDeltaTime;
				if (a.time < a.clip.length) continue;
				if (a.loop && a.clip.length > 0f) a.time = Mathf.Repeat(a.time, a.clip.length);
				else { a.playing = false; a.time = 0f; playingSources.Remove(a); }
			}
		}

		// ---------------------------------------------------------------- what the host reports
		// A contact found by physics between two objects: enter now, stay the next step, exit after.
		// Physics finds no contact for a disabled collider or an inactive object: then it returns false.
		public static bool ReportContact(GameObject a, GameObject b, float speed)
		{
			var ca = EnabledCollider(a);
			var cb = EnabledCollider(b);
			if (ca == null || cb == null) return false;
			Vector3 pa = ca.transform.position, pb = cb.transform.position;
			Vector3 dir = (pb - pa).magnitude > 1e-4f ? (pb - pa).normalized : -Vector3.up;
			Vector3 point = cb.ClosestPoint(pa);
			contacts.Add(new Contact { a = ca, b = cb, velocity = dir * speed, point = point });
			return true;
		}

		// The first enabled collider of the object or of its children, among those that are active.
		static Collider EnabledCollider(GameObject go)
		{
			Collider found = null;
			go.transform.Walk(t => { if (found == null && t.gameObject.activeInHierarchy) found = t.gameObject.GetComponents<Collider>().FirstOrDefault(c => c.enabled); });
			return found;
		}

		static void RunContacts()
		{
			foreach (var c in contacts.ToList())
			{
				// A destroyed or disabled collider touches nothing (and gets no Stay or Exit).
				if (c.a.destroyed || c.b.destroyed || !c.a.enabled || !c.b.enabled) { contacts.Remove(c); continue; }
				// A trigger contact gives one OnTriggerEnter to each side and is then dropped, so
				// OnTriggerStay and OnTriggerExit are never sent. Unity sends both while the
				// colliders overlap and after they part.
				if (c.a.isTrigger || c.b.isTrigger)
				{
					contacts.Remove(c);
					if (!c.a.gameObject.activeInHierarchy || !c.b.gameObject.activeInHierarchy) continue;
					Notify(c.a, "OnTriggerEnter", c.b);
					Notify(c.b, "OnTriggerEnter", c.a);
					continue;
				}
				string msg = c.stage == 0 ? "OnCollisionEnter" : c.stage == 1 ? "OnCollisionStay" : "OnCollisionExit";
				c.stage++;
				if (c.stage > 2) contacts.Remove(c);
				if (!c.a.gameObject.activeInHierarchy || !c.b.gameObject.activeInHierarchy) continue;
				Notify(c.a, msg, new Collision { collider = c.b, relativeVelocity = c.velocity, contacts = new[] { new ContactPoint { point = c.point } } });
				Notify(c.b, msg, new Collision { collider = c.a, relativeVelocity = -c.velocity, contacts = new[] { new ContactPoint { point = c.point } } });
			}
		}

		// Physics messages go to the collider's object and to its rigidbody's object.
		static void Notify(Collider self, string message, object arg)
		{
			var targets = new List<GameObject> { self.gameObject };
			var rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) targets.Add(rb.gameObject);
			foreach (var go in targets)
				foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
					if (!mb.destroyed && mb.isEnabled && go.activeInHierarchy) Call(mb, message, arg);
		}

		// A message from the platform (a native plugin's UnitySendMessage): delivered at the next frame.
		public static void PostMessage(string objectName, string method, string argument)
		{
			platformMessages.Add(new[] { objectName, method, argument });
		}
		static readonly List<string[]> platformMessages = new List<string[]>();

		static void DeliverPlatformMessages()
		{
			var now = platformMessages.ToList();
			platformMessages.Clear();
			foreach (var m in now) SendMessage(Find(m[0]), m[1], m[2], true, SendMessageOptions.RequireReceiver);
		}

		// The app in the background: no frames run until it comes back.
		public static bool Paused { get; private set; }

		// OnApplicationPause(bool) to every script of the running scene.
		public static void Pause(bool paused)
		{
			Paused = paused;
			foreach (var mb in behaviours.Where(m => !m.destroyed && m.gameObject.hier).ToList())
				Call(mb, "OnApplicationPause", paused);
		}
	}
}
