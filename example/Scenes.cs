// Builds in code the scenes that the game's Unity project holds, as its editor would: the named objects
// that the scripts look up, their colliders and cameras, and the scripts with their inspector fields
// filled. Art is blank: a material is a name and a colour. Scene 0 is the loading screen, 1 the main
// menu, and 2 to 25 are levels 1 to 24.
using System.Linq;
using UnityEngine;

public static class Scenes {
	private static Material[] riders;
	private static Material[] parts;
	private static Material palette;

	/// <summary>The assets that the scenes share, made anew at each start of the program.</summary>
	public static void MakeAssets() {
		riders = new[] { Paint("rider_red", 1, 0, 0), Paint("rider_green", 0, 1, 0), Paint("rider_blue", 0, 0, 1) };
		parts = Enumerable.Range(1, 6).Select(n => Paint("part" + n, 1, 1, 1)).ToArray();
		Texture2D colours = new Texture2D(4, 1);
		colours.SetPixel(0, 0, new Color(1, 0, 0));
		colours.SetPixel(1, 0, new Color(0, 1, 0));
		colours.SetPixel(2, 0, new Color(0, 0, 1));
		colours.SetPixel(3, 0, new Color(1, 1, 0));
		palette = Paint("palette", 1, 1, 1);
		palette.mainTexture = colours;
	}

	public static void Build(int index) {
		if (index == 0)
			Loading();
		else if (index == 1)
			Menu();
		else
			Level();
	}

	private static void Loading() {
		Make("Loading", 0, 0, 0).AddComponent<Loading_screen>();
		Make("spinner", 0, 0, 0).AddComponent<Loop_rotate>().speed = 90;
	}

	/// <summary>
	/// The world camera glides between the four anchors and sees logo_sponsor from MainPos. Each UI
	/// camera stands far off with its buttons 10 in front, each button in a cell of its own on the
	/// screen, so that a click on one is not also a click on another camera's button.
	/// </summary>
	private static void Menu() {
		Make("MainPos", 0, 0, 0);
		Make("PlayPos", 0, 10, 0);
		Make("CustomPos", -10, 0, 0);
		Make("OptionsPos", 0, -10, 0);
		GameObject world = Make("Camera", 0, 0, -10);
		world.AddComponent<Camera>();
		Main_cam menu = world.AddComponent<Main_cam>();
		menu.saves = Saves();
		menu.Char_target = Show(Make("Rider", -10, 0, 10), riders[0]);
		menu.materials = riders;
		menu.materials2 = parts;
		for (int part = 0; part < 6; part++)
			Show(Make("bike_part" + (part + 1), -10, -2, 10), parts[part]);
		Button(Make("logo_sponsor", 5, -3, 10));

		string[][] buttons = {
			new[] { "Play_btn", "Custom_btn", "Menu_btn", "Change_btn", "Next_btn", "Prev_btn", "Quality_btn", "Sounds_btn", "co_btn" },
			new[] { "map_1", "map_2", "map_3", "map_4", "more_btn" },
			new[] { "btn_lvl1", "btn_lvl2", "btn_lvl3", "btn_lvl4", "btn_lvl5", "btn_lvl6" } };
		string[] cameras = { "UICamera", "UICamera2", "UICamera3" };
		int cell = 0;
		for (int c = 0; c < 3; c++) {
			Make(cameras[c], 1000 * (c + 1), 0, 0).AddComponent<Camera>();
			foreach (string name in buttons[c]) {
				GameObject button = Make(name, 1000 * (c + 1) - 5 + 2 * (cell % 6), 3 - 2 * (cell / 6), 10);
				cell++;
				if (name != "co_btn")
					Button(button);
				else
					Show(button, palette).AddComponent<MeshCollider>().size = new Vector3(1.6f, 1.6f, 0);
			}
		}
		Sprites("p_btn c_btn m_btn ch_btn ne_btn pr_btn Parts m_s q_s qu_btn so_btn lvl_background map_1_s map_2_s map_3_s map_4_s more_s");
		for (int n = 1; n <= 8; n++)
			Sprites("b_l" + n + " lvl" + n + "_s lvl" + n + "_stars");
	}

	private static void Level() {
		Save_score saves = Saves();
		GameObject bike = Make("bike", 0, 0, 0);
		bike.AddComponent<Collider>();
		bike.AddComponent<trigger_finish>().saves = saves;
		textureChange rider = Show(Make("Rider", 0, 1, 0), riders[0]).AddComponent<textureChange>();
		rider.saves = saves;
		rider.materials = riders;
		GameObject particles = Make("Star_particles", 0, -100, 0);
		for (int n = 1; n <= 3; n++) {
			GameObject star = Show(Make("star" + n, 5 * n, n == 2 ? 2 : 0, 0), Paint("star", 1, 1, 0));
			star.AddComponent<Collider>();
			Star_prefab script = star.AddComponent<Star_prefab>();
			script.saves = saves;
			script.particles = particles.transform;
		}
		Make("finish trigger", 25, 0, 0).AddComponent<Collider>();

		Make("UICamera", 1000, 0, 0).AddComponent<Camera>();
		Button(Make("next_btn", 998, -2, 10));
		Button(Make("restart_btn", 1000, -2, 10));
		Button(Make("ads_btn", 1002, -2, 10));
		Sprites("next_s restart_s level_s ads_s");
		GameObject follow = Make("Main Camera", 0, 0, -10);
		follow.AddComponent<Camera>();
		follow.AddComponent<CameraFollow2D>().target = bike.transform;
		follow.AddComponent<Follow_UI>();
	}

	/// <summary>The Save_score that an earlier scene kept, or a new one, which its Awake keeps.</summary>
	private static Save_score Saves() {
		GameObject kept = GameObject.Find("Save_score");
		return kept != null ? kept.GetComponent<Save_score>() : Make("Save_score", 0, 0, 0).AddComponent<Save_score>();
	}

	private static GameObject Make(string name, float x, float y, float z) {
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		return made;
	}

	private static void Button(GameObject button) {
		button.AddComponent<Collider>().size = new Vector3(1.6f, 1.6f, 0.1f);
	}

	private static GameObject Show(GameObject shown, Material material) {
		shown.AddComponent<Renderer>().material = material;
		return shown;
	}

	private static void Sprites(string names) {
		foreach (string name in names.Split(' '))
			new GameObject(name).AddComponent<UISprite>();
	}

	private static Material Paint(string name, float r, float g, float b) {
		return new Material { name = name, color = new Color(r, g, b) };
	}
}
