// Stands in for the engine's media: named assets (clips, textures, materials, fonts, meshes, skins),
// AudioSource, Animation, Renderer, ParticleEmitter and TextMesh, playing nothing but keeping state.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1;
		public AudioClip(string name, float length = 1) { this.name = name; this.length = length; }
	}
	public class Texture : Object { public Texture(string name = "") { this.name = name; } }
	public class Texture2D : Texture { public Texture2D(string name = "") : base(name) { } }
	public class Font : Object { public Font(string name = "") { this.name = name; } }
	public class Mesh : Object { public Mesh(string name = "") { this.name = name; } }
	public class GUISkin : Object { public GUISkin(string name = "") { this.name = name; } }

	public class Material : Object
	{
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		internal Renderer owner;
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
		public Material(string name = "") { this.name = name; }
		public Material(Material m) : this(m.name)
		{
			textures = new Dictionary<string, Texture>(m.textures);
			mainTextureOffset = m.mainTextureOffset; mainTextureScale = m.mainTextureScale;
		}
		public void SetTexture(string prop, Texture t) { textures[prop] = t; }
		public Texture GetTexture(string prop) { Texture t; return textures.TryGetValue(prop, out t) ? t : null; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		// as the engine: reading material gives this renderer its own copy of the shared one
		public Material material
		{
			get
			{
				if (sharedMaterial != null && sharedMaterial.owner != this)
					sharedMaterial = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)", owner = this };
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}
		// a unit box placed at the transform with its lossy scale
		public Bounds bounds
		{
			// Rotation and mesh are ignored here; Unity's bounds are the world-space box enclosing
			// the rendered mesh as rotated.
			get { Vector3 s = transform.lossyScale; return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z))); }
		}
	}
	public class MeshRenderer : Renderer { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, playOnAwake = true;
		bool playing, paused;
		float startedAt, pausedAfter;

		float Now { get { return Time.realtimeSinceStartup; } }
		public bool isPlaying
		{
			get { return playing && !paused && clip != null && (loop || Now - startedAt < clip.length); }
		}
		// after Pause, Play goes on from where it stopped
		public void Play()
		{
			if (clip == null) return;
			startedAt = paused ? Now - pausedAfter : Now;
			playing = true; paused = false;
			EngineHost.Record("sound " + clip.name);
		}
		public void Pause() { if (isPlaying) { paused = true; pausedAfter = Now - startedAt; } }
		public void Stop() { playing = paused = false; }
		public void PlayOneShot(AudioClip c, float volumeScale = 1) { if (c != null) EngineHost.Record("sound " + c.name); }
		/// <summary>
		/// Playback starts in Start here; Unity starts a playOnAwake source when it is enabled,
		/// before any Start runs.
		/// </summary>
		void Start() { if (playOnAwake) Play(); }
	}

	[System.Serializable]
	public class AnimationState
	{
		public string name;
		public float speed = 1, time, length = 1;
		public bool enabled;
	}

	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();
		// a state by clip name (made on first use: the host's objects carry no clip list)
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = states.Find(a => a.name == name);
				if (s == null) states.Add(s = new AnimationState { name = name });
				return s;
			}
		}
		public bool isPlaying { get { return states.Exists(s => s.enabled); } }
		/// <summary>
		/// Any name plays and true is always returned here; Unity returns false and plays nothing
		/// when the clip is not on the component.
		/// </summary>
		public bool Play(string name)
		{
			Stop();
			AnimationState s = this[name];
			s.time = 0; s.enabled = true;
			return true;
		}
		public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0; } }
		void Update()
		{
			foreach (var s in states)
				if (s.enabled && (s.time += Time.deltaTime * s.speed) >= s.length) { s.enabled = false; s.time = 0; }
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true, enabled = true;
		public int particleCount;
		public void Emit() { particleCount++; }
	}

	public class TextMesh : Component { public string text = ""; }
}
