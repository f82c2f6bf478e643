/*
 * Keeps the sound flags and a top-three score table in PlayerPrefs as integers, with 1 for on and
 * 0 for off. Awake loads them; if any key is missing, defaults are written instead, with both
 * sounds on. Callers change the public fields and then call SaveConfigs to store them.
 */
using UnityEngine;

public class Preferences : MonoBehaviour
{
	private const string fxkey = "fxenabled";

	private const string musickey = "musicenabled";

	private const string scorekey = "score_";

	private static Preferences instance;

	public bool musicEnabled;

	public bool fxEnabled;

	public int gamecenterscore;

	public int[] score = new int[3];

	public static Preferences Instance
	{
		get
		{
			return Preferences.instance;
		}
	}

	private void Awake()
	{
		Preferences.instance = this;
		this.LoadConfigs();
	}

	public void LoadConfigs()
	{
		// A single missing key, including any score slot, sends this down the default branch.
		if (this.CheckConfigs())
		{
			this.fxEnabled = (PlayerPrefs.GetInt(Preferences.fxkey) == 1);
			this.musicEnabled = (PlayerPrefs.GetInt(Preferences.musickey) == 1);
			for (int i = 0; i < this.score.Length; i++)
			{
				this.score[i] = PlayerPrefs.GetInt(Preferences.scorekey + i);
			}
		}
		else
		{
			this.fxEnabled = true;
			PlayerPrefs.SetInt(Preferences.fxkey, 1);
			this.musicEnabled = true;
			PlayerPrefs.SetInt(Preferences.musickey, 1);
			for (int i = 0; i < this.score.Length; i++)
			{
				PlayerPrefs.SetInt(Preferences.scorekey + i, this.score[i]);
			}
		}
	}

	public bool CheckConfigs()
	{
		bool hasFx = PlayerPrefs.HasKey(Preferences.fxkey);
		bool hasMusic = PlayerPrefs.HasKey(Preferences.musickey);
		int index = 0;
		bool hasScores = true;
		while (index < this.score.Length && hasScores)
		{
			if (!PlayerPrefs.HasKey(Preferences.scorekey + index))
			{
				hasScores = false;
			}
			index++;
		}
		return hasFx && hasMusic && hasScores;
	}

	public void SaveConfigs()
	{
		if (this.fxEnabled)
		{
			PlayerPrefs.SetInt(Preferences.fxkey, 1);
		}
		else
		{
			PlayerPrefs.SetInt(Preferences.fxkey, 0);
		}
		if (this.musicEnabled)
		{
			PlayerPrefs.SetInt(Preferences.musickey, 1);
		}
		else
		{
			PlayerPrefs.SetInt(Preferences.musickey, 0);
		}
		for (int i = 0; i < this.score.Length; i++)
		{
			PlayerPrefs.SetInt(Preferences.scorekey + i, this.score[i]);
		}
	}

	/// <summary>
	/// Keeps the score array sorted from high to low. From [300, 200, 100], inserting 250 shifts
	/// 200 down, drops 100 and gives [300, 250, 200]. A tie, or a value lower than every entry, is
	/// not inserted, and nothing is saved here.
	/// </summary>
	public void InsertScore(int insertion)
	{
		int i = 0;
		bool inserted = false;
		while (!inserted && i < this.score.Length)
		{
			if (this.score[i] < insertion)
			{
				for (int j = this.score.Length - 1; j > i; j--)
				{
					this.score[j] = this.score[j - 1];
				}
				this.score[i] = insertion;
				inserted = true;
			}
			i++;
		}
	}
}
