/*
 * Checks that Preferences keeps the three highest scores in descending order, that loading with
 * any stored key missing resets every setting to its default and writes it back, and that saved
 * settings are what a new component reads.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in holds one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs in its own temporary working folder, where PlayerPrefs keeps its file.
/// </summary>
public abstract class InFolder
{
	protected InFolder()
	{
		// xUnit creates a new instance for each test, so every test starts in an empty folder.
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
	}
}

public class PreferencesTests : InFolder
{
	static Preferences Load()
	{
		// Adding the component loads stored values; the tests check them right after.
		return new GameObject("Preferences").AddComponent<Preferences>();
	}

	[Fact]
	public void InsertScoreKeepsThreeBestFirst()
	{
		Preferences preferences = Load();
		preferences.score = new int[] { 50, 30, 10 };
		preferences.InsertScore(40);
		Assert.Equal(new int[] { 50, 40, 30 }, preferences.score);
		// A tie lands below the existing 40, pushing 30 out.
		preferences.InsertScore(40);
		Assert.Equal(new int[] { 50, 40, 40 }, preferences.score);
		preferences.InsertScore(20);
		Assert.Equal(new int[] { 50, 40, 40 }, preferences.score);
		preferences.InsertScore(60);
		Assert.Equal(new int[] { 60, 50, 40 }, preferences.score);
	}

	[Fact]
	public void LoadConfigsWritesDefaultsWhenAKeyIsMissing()
	{
		// Only score_2 is missing, yet the stored zeros and 70 and 20 are all replaced.
		File.WriteAllLines("PlayerPrefs.txt", new string[] { "fxenabled=0", "musicenabled=0", "score_0=70", "score_1=20" });
		Preferences preferences = Load();
		Assert.True(preferences.fxEnabled);
		Assert.True(preferences.musicEnabled);
		Assert.Equal(new int[] { 0, 0, 0 }, preferences.score);
		Assert.Equal(1, PlayerPrefs.GetInt("musicenabled"));
		Assert.Equal(0, PlayerPrefs.GetInt("score_0"));
		Assert.True(PlayerPrefs.HasKey("score_2"));
	}

	[Fact]
	public void SavedConfigsAreWhatANewPreferencesLoads()
	{
		Preferences saved = Load();
		saved.fxEnabled = false;
		saved.score = new int[] { 300, 125, 25 };
		saved.SaveConfigs();
		// This second component reads what SaveConfigs wrote.
		Preferences loaded = Load();
		Assert.False(loaded.fxEnabled);
		Assert.True(loaded.musicEnabled);
		Assert.Equal(new int[] { 300, 125, 25 }, loaded.score);
	}
}
