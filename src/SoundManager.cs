/*
 * Plays one of two music sources, menu or level, and Main calls PlayMenu or PlayLevel every frame
 * from its states. The isPlaying check keeps a track from restarting on each call, and stopping
 * both sources first means only one plays. With music off, each call stops both, so the setting
 * applies on the next frame.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	private static SoundManager instance;

	public AudioSource Menu;

	public AudioSource Level;

	public static SoundManager Instance
	{
		get
		{
			return SoundManager.instance;
		}
	}

	private void Awake()
	{
		SoundManager.instance = this;
	}

	private void Start()
	{
		if (!this.Menu)
		{
			Debug.LogError("Menu_Source not setted!");
		}
		if (!this.Level)
		{
			Debug.LogError("Level_Source not setted!");
		}
		this.AllStop();
	}

	public void PlayMenu()
	{
		if (Preferences.Instance.musicEnabled)
		{
			if (!this.Menu.isPlaying)
			{
				this.AllStop();
				this.Menu.Play();
			}
		}
		else
		{
			this.AllStop();
		}
	}

	public void PlayLevel()
	{
		if (Preferences.Instance.musicEnabled)
		{
			if (!this.Level.isPlaying)
			{
				this.AllStop();
				this.Level.Play();
			}
		}
		else
		{
			this.AllStop();
		}
	}

	public void AllStop()
	{
		this.Menu.Stop();
		this.Level.Stop();
	}
}
