// Stand-in for the Unity engine's rendering, physics, audio and animation components. Nothing is
// drawn or simulated in full: Camera maps points for an orthographic view, Physics.Raycast tests the
// box colliders of active objects, CharacterController moves against a ground plane and reports
// trigger boxes, Renderer instances its material on first read, AudioSource and Animation record
// what they were asked to play, GUI.Button answers a touch released inside it. Own code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
		public Texture() { }
		public Texture(string name, int width, int height) { this.name = name; this.width = width; this.height = height; }
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : base("", width, height) { }
	}
	public class Mesh : Object { }
	public class Font : Object { public Font(string name) { this.name = name; } }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		/// <summary>Host: a material asset with a name, as the art would bring it.</summary>
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		bool instanced;
		public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }
		/// <summary>The first read makes this renderer's own copy, named "X (Instance)", as the engine does.</summary>
		public Material material
		{
			get
			{
				if (!instanced && shared != null)
				{
					shared = (Material)Instantiate(shared);
					shared.name = shared.name.Substring(0, shared.name.Length - "(Clone)".Length) + " (Instance)";
					instanced = true;
				}
				return shared;
			}
			set { sharedMaterial = value; }
		}
	}
	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal bool Live { get { return enabled && gameObject.activeInHierarchy && !gameObject.asset && !destroyed; } }
		internal Vector3 Min { get { return transform.TransformPoint(center) - Half; } }
		internal Vector3 Max { get { return transform.TransformPoint(center) + Half; } }
		Vector3 Half
		{
			get { Vector3 s = Vector3.Scale(transform.lossyScale, size) * 0.5f; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); }
		}
		internal bool Contains(Vector3 p)
		{
			Vector3 a = Min, b = Max;
			return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
		}
	}

	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }
	public class ControllerColliderHit { public Collider collider; }

	/// <summary>Moves against a flat ground at groundLevel and tells triggers it enters and leaves.</summary>
	public class CharacterController : Collider
	{
		public static float groundLevel = 0f;
		public float height = 2f;
		public Vector3 center = Vector3.zero;
		public bool isGrounded { get; private set; }
		readonly HashSet<BoxCollider> inside = new HashSet<BoxCollider>();

		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			CollisionFlags flags = CollisionFlags.None;
			float bottom = p.y + center.y - height / 2f;
			if (bottom <= groundLevel)
			{
				p.y += groundLevel - bottom;
				flags |= CollisionFlags.CollidedBelow;
			}
			transform.position = p;
			isGrounded = (flags & CollisionFlags.CollidedBelow) != 0;
			foreach (BoxCollider box in Object.FindAll<BoxCollider>())
			{
				if (!box.isTrigger || box.gameObject == gameObject) continue;
				bool now = box.Live && box.Contains(p);
				if (now && inside.Add(box)) { gameObject.SendMessage("OnTriggerEnter", box, SendMessageOptions.DontRequireReceiver); box.gameObject.SendMessage("OnTriggerEnter", this, SendMessageOptions.DontRequireReceiver); }
				else if (!now && inside.Remove(box)) { gameObject.SendMessage("OnTriggerExit", box, SendMessageOptions.DontRequireReceiver); box.gameObject.SendMessage("OnTriggerExit", this, SendMessageOptions.DontRequireReceiver); }
			}
			return flags;
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }
		/// <summary>The nearest enabled box collider of an active object on a layer in the mask, within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = float.PositiveInfinity;
			foreach (BoxCollider box in Object.FindAll<BoxCollider>())
			{
				if (!box.Live || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
				float t;
				if (Slab(ray, box.Min, box.Max, out t) && t <= maxDistance && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = box, distance = t, point = ray.GetPoint(t) };
				}
			}
			return hitInfo.collider != null;
		}
		static bool Slab(Ray r, Vector3 min, Vector3 max, out float tHit)
		{
			float tmin = 0, tmax = float.PositiveInfinity;
			float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			tHit = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
				if (tmin > tmax) return false;
			}
			tHit = tmin;
			return true;
		}
	}

	/// <summary>An orthographic camera: maps screen, viewport and world points; draws nothing.</summary>
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 1f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float depth;
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera main
		{
			get { return Object.FindAll<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.gameObject.tag == "MainCamera"); }
		}
		public float aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 local = new Vector3((v.x - 0.5f) * 2f * orthographicSize * aspect, (v.y - 0.5f) * 2f * orthographicSize, v.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			return new Vector3(local.x / (2f * orthographicSize * aspect) + 0.5f, local.y / (2f * orthographicSize) + 0.5f, local.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return ViewportToWorldPoint(new Vector3((p.x - rect.x * Screen.width) / (rect.width * Screen.width), (p.y - rect.y * Screen.height) / (rect.height * Screen.height), p.z));
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 v = WorldToViewportPoint(w);
			return new Vector3(rect.x * Screen.width + v.x * rect.width * Screen.width, rect.y * Screen.height + v.y * rect.height * Screen.height, v.z);
		}
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward); }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public static class GUI
	{
		/// <summary>True in the frame a touch is released inside the rectangle (GUI space: y down from the top).</summary>
		public static bool Button(Rect position, string text)
		{
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}

	public class AudioClip : Object
	{
		/// <summary>Host: a sound asset with a name.</summary>
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>Every clip this source was asked to play, in order.</summary>
		public List<string> played = new List<string>();
		public bool isPlaying { get { return played.Count > 0; } }
		public void Play() { played.Add(clip ? clip.name : "(none)"); }
		public void PlayOneShot(AudioClip c) { played.Add(c ? c.name : "(none)"); }
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip playing now, and every clip asked for, in order.</summary>
		public string current;
		public List<string> played = new List<string>();
		public bool Play(string animation) { current = animation; played.Add(animation); return true; }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
	}

	public struct WebCamDevice
	{
		public string name { get; internal set; }
		public bool isFrontFacing { get; internal set; }
	}

	/// <summary>The device's camera feed: one stand-in device whose texture is blank.</summary>
	public class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices = { new WebCamDevice { name = "Camera 0", isFrontFacing = false } };
		public string deviceName;
		public bool isPlaying { get; private set; }
		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
			: base("WebCam " + deviceName, requestedWidth, requestedHeight) { this.deviceName = deviceName; }
		public void Play() { isPlaying = true; Debug.Log("[device] camera " + deviceName + " started"); }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; Debug.Log("[device] camera " + deviceName + " stopped"); }
	}
}
