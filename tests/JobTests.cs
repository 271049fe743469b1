/*
 * Plays the example game through Game.Do as a player would, then checks the objects, sprites,
 * prefs and printed text that result. The constructor gives each test a new StringWriter and its
 * own empty temporary prefs file before Game.Start, so scene 0 is loaded before any command runs.
 * The helpers find objects by name in whatever scene is loaded at that moment, so they throw on a
 * name the scene lacks. Tests that restart call Game.Start again on the same writer, so the text
 * of both runs piles up in it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>One test a job of ../shared/JOBS.md, each playing the example from a fresh start on fresh prefs.</summary>
public class JobTests {
	/// <summary>
	/// Game.Start points both Game's output and Engine.Out here, so command errors, scene loads and
	/// opened addresses all land in it.
	/// </summary>
	private readonly StringWriter output = new StringWriter();

	public JobTests() {
		// GetTempFileName creates an empty file, which reads as no saved values; Start's
		// Engine.Reset forgets the old path, so PlayerPrefs opens this file on its next use.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
		Game.Start(output);
	}

	/// <summary>
	/// Do's result is ignored, so a quit in the list does not stop the commands after it.
	/// </summary>
	private static void Do(params string[] commands) {
		foreach (string command in commands)
			Game.Do(command);
	}

	private static string Sprite(string name) {
		return GameObject.Find(name).GetComponent<UISprite>().spriteName;
	}

	private static Vector3 At(string name) {
		return GameObject.Find(name).transform.position;
	}

	private static Save_score Saves() {
		return GameObject.Find("Save_score").GetComponent<Save_score>();
	}

	/// <summary>
	/// Splitting on the text yields one more piece than there are matches: "a\nb\n" split on "\n"
	/// gives three pieces, so 2.
	/// </summary>
	private int Printed(string text) {
		return output.ToString().Split(text).Length - 1;
	}

	/// <summary>
	/// Six seconds get past the loading screen, and the one second at the end runs frames so the
	/// new level's scripts get their Start.
	/// </summary>
	private static void ToLevel(int world, int button) {
		Do("wait 6", "click Play_btn", "click map_" + world, "click btn_lvl" + button, "wait 1");
	}

	[Fact]
	public void LoadingScreenOpensTheMenuAfterAbout5Point3SecondsWhileTheSpinnerTurns() {
		// wait 3 runs round(3 / (1/60)) = 180 frames.
		Do("wait 3");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(90, GameObject.Find("spinner").transform.rotation.eulerAngles.z, 0.1);
		Do("wait 2.2");
		Assert.Equal(0, Application.loadedLevel);
		// 312 frames (5.2 s) still show scene 0 and 324 (5.4 s) show scene 1, which brackets the
		// switch.
		Do("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuButtonsGlideTheCameraAndSwitchTheScreensSprites() {
		// Five seconds of frames give the camera's glide time to end within 0.1 of the anchor.
		Do("wait 6", "click Play_btn", "wait 5");
		Assert.InRange(Vector3.Distance(At("Camera"), At("PlayPos")), 0, 0.1);
		Assert.Equal(new[] { "NONE", "btn_map1", "btn_menu" }, new[] { Sprite("p_btn"), Sprite("map_1_s"), Sprite("m_btn") });
		Do("click map_1");
		Assert.Equal("btn_back", Sprite("m_btn"));
		Do("click Menu_btn");
		Assert.Equal("btn_map1", Sprite("map_1_s"));
		Do("click Menu_btn", "wait 5");
		Assert.InRange(Vector3.Distance(At("Camera"), At("MainPos")), 0, 0.1);
		Assert.Equal(new[] { "btn_play", "btn_options", "NONE" }, new[] { Sprite("p_btn"), Sprite("m_btn"), Sprite("map_1_s") });
		Do("click Menu_btn", "wait 5");
		Assert.InRange(Vector3.Distance(At("Camera"), At("OptionsPos")), 0, 0.1);
		Assert.Equal(new[] { "sound_s", "btn_menu" }, new[] { Sprite("m_s"), Sprite("m_btn") });
		Do("click Menu_btn", "click Custom_btn", "wait 5");
		Assert.InRange(Vector3.Distance(At("Camera"), At("CustomPos")), 0, 0.1);
		Assert.Equal(new[] { "btn_change", "NONE" }, new[] { Sprite("ch_btn"), Sprite("m_s") });
	}

	[Fact]
	public void AWorldShowsItsLevelsStarsAndALevelButtonLoadsThatLevel() {
		// SetInt writes the file at once, and the restart rereads it, so the menu sees these as
		// earlier progress: l2 is world 1 button 2, l14 is world 3 button 2.
		PlayerPrefs.SetInt("l2_s", 2);
		PlayerPrefs.SetInt("l14_s", 3);
		Game.Start(output);
		Do("wait 6", "click Play_btn", "click map_1");
		Assert.Equal(new[] { "stars0", "stars2", "lvl_btn" }, new[] { Sprite("lvl1_stars"), Sprite("lvl2_stars"), Sprite("b_l6") });
		Do("click Menu_btn", "click map_3");
		Assert.Equal(new[] { "stars0", "stars3" }, new[] { Sprite("lvl1_stars"), Sprite("lvl2_stars") });
		Do("click btn_lvl2");
		// Level 14 is (3 - 1) * 6 + 2, and scene 15 holds it because scenes 2 to 25 are levels 1
		// to 24.
		Assert.Equal(14, Saves().lvl_num);
		Assert.Equal(15, Application.loadedLevel);
	}

	[Fact]
	public void ChangeButtonPutsTheNextRiderMaterialOnTheRiderAndWraps() {
		// The Change_btn click before Custom_btn leaves the rider alone; only the later one
		// counts, turning red to green.
		Do("wait 6", "click Change_btn", "click Custom_btn", "click Change_btn");
		Assert.Equal("rider_green", GameObject.Find("Rider").renderer.material.name);
		// Two more clicks go blue and then wrap back to red, index 0 of the three.
		Do("click Change_btn", "click Change_btn");
		Assert.Equal("rider_red", GameObject.Find("Rider").renderer.material.name);
		Assert.Equal(0, Saves().texture_model);
	}

	[Fact]
	public void PartButtonsStepThePartAndThePalettePaintsIt() {
		// U 0.1 and 0.9 fall near the ends of the four-pixel palette, whose first pixel is red and
		// last yellow.
		Do("wait 6", "click Custom_btn", "click Next_btn", "click co_btn 0.1 0.5");
		Assert.Equal("p2", Sprite("Parts"));
		Assert.Equal(new Color(1, 0, 0), GameObject.Find("bike_part2").renderer.material.color);
		Do("click co_btn 0.9 0.5");
		Assert.Equal(new Color(1, 1, 0), GameObject.Find("bike_part2").renderer.material.color);
		// From part 2, two steps back wrap past part 1 to part 6; part 1 was never painted, so it
		// stays white.
		Do("click Prev_btn", "click Prev_btn");
		Assert.Equal("p6", Sprite("Parts"));
		Assert.Equal(new Color(1, 1, 1), GameObject.Find("bike_part1").renderer.material.color);
	}

	[Fact]
	public void OptionsCycleTheQualityAndFlipTheSound() {
		// Clicked on the main screen, Quality_btn leaves the level at 5; on the options screen it
		// steps 5, 3, 0 and back to 5.
		Do("wait 6", "click Quality_btn");
		Assert.Equal(5, QualitySettings.GetQualityLevel());
		Do("click Menu_btn", "click Quality_btn");
		Assert.Equal(new object[] { 3, "q_good" }, new object[] { QualitySettings.GetQualityLevel(), Sprite("qu_btn") });
		Do("click Quality_btn");
		Assert.Equal(new object[] { 0, "q_fast" }, new object[] { QualitySettings.GetQualityLevel(), Sprite("qu_btn") });
		Do("click Quality_btn", "click Sounds_btn");
		Assert.Equal(new object[] { 5, "q_fantastic", "m_off", 0f }, new object[] { QualitySettings.GetQualityLevel(), Sprite("qu_btn"), Sprite("so_btn"), AudioListener.volume });
		Do("click Sounds_btn");
		Assert.Equal(new object[] { "m_on", 1f }, new object[] { Sprite("so_btn"), AudioListener.volume });
	}

	[Fact]
	public void SponsorLogoAndMoreButtonOpenTheirAddresses() {
		// On the main screen more_btn opens nothing; after Play_btn it does.
		Do("wait 6", "click more_btn");
		Assert.DoesNotContain("Opened", output.ToString());
		Do("click logo_sponsor");
		Assert.Matches(@"Opened http://www\.sponsor\.example/games/tags/3d\?utm_source=flash_game&utm_medium=ingame_link&utm_campaign=\w+&utm_content=logo\n", output.ToString());
		Do("click Play_btn", "click more_btn");
		Assert.Contains("utm_content=moregames\n", output.ToString());
	}

	[Fact]
	public void FinishedLevelsStarsAndTheTextureSurviveARestart() {
		Do("wait 6", "click Custom_btn", "click Change_btn", "click Menu_btn");
		ToLevel(1, 3);
		Save_score menuSaves = Saves();
		// The level's Scenes.Saves found the Save_score kept since the menu, so the level shares
		// the menu's object.
		Assert.Same(menuSaves, GameObject.Find("bike").GetComponent<trigger_finish>().saves);
		Do("drive star1", "drive star3", "drive finish trigger", "quit");
		// A restart keeps the environment variable, so the same prefs file carries the stars and
		// texture over.
		Game.Start(output);
		Do("wait 6", "click Play_btn", "click map_1");
		Assert.Equal("stars2", Sprite("lvl3_stars"));
		Assert.Equal("rider_green", GameObject.Find("Rider").renderer.material.name);
	}

	[Fact]
	public void AStarCountsOnceHidesAndSpawnsItsParticles() {
		ToLevel(1, 1);
		// The second drive leaves the bike where it already is, so Touch sees no new overlap and
		// sends no second OnTriggerEnter.
		Do("drive star1", "drive star1");
		Assert.Equal(1, Saves().current_stars);
		Assert.False(GameObject.Find("star1").renderer.enabled);
		Assert.Single(Engine.Objects, o => o.name == "Star_particles(Clone)");
		Assert.Equal(At("star1"), At("Star_particles(Clone)"));
	}

	[Fact]
	public void FinishShowsTheButtonsWhichThenRestartGoToTheNextLevelAndOpenTheAd() {
		ToLevel(1, 3);
		// Level 3 is scene 4; before the finish none of these buttons loads a scene or opens an
		// address.
		Do("click next_btn", "click restart_btn", "click ads_btn");
		Assert.Equal(new[] { 4, 3 }, new[] { Application.loadedLevel, Saves().lvl_num });
		Assert.DoesNotContain("Opened", output.ToString());
		Do("drive star2", "drive finish trigger");
		Assert.Equal(new[] { "next_btn", "restart_btn", "level_complete" }, new[] { Sprite("next_s"), Sprite("restart_s"), Sprite("level_s") });
		int rand = GameObject.Find("bike").GetComponent<trigger_finish>().rand;
		Assert.Equal(rand == 1 ? "180x135" : "180x1352", Sprite("ads_s"));
		Assert.Equal(1, PlayerPrefs.GetInt("l3_s"));
		Do("click ads_btn");
		Assert.Contains(rand == 1 ? "taxi-parking-3d" : "school-bus-parking-3d", output.ToString());
		Do("click restart_btn", "wait 1");
		// Once from ToLevel and once from the restart.
		Assert.Equal(2, Printed("Loaded scene 4"));
		Assert.Equal("NONE", Sprite("next_s"));
		Do("drive finish trigger", "click next_btn");
		Assert.Equal(new[] { 5, 4 }, new[] { Application.loadedLevel, Saves().lvl_num });
	}

	[Fact]
	public void AFailedRunShowsTheAdOnceAndThenOnlyTheAdButtonAnswers() {
		ToLevel(1, 1);
		// Drive sets the ads pref to 2 before its frame; the check below expects 1 after it.
		Do("crash");
		int rand = GameObject.Find("bike").GetComponent<trigger_finish>().rand;
		Assert.Equal(rand == 1 ? "180x135" : "180x1352", Sprite("ads_s"));
		Assert.Equal(1, PlayerPrefs.GetInt("ads"));
		Do("click restart_btn", "click next_btn");
		Assert.Equal(new[] { 2, 1 }, new[] { Application.loadedLevel, Saves().lvl_num });
		// Only the load from ToLevel is printed, so restart and next did nothing after the crash.
		Assert.Equal(1, Printed("Loaded scene 2"));
		Do("click ads_btn");
		Assert.Contains(rand == 1 ? "taxi-parking-3d" : "school-bus-parking-3d", output.ToString());
	}

	[Fact]
	public void TheLevelsRiderWearsTheSavedTexture() {
		Do("wait 6", "click Custom_btn", "click Change_btn", "click Change_btn", "click Menu_btn");
		ToLevel(1, 1);
		Assert.Equal("rider_blue", GameObject.Find("Rider").renderer.material.name);
	}

	[Fact]
	public void TheLevelCameraFollowsTheBikesXAndYAndKeepsItsZ() {
		ToLevel(1, 1);
		Do("drive star2");
		// star2 stands at (10, 2, 0); the camera takes x and y and keeps its z of -10.
		Assert.Equal(new Vector3(10, 2, -10), At("Main Camera"));
	}

	[Fact]
	public void TheTwoLabelsAreDrawnEveryFrame() {
		ToLevel(1, 1);
		Do("show");
		Assert.Equal(new[] { "Bear revenge!!", "Basic follow script, with randomized animator.speed to unsync followers" }, Engine.Labels);
		Assert.Contains("label Bear revenge!!\n", output.ToString());
	}

	[Fact]
	public void AnUnknownCommandOrNameIsSaidSoAndChangesNothing() {
		// Each of these five prints one line: an unknown word, a missing name, a U that isn't a
		// number, no star in the menu and no bike to crash.
		Do("wait 6", "jump", "click nothing", "click Play_btn x 0.5", "drive star1", "crash");
		Assert.Equal(5, Printed("\n") - Printed("Loaded scene"));
		Assert.Equal(new object[] { 1, 1, "btn_play" }, new object[] { Application.loadedLevel, GameObject.Find("Camera").GetComponent<Main_cam>().cam_pos, Sprite("p_btn") });
		// crash found no bike, so Drive returned before setting the ads pref.
		Assert.Equal(0, PlayerPrefs.GetInt("ads"));
	}
}
