// Stand-in for the Unity engine (UnityEngine): Animation, the legacy animation component, and its clips'
// states. Nothing is drawn: the component holds its clips' states by name, with their speed, and the
// clip that it last played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();
		string _playing;
		int _playFrame;

		/// <summary>
		/// Read by nothing here, where Unity plays the default clip on start.
		/// </summary>
		public bool playAutomatically = true;

		// Clips have no length here: a clip that is played ends with the frame.
		public bool isPlaying
		{
			get { return _playing != null && Time.frameCount == _playFrame; }
		}

		/// <summary>The state of the clip of that name, or null.</summary>
		public AnimationState this[string name]
		{
			get { return _states.TryGetValue(name, out AnimationState state) ? state : null; }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			_states[newName] = new AnimationState();
			_states[newName].clip = clip;
		}

		public AnimationClip GetClip(string name)
		{
			return _states.ContainsKey(name) ? _states[name].clip : null;
		}

		/// <summary>Plays the clip of that name; false if the component has none.</summary>
		public bool Play(string animation)
		{
			if (!_states.ContainsKey(animation))
				return false;
			_playing = animation;
			_playFrame = Time.frameCount;
			return true;
		}

		public void Stop()
		{
			_playing = null;
		}

		public bool IsPlaying(string name)
		{
			return isPlaying && _playing == name;
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
		internal AnimationClip clip;
	}

	public class AnimationClip : Object
	{
	}
}
