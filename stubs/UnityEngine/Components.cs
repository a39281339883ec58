// Stand-in for the Unity engine (UnityEngine): the built-in components that src/ uses (physics bodies
// and colliders, camera, renderers, legacy Animation, Animator, audio, particles, text) and assets.
// Nothing is drawn and nothing moves by itself: these components keep their values, and the few
// behaviours the game relies on (clips that play in game time and fire their events, sounds that stop
// after their length) are run by Engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Unity also has ForceMode.Acceleration, which this enum lacks.
	/// </summary>
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool isKinematic, useGravity = true;

		// The engine's physics turns a force into a change of velocity; nothing integrates positions here.
		public void AddForce(Vector3 force, ForceMode mode)
		{
			// Velocity changes at the moment of the call, and nothing ever applies it to the
			// position. Unity collects forces and applies them in its next physics step, which
			// also moves the body.
			if (isKinematic) return;
			switch (mode)
			{
				case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.rotation * force, mode); }
		public void AddRelativeForce(Vector3 force) { AddRelativeForce(force, ForceMode.Force); }
		public void AddTorque(float x, float y, float z, ForceMode mode)
		{
			if (isKinematic) return;
			Vector3 t = new Vector3(x, y, z);
			angularVelocity += mode == ForceMode.Impulse ? t / mass : (mode == ForceMode.VelocityChange ? t : t / mass * Time.fixedDeltaTime);
		}
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 d = transform.position - explosionPosition;
			float falloff = explosionRadius > 0f ? Math.Max(0f, 1f - d.magnitude / explosionRadius) : 1f;
			AddForce(d.normalized * explosionForce * falloff, ForceMode.Force);
		}
	}

	public class ConstantForce : Behaviour
	{
		public Vector3 force;
	}

	public class Collider : Component
	{
		internal bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		public bool isTrigger;

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					var rb = t.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		internal virtual void WorldBounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
		public Bounds bounds { get { Vector3 min, max; WorldBounds(out min, out max); return new Bounds { min = min, max = max }; } }

		// Distance along the ray to this collider, or -1 when the ray misses it.
		internal virtual float Intersect(Ray ray)
		{
			Vector3 min, max;
			WorldBounds(out min, out max);
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1f; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			if (tmax < tmin || tmax < 0f) return -1f;
			return Math.Max(tmin, 0f);
		}

		internal virtual Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 min, max;
			WorldBounds(out min, out max);
			return Vector3.Max(min, Vector3.Min(max, p));
		}
	}

	public struct Bounds
	{
		internal Vector3 min, max;
		public Vector3 center { get { return (min + max) / 2f; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Bounds are the axis-aligned box around the eight transformed corners, and raycasts and
		/// overlaps test that box. A rotated box is therefore hit over a larger region than in
		/// Unity, which tests the oriented box itself.
		/// </summary>
		internal override void WorldBounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = center + new Vector3((i & 1) == 0 ? -size.x / 2 : size.x / 2, (i & 2) == 0 ? -size.y / 2 : size.y / 2, (i & 4) == 0 ? -size.z / 2 : size.z / 2);
				Vector3 w = transform.TransformPoint(corner);
				min = Vector3.Min(min, w);
				max = Vector3.Max(max, w);
			}
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal float WorldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}
		internal override void WorldBounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center), r = new Vector3(WorldRadius, WorldRadius, WorldRadius);
			min = c - r; max = c + r;
		}
		internal override float Intersect(Ray ray)
		{
			Vector3 c = transform.TransformPoint(center);
			float r = WorldRadius;
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction), q = Vector3.Dot(oc, oc) - r * r, disc = b * b - q;
			if (disc < 0f) return -1f;
			float s = (float)Math.Sqrt(disc), t = -b - s;
			if (t < 0f) t = -b + s;
			return t < 0f ? -1f : (q <= 0f ? 0f : t);
		}
		internal override Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 c = transform.TransformPoint(center), d = p - c;
			return d.magnitude <= WorldRadius ? p : c + d.normalized * WorldRadius;
		}
	}

	public class Joint : Component
	{
		public Vector3 anchor, connectedAnchor;
		public Rigidbody connectedBody;
	}
	public class SpringJoint : Joint { }
	public class HingeJoint : Joint { }

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public Vector3 relativeVelocity { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider.transform; } }
		public GameObject gameObject { get { return transform.gameObject; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		internal Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
		public Transform transform
		{
			get { return collider == null ? null : (rigidbody != null ? rigidbody.transform : collider.transform); }
		}
	}

	public sealed class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		static IEnumerable<Collider> Live()
		{
			return Engine.LiveObjects().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed);
		}

		// The nearest enabled collider of an active object on the ray.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (var c in Live())
			{
				float t = c.Intersect(ray);
				if (t >= 0f && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * t };
				}
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Live().Where(c => (c.ClosestPoint(position) - position).magnitude <= radius).ToArray();
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Color backgroundColor;

		public static Camera main
		{
			get
			{
				var cams = Engine.cameras.Where(c => !c.destroyed && c.gameObject.activeInHierarchy && c.enabled).ToList();
				// With no active camera tagged MainCamera, this falls back to the first active
				// camera, whereas Unity's Camera.main gives null then.
				return cams.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? cams.FirstOrDefault();
			}
		}

		// Orthographic: a screen point maps to a point on the camera's plane, looking along its forward axis.
		Vector3 PlanePoint(Vector3 p)
		{
			float half = Screen.height / 2f;
			float wx = (p.x - Screen.width / 2f) / half * orthographicSize;
			float wy = (p.y - half) / half * orthographicSize;
			return transform.position + transform.right * wx + transform.up * wy;
		}
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(PlanePoint(position), transform.forward); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return PlanePoint(position) + transform.forward * position.z; }
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			float half = Screen.height / 2f;
			return new Vector3(Vector3.Dot(d, transform.right) / orthographicSize * half + Screen.width / 2f,
				Vector3.Dot(d, transform.up) / orthographicSize * half + half, Vector3.Dot(d, transform.forward));
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public int renderQueue = 2000;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		public Material[] materials
		{
			// Gives the shared material itself in a one-element array, so a change made through it
			// reaches every renderer holding that same Material. Unity's getter returns this
			// renderer's own material copies.
			get { return new[] { sharedMaterial }; }
			set { if (value != null && value.Length > 0) sharedMaterial = value[0]; }
		}
		public string sortingLayerName = "Default";
		public int sortingOrder;

		internal override void AfterCopy(Func<object, object> remap)
		{
			var m = sharedMaterial;
			if (m != null) sharedMaterial = new Material { name = m.name, color = m.color, mainTexture = m.mainTexture, renderQueue = m.renderQueue };
		}
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Color color = Color.white; }
	public class TrailRenderer : Renderer { }
	public class LineRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }

	public class TextMesh : Component { public string text = ""; }

	public class TextAsset : Object
	{
		internal string text { get; set; }
		public override string ToString() { return text; }
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public sealed class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public float time;
		internal bool playing;

		public bool isPlaying { get { return playing; } }
		// Plays until the clip's length has passed (Engine advances it), or for ever when it loops.
		public void Play()
		{
			if (clip == null) return;
			playing = true;
			time = 0f;
			if (!Engine.playingSources.Contains(this)) Engine.playingSources.Add(this);
		}
		public void Stop() { playing = false; time = 0f; }
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public float startRotation, startSize = 1f, startSpeed = 5f;
		/// <summary>
		/// Play, Stop and Clear do nothing here, whereas Unity's start or stop emission and remove
		/// the live particles.
		/// </summary>
		public void Play() { }
		public void Stop() { }
		public void Clear() { }
	}

	public class ParticleEmitter : Component { }
	public class ParticleAnimator : Component { public Color[] colorAnimation = new Color[5]; }

	public enum WrapMode { Once = 1, Loop = 2 }

	internal class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationState
	{
		internal string name { get; set; }
		public float length { get; internal set; }
		public float speed = 1f;
		public float time;
		public int layer;
		internal bool enabled;
		public WrapMode wrapMode = WrapMode.Once;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

		// A clip event: the method that the clip calls on its GameObject at that time.
		public void AddEvent(float atTime, string functionName) { events.Add(new AnimationEvent { time = atTime, functionName = functionName }); }
	}

	public class Animation : Behaviour
	{
		internal readonly List<AnimationState> states = new List<AnimationState>();
		public bool playAutomatically = true;
		internal string clip;
		// The length of a clip that the scene does not list (the host states it): art is absent, and
		// such a clip only has to take its time.
		public static float UnlistedClipLength = 0.5f;

		// The scene states its clips with their lengths; the first one is the default clip.
		public AnimationState AddClip(string clipName, float length)
		{
			var s = new AnimationState { name = clipName, length = length };
			states.RemoveAll(x => x.name == clipName);
			states.Add(s);
			if (clip == null) clip = clipName;
			return s;
		}

		public AnimationState this[string clipName]
		{
			get
			{
				var s = states.FirstOrDefault(x => x.name == clipName);
				// An unknown name adds a new clip of UnlistedClipLength, so this never gives null.
				// Unity's indexer returns null for a clip the component does not have.
				return s ?? AddClip(clipName, UnlistedClipLength);
			}
		}

		public bool isPlaying { get { return states.Any(s => s.enabled); } }
		public bool IsPlaying(string clipName) { return states.Any(s => s.name == clipName && s.enabled); }

		public bool Play() { return clip != null && Play(clip); }
		public bool Play(string clipName)
		{
			if (!gameObject.activeInHierarchy) return false;
			// Because the indexer adds unknown clips, any name plays and returns true here.
			// Unity's Play returns false for a clip the component does not have.
			var s = this[clipName];
			foreach (var o in states) if (o != s && o.layer == s.layer) { o.enabled = false; o.time = 0f; }
			if (!s.enabled && s.speed < 0f && s.time <= 0f) s.time = s.length;
			s.enabled = true;
			return true;
		}
		public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0f; } }
		public void Stop(string clipName) { var s = this[clipName]; s.enabled = false; s.time = 0f; }

		internal override void AfterCopy(Func<object, object> remap)
		{
			var copy = new List<AnimationState>();
			foreach (var s in states)
			{
				var n = new AnimationState { name = s.name, length = s.length, speed = s.speed, time = s.time, layer = s.layer, enabled = s.enabled, wrapMode = s.wrapMode };
				n.events.AddRange(s.events);
				copy.Add(n);
			}
			states.Clear();
			states.AddRange(copy);
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public int GetInteger(string name) { int v; return integers.TryGetValue(name, out v) ? v : 0; }
		public void SetInteger(string name, int value) { integers[name] = value; }
	}
}
