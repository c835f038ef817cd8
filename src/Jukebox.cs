using UnityEngine;

/// <summary>
/// The menu music. One instance survives scene loads, as LoadingScreen and RatingScreen do; its
/// AudioSource plays the music.
/// </summary>
public class Jukebox : MonoBehaviour
{
	public static Jukebox Instance;

	public AudioSource MenuBackgroundMusic;

	public virtual void Awake()
	{
		if (Instance)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		MenuBackgroundMusic = (AudioSource)GetComponent(typeof(AudioSource));
		DontDestroyOnLoad(this);
	}

	/// <summary>
	/// Starts the music unless it is already playing.
	/// </summary>
	public static void PlayMenuBackgroundMusic()
	{
		if (Instance && !Instance.MenuBackgroundMusic.isPlaying)
		{
			Instance.MenuBackgroundMusic.Play();
		}
	}

	public static void PauseMenuBackgroundMusic()
	{
		if (Instance)
		{
			Instance.MenuBackgroundMusic.Pause();
		}
	}
}
