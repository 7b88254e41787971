// Stand-in for the game engine (namespace UnityEngine): the built-in components, plain. Nothing is
// drawn or heard, and the physics only moves bodies by their velocities.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// An orthographic camera, looking along z, over a screen of Screen.width by Screen.height.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType(typeof(Camera))) if (c.tag == "MainCamera" && c.enabled) return c;
				return null;
			}
		}

		private Vector3 HalfView { get { return new Vector3(orthographicSize * Screen.width / Screen.height, orthographicSize, 1f); } }

		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x * 2f - 1f) * HalfView.x, c.y + (p.y * 2f - 1f) * HalfView.y, c.z + p.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / HalfView.x + 1f) / 2f, ((p.y - c.y) / HalfView.y + 1f) / 2f, p.z - c.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	// Integer parameters (unset reads 0) and the state last played.
	public class Animator : Behaviour
	{
		private Dictionary<string, int> m_ints = new Dictionary<string, int>();
		private string m_state = "";

		public void SetInteger(string name, int value) { m_ints[name] = value; }
		public int GetInteger(string name) { int value; m_ints.TryGetValue(name, out value); return value; }
		public void Play(string stateName) { m_state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(m_state); }

		internal override void OnClone() { m_ints = new Dictionary<string, int>(m_ints); }
	}

	public struct AnimatorStateInfo
	{
		private string m_name;

		internal AnimatorStateInfo(string name) { m_name = name; }
		public bool IsName(string name) { return name == m_name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows, receiveShadows;
		private Material m_given, m_own;

		// Each renderer gets its own copy of the material it was given, as the engine does.
		public Material material
		{
			get { if (m_own == null) m_own = new Material(m_given); return m_own; }
			set { m_given = value; m_own = null; }
		}
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }

		internal override void OnClone() { m_given = m_own ?? m_given; m_own = null; }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		public Color startColor = Color.white, endColor = Color.white;
		private Vector3[] m_positions = new Vector3[2];

		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetPosition(int index, Vector3 position) { m_positions[index] = position; }
		public Vector3 GetPosition(int index) { return m_positions[index]; }

		internal override void OnClone() { base.OnClone(); m_positions = (Vector3[])m_positions.Clone(); }
	}

	public class Material : Object
	{
		private Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
		private Dictionary<string, float> m_floats = new Dictionary<string, float>();

		public Material(Material source)
		{
			if (source == null) return;
			name = source.name;
			m_colors = new Dictionary<string, Color>(source.m_colors);
			m_floats = new Dictionary<string, float>(source.m_floats);
		}

		public void SetColor(string name, Color value) { m_colors[name] = value; }
		public Color GetColor(string name) { Color value; m_colors.TryGetValue(name, out value); return value; }
		public void SetFloat(string name, float value) { m_floats[name] = value; }
		public float GetFloat(string name) { float value; m_floats.TryGetValue(name, out value); return value; }
	}

	// Alive for its duration after it was made, cloned or played.
	public class ParticleSystem : Component
	{
		public float duration = 1f;
		public bool enableEmission = true;
		private float m_start = Time.time;

		private ParticleSystem[] Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>() : new ParticleSystem[] { this }; }

		public void Play(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.m_start = Time.time; }
		public bool IsAlive(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren)) if (Time.time - p.m_start < p.duration) return true;
			return false;
		}

		internal override void OnClone() { m_start = Time.time; }
	}

	// Moved each frame by Engine.RunFrame; forces act as over one 0.02 s step on a unit mass.
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		internal bool m_sleeping;

		public void AddForce(Vector2 force) { velocity = velocity + force * 0.02f; }
		public void AddTorque(float torque) { angularVelocity += torque * 0.02f * Mathf.Rad2Deg; }
		public void Sleep() { m_sleeping = true; velocity = Vector2.zero; angularVelocity = 0f; }
		public void WakeUp() { m_sleeping = false; }
		public bool IsSleeping() { return m_sleeping; }
	}

	// An axis-aligned box around the object's position.
	public class Collider2D : Behaviour
	{
		internal virtual Vector2 Extents { get { return Vector2.zero; } }

		public bool OverlapPoint(Vector2 point)
		{
			Vector3 c = transform.position;
			return Mathf.Abs(point.x - c.x) <= Extents.x && Mathf.Abs(point.y - c.y) <= Extents.y;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal override Vector2 Extents
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Vector2(Mathf.Abs(size.x * s.x) / 2f, Mathf.Abs(size.y * s.y) / 2f);
			}
		}
	}

	public class HingeJoint2D : Behaviour { }

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	// Made by a host and sent with SendMessage("OnCollisionEnter2D", collision).
	public class Collision2D
	{
		public Vector2 relativeVelocity;
		public ContactPoint2D[] contacts;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}

	public static class Physics2D
	{
		// The enabled colliders that the circle touches.
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
		{
			List<Collider2D> hits = new List<Collider2D>();
			foreach (Collider2D c in Object.FindObjectsOfType(typeof(Collider2D)))
			{
				Vector3 p = c.transform.position;
				float dx = Mathf.Max(Mathf.Abs(point.x - p.x) - c.Extents.x, 0f);
				float dy = Mathf.Max(Mathf.Abs(point.y - p.y) - c.Extents.y, 0f);
				if (c.enabled && dx * dx + dy * dy <= radius * radius) hits.Add(c);
			}
			return hits.ToArray();
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		// Stand-in only: the last clip played, for a host to read.
		public AudioClip lastPlayed;

		public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
	}

	public class TextAsset : Object
	{
		public string text;
	}
}
