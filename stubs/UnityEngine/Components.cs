// Stand-in for Unity 4's engine (UnityEngine.dll), not Unity's code: sound, animation, renderers and
// text meshes. Nothing is heard or seen: a clip played is recorded in Host.Events. See README.md.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; } = 1;
	}

	public class AudioSource : Behaviour
	{
		float level = 1, playedAt;
		AudioClip playing;
		public AudioClip clip { get; set; }
		public float volume { get => level; set => level = Mathf.Clamp01(value); }
		public bool isPlaying => playing && Time.time < playedAt + playing.length;
		public void Play()
		{
			playing = clip;
			playedAt = Time.time;
			Host.Record("play: " + (clip ? clip.name : "(no clip)") + " on " + name);
		}
	}

	public class Animation : Behaviour
	{
		string current;
		public bool Play(string animation)
		{
			current = animation;
			// Always true, even for an animation that doesn't exist, unlike Unity, which returns
			// false then.
			return true;
		}
		public bool IsPlaying(string name) => current == name;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetFloat(string name, float value) => parameters[name] = value;
		public void SetBool(string name, bool value) => parameters[name] = value;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
		public Vector2 GetTextureOffset(string propertyName) => offsets.TryGetValue(propertyName, out var o) ? o : Vector2.zero;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material[] materials { get; set; } = { new Material() };
	}

	[RequireComponent(typeof(Renderer))]
	public class TextMesh : Component
	{
		public string text { get; set; }
	}
}
