// The scene kit: what the Unity editor's scene files held, written as code. Objects, their
// components and the fields the inspector set. Art is absent: an inspector field that points at
// scenery the game only shows, hides, moves or animates gets a plain object of its own (named after
// the field, under the object that holds it), and a field that points at one of the scene's central
// objects is set to it by name, as the scene author wired it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
	public static class Scena
	{
		// Central objects by the names that inspector fields give them.
		static readonly Dictionary<string, GameObject> shared = new Dictionary<string, GameObject>();

		// Every clip that the scene does not list is this long (seconds of game time).
		public const float ClipLength = 0.5f;

		public static void Begin() { shared.Clear(); }

		static string Key(string name) { return name.Replace("_", "").ToLowerInvariant(); }

		// A central object, known to inspector fields under these names.
		public static GameObject Shared(GameObject go, params string[] names)
		{
			shared[Key(go.name)] = go;
			foreach (var n in names) shared[Key(n)] = go;
			return go;
		}

		public static GameObject Obj(string name, Transform parent = null, bool active = true)
		{
			var go = new GameObject(name);
			if (parent != null) Engine.SetParent(go.transform, parent);
			go.SetActive(active);
			return go;
		}

		public static GameObject Obj(string name, Transform parent, float x, float y, float z, bool active = true)
		{
			var go = Obj(name, parent, active);
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		// A clickable object: a box collider of that size.
		public static GameObject Button(string name, Transform parent, float x, float y, float z, float w = 1f, float h = 1f, bool active = true)
		{
			var go = Obj(name, parent, x, y, z, active);
			go.AddComponent<BoxCollider>().size = new Vector3(w, h, 1f);
			return go;
		}

		public static T Add<T>(this GameObject go) where T : Component { return go.AddComponent<T>(); }

		// A solid part: a box collider (w x h x d) and a rigidbody (kinematic: it only follows its parent or
		// the finger; without gravity: it flies straight).
		public static GameObject Telo(GameObject go, float w, float h, float d, bool kinematic = false, bool gravitacija = true)
		{
			go.AddComponent<BoxCollider>().size = new Vector3(w, h, d);
			var rb = go.AddComponent<Rigidbody>();
			rb.isKinematic = kinematic;
			rb.useGravity = gravitacija;
			return go;
		}

		// A label (TextMesh or EasyFontTextMesh) at x, y, z of its parent.
		public static TextMesh Text(string name, Transform parent, string text = "", float x = 0f, float y = 0f, float z = 0f)
		{
			var t = Obj(name, parent, x, y, z).AddComponent<TextMesh>();
			t.text = text;
			return t;
		}

		public static EasyFontTextMesh EasyText(string name, Transform parent, string text = "", float x = 0f, float y = 0f, float z = 0f)
		{
			var t = Obj(name, parent, x, y, z).AddComponent<EasyFontTextMesh>();
			t.Text = text;
			return t;
		}

		// Pictures of which the game shows one child (prefiks + its index), broj of them, all hidden.
		public static Transform Slicice(string ime, Transform parent, float x, float y, float z, string prefiks, int broj)
		{
			var go = Obj(ime, parent, x, y, z);
			for (int i = 0; i < broj; i++) Obj(prefiks + i, go.transform, false);
			return go.transform;
		}

		public static AudioSource Sound(GameObject go, float length, bool loop = false)
		{
			var a = go.AddComponent<AudioSource>();
			a.clip = new AudioClip { name = go.name, length = length };
			a.loop = loop;
			return a;
		}

		// A dialog: closed at start, at depth z, its content laid out in its own units (skala world units each).
		// A backdrop of w x h world units takes the taps that miss its buttons: a plate of that name (zastor)
		// at zastorZ behind its face, or with no name the dialog's own collider.
		public static GameObject Dijalog(string ime, Transform parent, float z, float w, float h, string zastor = null, float zastorZ = 0f, float skala = 1f)
		{
			var d = Obj(ime, parent, 0f, 0f, z, false);
			d.transform.localScale = new Vector3(skala, skala, skala);
			if (zastor == null) d.AddComponent<BoxCollider>().size = new Vector3(w, h, 1f);
			else Button(zastor, d.transform, 0f, 0f, zastorZ, w / skala, h / skala);
			return d;
		}

		// Ammo: broj inactive objects named ime (ime_0, ime_1, ... when numbered) at pozicija under their home
		// (tatko): a holder of that name under the owner, or with no name the owner itself; napravi makes
		// each (the object, its tatko).
		public static Transform[] Municija(GameObject vlasnik, string ime, int broj, Action<GameObject, Transform> napravi,
			string holder = "Municija", bool numerisana = false, Vector3 pozicija = default(Vector3))
		{
			var tatko = holder == null ? vlasnik.transform : Obj(holder, vlasnik.transform).transform;
			return Enumerable.Range(0, broj).Select(i =>
			{
				var m = Obj(numerisana ? ime + "_" + i : ime, tatko, pozicija.x, pozicija.y, pozicija.z, false);
				napravi(m, tatko);
				return m.transform;
			}).ToArray();
		}

		// A pooled effect: an inactive prefab that PoolKapUMoru sends back to its pool after trajanje
		// seconds; sadrzaj adds what it shows.
		public static GameObject Efekat(string ime, float trajanje, Action<GameObject> sadrzaj = null)
		{
			var efekat = Obj(ime, null, false);
			efekat.AddComponent<PoolKapUMoru>().vreme_trajanja = trajanje;
			if (sadrzaj != null) sadrzaj(efekat);
			return Engine.MakePrefab(efekat);
		}

		// An effect pool: PoolBoy copies its prefab at each use.
		public static PoolBoy Bazen(string ime, Transform parent, GameObject prefab)
		{
			var pool = Obj(ime, parent).AddComponent<PoolBoy>();
			pool.prefab_objekta = prefab;
			return pool;
		}

		// An effect pool with a prefab of its own, whose child (the particles) is switched on again at each use.
		public static PoolBoy Bazen(string ime, Transform parent, float trajanje, Action<GameObject> cestice = null)
		{
			return Bazen(ime, parent, Efekat(ime + "_Efekat", trajanje, e =>
			{
				var c = Obj("Cestice", e.transform);
				if (cestice != null) cestice(c);
			}));
		}

		// -------------------------------------------------------------- the inspector's remaining fields
		// Sets what the scene builder left unset: central objects by name, other scripts of the scene by
		// type, and plain objects for scenery; every object gets an Animation for its clips.
		public static void Finish(IEnumerable<GameObject> roots)
		{
			var all = new List<GameObject>();
			foreach (var r in roots) r.transform.Walk(t => all.Add(t.gameObject));
			var scripts = all.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
			foreach (var mb in scripts) FillFields(mb, scripts);
			foreach (var r in roots) r.transform.Walk(t => { if (t.GetComponent<Animation>() == null) t.gameObject.AddComponent<Animation>(); });
		}

		static void FillFields(MonoBehaviour mb, List<MonoBehaviour> scripts)
		{
			for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsStatic || f.IsInitOnly || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
					if (!typeof(Object).IsAssignableFrom(f.FieldType)) continue;
					var current = f.GetValue(mb) as Object;
					if (current != null) continue;
					var value = Resolve(mb, f, scripts);
					if (value != null) f.SetValue(mb, value);
				}
		}

		static Object Resolve(MonoBehaviour mb, FieldInfo f, List<MonoBehaviour> scripts)
		{
			Type type = f.FieldType;
			GameObject named;
			if (shared.TryGetValue(Key(f.Name), out named))
			{
				if (type == typeof(GameObject)) return named;
				var c = named.GetComponent(type);
				if (c != null) return c;
			}
			if (typeof(MonoBehaviour).IsAssignableFrom(type) && type != typeof(EasyFontTextMesh))
				return scripts.FirstOrDefault(s => type.IsInstanceOfType(s) && s.gameObject.activeSelf && !Engine.IsPrefab(s.gameObject));
			return Placeholder(mb.transform, f.Name, type);
		}

		// Plain scenery for a field: an inactive object with the component the field's type asks for.
		static Object Placeholder(Transform owner, string fieldName, Type type)
		{
			if (type == typeof(Material)) return new Material { name = fieldName };
			if (type == typeof(AudioClip)) return new AudioClip { name = fieldName, length = 1f };
			if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D { name = fieldName };
			if (type == typeof(TextAsset)) return null;
			if (typeof(MonoBehaviour).IsAssignableFrom(type) && type != typeof(EasyFontTextMesh)) return null;
			var go = Obj(fieldName, owner, false);
			if (type == typeof(GameObject)) return go;
			if (type == typeof(Transform)) return go.transform;
			if (type == typeof(Collider)) { var b = go.AddComponent<BoxCollider>(); b.size = Vector3.zero; return b; }
			if (type == typeof(AudioSource)) return Sound(go, 1f);
			if (type == typeof(Renderer)) return go.AddComponent<SpriteRenderer>();
			if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return go.AddComponent(type);
			return go;
		}

		// Sets an array field of a script by name (the inspector's lists).
		public static void Set(Component c, string field, object value)
		{
			var f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f == null) throw new ArgumentException(c.GetType().Name + " has no field " + field);
			f.SetValue(c, value);
		}
	}
}
