using UnityEngine;

/// <summary>
/// The game's music and sounds, as the options turn them on or off. No audio device is driven here:
/// it keeps which music and sound play.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public int m_musicOnOff = 1;
	public int m_soundOnOff = 1;

	public string _currentMusic = string.Empty;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>Plays the voice of the hero of that sprite name, when sounds are on.</summary>
	public void PlayHeroSound(string name)
	{
	}

	public void PlayMusic(string name)
	{
		if (m_musicOnOff == 0)
		{
			return;
		}
		_currentMusic = name;
	}

	public string _currentSound = string.Empty;

	public void PlaySound(string name)
	{
		if (m_soundOnOff == 0)
		{
			return;
		}
		_currentSound = name;
	}

	public void ClearSound()
	{
		_currentSound = string.Empty;
	}
}
