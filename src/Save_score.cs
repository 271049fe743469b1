/*
 * Keeps star counts for 24 levels and a texture choice, mirroring each in a PlayerPrefs key. The
 * object survives scene loads, so the fields stay readable across levels. save_progress stores
 * current_stars under the key chosen by lvl_num, then writes the texture choice through
 * save_on_android and clears current_stars. load_game reads every key back into the fields, and
 * assign_vars writes zero to each one. All three methods must use the same "lN_s" key strings, or
 * saved stars will not load back.
 */
using UnityEngine;
using System.Collections;

public class Save_score : MonoBehaviour {
	public int texture_model;
	public int current_stars;
	/// <summary>
	/// Selects which level save_progress writes to. Values outside 1 to 24 match no branch, so only
	/// the texture is saved and current_stars is still cleared.
	/// </summary>
	public int lvl_num = 1;
	
	public bool saves_exsist;
	
	/// <summary>
	/// Each field holds the last count saved for its level and mirrors the PlayerPrefs key "lN_s"
	/// with the same number.
	/// </summary>
	public int lvl1_stars;
	public int lvl2_stars;
	public int lvl3_stars;
	public int lvl4_stars;
	public int lvl5_stars;
	public int lvl6_stars;
	public int lvl7_stars;
	public int lvl8_stars;
	public int lvl9_stars;
	public int lvl10_stars;
	public int lvl11_stars;
	public int lvl12_stars;
	public int lvl13_stars;
	public int lvl14_stars;
	public int lvl15_stars;
	public int lvl16_stars;
	public int lvl17_stars;
	public int lvl18_stars;
	public int lvl19_stars;
	public int lvl20_stars;
	public int lvl21_stars;
	public int lvl22_stars;
	public int lvl23_stars;
	public int lvl24_stars;

	public bool fin;
	
	void Awake(){
		// Keeps this component and its fields alive when a new scene loads, so stars set in one
		// level are still there on the next screen.
		DontDestroyOnLoad (transform.gameObject);
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void save_progress(){
		// Example: with lvl_num 3 and current_stars 2, only the third branch runs, setting
		// lvl3_stars to 2 and key "l3_s" to 2. The old value is replaced whether or not it was
		// higher.
		if (lvl_num == 1) {
			lvl1_stars = current_stars;
			PlayerPrefs.SetInt ("l1_s", current_stars);
		}
		
		if (lvl_num == 2) {
			lvl2_stars = current_stars;
			PlayerPrefs.SetInt ("l2_s", current_stars);
		}
		
		if (lvl_num == 3) {
						lvl3_stars = current_stars;
						PlayerPrefs.SetInt ("l3_s", current_stars);
				}

		if (lvl_num == 4) {
			lvl4_stars = current_stars;
			PlayerPrefs.SetInt ("l4_s", current_stars);
		}

		if (lvl_num == 5) {
			lvl5_stars = current_stars;
			PlayerPrefs.SetInt ("l5_s", current_stars);
		}

		if (lvl_num == 6) {
			lvl6_stars = current_stars;
			PlayerPrefs.SetInt ("l6_s", current_stars);
		}

		if (lvl_num == 7) {
			lvl7_stars = current_stars;
			PlayerPrefs.SetInt ("l7_s", current_stars);
		}

		if (lvl_num == 8) {
			lvl8_stars = current_stars;
			PlayerPrefs.SetInt ("l8_s", current_stars);
		}

		if (lvl_num == 9) {
			lvl9_stars = current_stars;
			PlayerPrefs.SetInt ("l9_s", current_stars);
		}

		if (lvl_num == 10) {
			lvl10_stars = current_stars;
			PlayerPrefs.SetInt ("l10_s", current_stars);
		}

		if (lvl_num == 11) {
			lvl11_stars = current_stars;
			PlayerPrefs.SetInt ("l11_s", current_stars);
		}

		if (lvl_num == 12) {
			lvl12_stars = current_stars;
			PlayerPrefs.SetInt ("l12_s", current_stars);
		}

		if (lvl_num == 13) {
			lvl13_stars = current_stars;
			PlayerPrefs.SetInt ("l13_s", current_stars);
		}

		if (lvl_num == 14) {
			lvl14_stars = current_stars;
			PlayerPrefs.SetInt ("l14_s", current_stars);
		}

		if (lvl_num == 15) {
			lvl15_stars = current_stars;
			PlayerPrefs.SetInt ("l15_s", current_stars);
		}

		if (lvl_num == 16) {
			lvl16_stars = current_stars;
			PlayerPrefs.SetInt ("l16_s", current_stars);
		}

		if (lvl_num == 17) {
			lvl17_stars = current_stars;
			PlayerPrefs.SetInt ("l17_s", current_stars);
		}

		if (lvl_num == 18) {
			lvl18_stars = current_stars;
			PlayerPrefs.SetInt ("l18_s", current_stars);
		}

		if (lvl_num == 19) {
			lvl19_stars = current_stars;
			PlayerPrefs.SetInt ("l19_s", current_stars);
		}

		if (lvl_num == 20) {
			lvl20_stars = current_stars;
			PlayerPrefs.SetInt ("l20_s", current_stars);
		}

		if (lvl_num == 21) {
			lvl21_stars = current_stars;
			PlayerPrefs.SetInt ("l21_s", current_stars);
		}

		if (lvl_num == 22) {
			lvl22_stars = current_stars;
			PlayerPrefs.SetInt ("l22_s", current_stars);
		}

		if (lvl_num == 23) {
			lvl23_stars = current_stars;
			PlayerPrefs.SetInt ("l23_s", current_stars);
		}

		if (lvl_num == 24) {
			lvl24_stars = current_stars;
			PlayerPrefs.SetInt ("l24_s", current_stars);
		}

		// Writes the texture key in the same call, so every save of stars also stores the current
		// texture_model.
		save_on_android ();

		// Cleared after saving, so the next level starts counting from zero.
		current_stars = 0;
	}
	
	public void load_lvl(){
	}

	private IEnumerator WAIT(){
		yield return new WaitForSeconds (1);
	}

	public void Save(){
		
	}

	public void load_game(){
		// PlayerPrefs.GetInt returns 0 for a key that was never set, so on a fresh install every
		// field loads as 0.
		this.texture_model = PlayerPrefs.GetInt ("txt");
		
		// These reads use the same key strings that save_progress and assign_vars write, so the
		// names must stay in step across the three methods.
		this.lvl1_stars = PlayerPrefs.GetInt ("l1_s");

		this.lvl2_stars = PlayerPrefs.GetInt ("l2_s");

		this.lvl3_stars = PlayerPrefs.GetInt ("l3_s");

		this.lvl4_stars = PlayerPrefs.GetInt ("l4_s");

		this.lvl5_stars = PlayerPrefs.GetInt ("l5_s");

		this.lvl6_stars = PlayerPrefs.GetInt ("l6_s");

		this.lvl7_stars = PlayerPrefs.GetInt ("l7_s");

		this.lvl8_stars = PlayerPrefs.GetInt ("l8_s");

		this.lvl9_stars = PlayerPrefs.GetInt ("l9_s");

		this.lvl10_stars = PlayerPrefs.GetInt ("l10_s");

		this.lvl11_stars = PlayerPrefs.GetInt ("l11_s");

		this.lvl12_stars = PlayerPrefs.GetInt ("l12_s");

		this.lvl13_stars = PlayerPrefs.GetInt ("l13_s");

		this.lvl14_stars = PlayerPrefs.GetInt ("l14_s");

		this.lvl15_stars = PlayerPrefs.GetInt ("l15_s");

		this.lvl16_stars = PlayerPrefs.GetInt ("l16_s");

		this.lvl17_stars = PlayerPrefs.GetInt ("l17_s");

		this.lvl18_stars = PlayerPrefs.GetInt ("l18_s");

		this.lvl19_stars = PlayerPrefs.GetInt ("l19_s");

		this.lvl20_stars = PlayerPrefs.GetInt ("l20_s");

		this.lvl21_stars = PlayerPrefs.GetInt ("l21_s");

		this.lvl22_stars = PlayerPrefs.GetInt ("l22_s");

		this.lvl23_stars = PlayerPrefs.GetInt ("l23_s");

		this.lvl24_stars = PlayerPrefs.GetInt ("l24_s");
	}
	
	public void load_highscores(){
		
	}

	public void assign_vars(){
		// Sets the "saves" key to 2 and then writes zeros for the texture and all 24 levels. Stars
		// already stored in PlayerPrefs are overwritten, but the fields in this object keep their
		// values until load_game runs.
		PlayerPrefs.SetInt ("saves", 2);
		
		PlayerPrefs.SetInt ("txt", 0);

		PlayerPrefs.SetInt ("l1_s", 0);
		
		PlayerPrefs.SetInt ("l2_s", 0);
		
		PlayerPrefs.SetInt ("l3_s", 0);
		
		PlayerPrefs.SetInt ("l4_s", 0);
		
		PlayerPrefs.SetInt ("l5_s", 0);
		
		PlayerPrefs.SetInt ("l6_s", 0);
		
		PlayerPrefs.SetInt ("l7_s", 0);
		
		PlayerPrefs.SetInt ("l8_s", 0);
		
		PlayerPrefs.SetInt ("l9_s", 0);
		
		PlayerPrefs.SetInt ("l10_s", 0);
		
		PlayerPrefs.SetInt ("l11_s", 0);
		
		PlayerPrefs.SetInt ("l12_s", 0);
		
		PlayerPrefs.SetInt ("l13_s", 0);
		
		PlayerPrefs.SetInt ("l14_s", 0);
		
		PlayerPrefs.SetInt ("l15_s", 0);
		
		PlayerPrefs.SetInt ("l16_s", 0);
		
		PlayerPrefs.SetInt ("l17_s", 0);
		
		PlayerPrefs.SetInt ("l18_s", 0);
		
		PlayerPrefs.SetInt ("l19_s", 0);
		
		PlayerPrefs.SetInt ("l20_s", 0);
		
		PlayerPrefs.SetInt ("l21_s", 0);
		
		PlayerPrefs.SetInt ("l22_s", 0);
		
		PlayerPrefs.SetInt ("l23_s", 0);
		
		PlayerPrefs.SetInt ("l24_s", 0);
	}

	public void save_on_android(){
		// Stores only the texture choice; star counts are written directly in save_progress.
		PlayerPrefs.SetInt ("txt", this.texture_model);
	}
}
