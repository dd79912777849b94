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

		/// <summary>The state of the clip of that name, or null.</summary>
		public AnimationState this[string name]
		{
			get { return _states.TryGetValue(name, out AnimationState state) ? state : null; }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			_states[newName] = new AnimationState();
		}

		/// <summary>Plays the clip of that name; false if the component has none.</summary>
		public bool Play(string animation)
		{
			if (!_states.ContainsKey(animation))
				return false;
			_playing = animation;
			return true;
		}

		public bool IsPlaying(string name)
		{
			return _playing == name;
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class AnimationClip : Object
	{
	}
}
