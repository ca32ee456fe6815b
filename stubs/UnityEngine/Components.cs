// Stand-in for the Unity engine (UnityEngine): the built-in components and assets the scripts use,
// as plain state: renderers and materials, textures, text, audio with a play length, animation clip
// time, the camera's projection, line renderers and particles. Nothing is drawn or heard. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64, height = 64;
	}

	public class Shader : Object
	{
		/// <summary>
		/// Every name gives a new shader here. Unity's Shader.Find gives null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Shader shader;
		public Texture mainTexture;
		public Material(Shader shader) { this.shader = shader; }
		public Material() { }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string property) { Color c; return colors.TryGetValue(property, out c) ? c : new Color(0, 0, 0, 0); }
		public void SetColor(string property, Color c) { colors[property] = c; }
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
		public Vector2 GetTextureOffset(string property) { Vector2 o; return offsets.TryGetValue(property, out o) ? o : Vector2.zero; }
		internal Material Copy()
		{
			Material m = (Material)MemberwiseClone();
			m.colors = new Dictionary<string, Color>(colors);
			m.offsets = new Dictionary<string, Vector2>(offsets);
			return m;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public Color startColor, endColor;
		public float startWidth, endWidth;
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(float length) { this.length = length; }
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, minDistance = 1;
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		double startedAt = double.MinValue;
		// Plays for its clip's length; no clip, no length.
		public bool isPlaying { get { return clip != null && World.realtime < startedAt + clip.length - 1e-6; } }
		public void Play() { startedAt = World.realtime; }
		public void Stop() { startedAt = double.MinValue; }
		internal override void Wake() { if (playOnAwake && enabled) Play(); }
	}

	public class AnimationState
	{
		public float time, speed = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string current;
		public AnimationState this[string clip]
		{
			get
			{
				AnimationState s;
				// An unknown clip name creates a new state with time 0 here. Unity's indexer gives
				// null for a clip the component does not have.
				if (!states.TryGetValue(clip, out s)) states[clip] = s = new AnimationState();
				return s;
			}
		}
		// Makes the clip current; its time runs with deltaTime x speed.
		public void CrossFade(string clip) { current = clip; }
		public bool IsPlaying(string clip) { return current == clip; }
		public void Stop()
		{
			current = null;
			foreach (AnimationState s in states.Values) s.time = 0;
		}
		internal void Advance(float dt) { if (enabled && current != null) this[current].time += dt * this[current].speed; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5;
		public bool orthographic;
		float aspect { get { return (float)Screen.width / Screen.height; } }

		// z is the depth in front of the camera, negative behind.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float x, y;
			if (orthographic) { x = l.x / (orthographicSize * aspect); y = l.y / orthographicSize; }
			else
			{
				float f = 1 / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
				x = l.x * f / aspect / l.z; y = l.y * f / l.z;
			}
			return new Vector3((x + 1) / 2 * Screen.width, (y + 1) / 2 * Screen.height, l.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			float x = s.x / Screen.width * 2 - 1, y = s.y / Screen.height * 2 - 1;
			Vector3 l;
			if (orthographic) l = new Vector3(x * orthographicSize * aspect, y * orthographicSize, s.z);
			else
			{
				float f = 1 / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
				l = new Vector3(x * aspect * s.z / f, y * s.z / f, s.z);
			}
			return transform.position + transform.rotation * l;
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, orthographic ? 0 : 1));
			// Here a perspective ray starts at the camera's own position, not on the near clip
			// plane as in Unity.
			return new Ray(orthographic ? near : transform.position, orthographic ? transform.forward : near - transform.position);
		}
	}
}

namespace UnityEngine.UI
{
	// Stand-in for Unity's UI text element: plain state.
	public class Text : Component
	{
		public string text = "";
	}
}
