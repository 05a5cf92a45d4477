using UnityEngine;

/// <summary>
/// One background track. originVolume is the track's own level (fades and the heartbeat change
/// it); the source plays it scaled by the music volume of the settings.
/// </summary>
public class AudioBackgroundMusic : MonoBehaviour
{
	public AudioSource source;
	public float originVolume = 1f;

	public bool isPlaying
	{
		get { return source.isPlaying; }
	}

	public void Play(float volume)
	{
		originVolume = volume;
		source.loop = true;
		if (!source.isPlaying)
		{
			source.Play();
		}
		Update();
	}

	public void Stop()
	{
		source.Stop();
	}

	void Update()
	{
		source.volume = originVolume * GameData.GetMusic();
	}
}
