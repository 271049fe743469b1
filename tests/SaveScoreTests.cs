/*
 * Tests a save component that keeps star counts for levels 1 to 24 in PlayerPrefs keys and in
 * matching fields, plus a texture choice under "txt". Each test starts from a fresh prefs file,
 * calls save_progress, load_game or assign_vars, then checks keys and fields.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveScoreTests {
	private readonly Save_score saves;

	public SaveScoreTests() {
		// xUnit creates a new instance for each test, so each test gets its own empty temp file.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
		Engine.Reset();
		saves = new GameObject("Save_score").AddComponent<Save_score>();
	}

	private int Stars(int level) {
		// Level 5 reads lvl5_stars, found by name through reflection.
		return (int)typeof(Save_score).GetField("lvl" + level + "_stars").GetValue(saves);
	}

	[Fact]
	public void SaveProgressStoresEachLevelsStarsUnderItsKeyOverwritingAndClearsTheCount() {
		for (int level = 1; level <= 24; level++) {
			saves.lvl_num = level;
			saves.current_stars = 3;
			saves.save_progress();
			// Level 4 saves 3 and then 1, showing the second write replaces the first.
			saves.current_stars = level % 3;
			saves.save_progress();
			Assert.Equal(level % 3, PlayerPrefs.GetInt("l" + level + "_s"));
			Assert.Equal(level % 3, Stars(level));
			Assert.Equal(0, saves.current_stars);
		}
	}

	[Fact]
	public void SaveProgressOutsideOneTo24StoresNoStarsButWritesTheTexture() {
		saves.texture_model = 2;
		foreach (int level in new[] { 0, 25 }) {
			saves.lvl_num = level;
			saves.current_stars = 3;
			saves.save_progress();
			Assert.Equal(0, saves.current_stars);
		}
		for (int level = 1; level <= 24; level++)
			Assert.Equal(0, PlayerPrefs.GetInt("l" + level + "_s") + Stars(level));
		Assert.Equal(0, PlayerPrefs.GetInt("l25_s"));
		Assert.Equal(2, PlayerPrefs.GetInt("txt"));
	}

	[Fact]
	public void LoadGameReadsBackWhatWasStoredAndZeroWhereNothingWas() {
		// Only odd levels get a key, with values 1 to 3, so no stored value looks like a missing
		// key's zero.
		for (int level = 1; level <= 24; level += 2)
			PlayerPrefs.SetInt("l" + level + "_s", level % 3 + 1);
		PlayerPrefs.SetInt("txt", 1);
		saves.load_game();
		for (int level = 1; level <= 24; level++)
			Assert.Equal(level % 2 == 1 ? level % 3 + 1 : 0, Stars(level));
		Assert.Equal(1, saves.texture_model);
	}

	[Fact]
	public void AssignVarsWritesZerosToThePrefsAndLeavesTheFields() {
		saves.texture_model = 2;
		for (int level = 1; level <= 24; level++) {
			saves.lvl_num = level;
			saves.current_stars = 3;
			saves.save_progress();
		}
		saves.assign_vars();
		for (int level = 1; level <= 24; level++) {
			Assert.Equal(0, PlayerPrefs.GetInt("l" + level + "_s"));
			Assert.Equal(3, Stars(level));
		}
		Assert.Equal(0, PlayerPrefs.GetInt("txt"));
		Assert.Equal(2, saves.texture_model);
	}
}
