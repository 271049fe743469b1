/*
 * Drives the end-of-level overlay: Start blanks four overlay sprites and clears the shared finish
 * flag and star count, and touching the object named "finish trigger" fills those sprites in and
 * saves progress. Update watches the "ads" preference; when it reads 2, it resets it to 1, shows
 * one of two ad sprites and sets failed. Each left click casts a ray from the UICamera and acts on
 * the hit object's name: restart, next and ad buttons work once fin is set, and the ad button also
 * works after failing. The rand value picked when an ad sprite is shown decides which link the ad
 * button opens, which keeps sprite and link paired.
 */
using UnityEngine;

public class trigger_finish : MonoBehaviour {
	public Save_score saves;
	public UISprite yourSprite;
	
	private GameObject UI_target;
	public int rand;
	private bool triggered;
	
	public bool failed;
	
	// Use this for initialization
	void Start () {
		failed=false;
		
		// Starting ads at 1 means the failed branch in Update runs only after something sets it to
		// 2.
		PlayerPrefs.SetInt("ads",1);
		
		Debug.Log(saves.lvl_num);
		saves.fin = false;
		saves.current_stars=0;
		
		UI_target = GameObject.Find("next_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		UI_target = GameObject.Find("restart_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		UI_target = GameObject.Find("level_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		UI_target = GameObject.Find("ads_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
	}
	
	// Update is called once per frame
	void Update () {
		
		if(PlayerPrefs.GetInt("ads")==2)
		{
			PlayerPrefs.SetInt("ads",1);
			// With int bounds Random.Range excludes the upper bound, so rand is 1 or 2; resetting
			// ads to 1 first makes this branch run once per request rather than every frame.
			rand = Random.Range(1,3);
			if(rand ==1)
			{
				UI_target = GameObject.Find("ads_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "180x135";
			}
			else
			{
				UI_target = GameObject.Find("ads_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "180x1352";
			}
			failed=true;
		}
		
		Camera cam = GameObject.Find("UICamera").camera;
		RaycastHit hit;
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
			if(Physics.Raycast (ray, out hit))
			{
				if(saves.fin)
				{
					if(hit.transform.name=="restart_btn")
						 Application.LoadLevel(Application.loadedLevel);
					if(hit.transform.name=="next_btn")
					{	
						saves.lvl_num = saves.lvl_num+1;
						// Advances the saved level number, then loads that level's scene: level N is
						// scene N + 1, as Main_cam.init_loading loads it.
						Application.LoadLevel(saves.lvl_num+1);
					}
					if(hit.transform.name=="ads_btn")
					{
						if(rand==1)
						 Application.OpenURL("http://www.game-portal.example/games/taxi-parking-3d?utm_source=flash_game&utm_medium=endgame_link&utm_campaign=Taxi_Parking_3D&utm_content=MotoTrix_Sports_3D&utm_term=game.game-portal.example");
						else
						 Application.OpenURL("http://www.game-portal.example/games/school-bus-parking-3d?utm_source=flash_game&utm_medium=endgame_link&utm_campaign=School_Bus_Parking_3D&utm_content=MotoTrix_Sports_3D&utm_term=game.game-portal.example");
					}
					
				}
				// After a failure only the ad button responds; restart and next stay inactive
				// unless fin is also set.
				if(failed)
				{
					
					
					if(hit.transform.name=="ads_btn")
					{
						if(rand==1)
						 Application.OpenURL("http://www.game-portal.example/games/taxi-parking-3d?utm_source=flash_game&utm_medium=endgame_link&utm_campaign=Taxi_Parking_3D&utm_content=MotoTrix_Sports_3D&utm_term=game.game-portal.example");
						else
						 Application.OpenURL("http://www.game-portal.example/games/school-bus-parking-3d?utm_source=flash_game&utm_medium=endgame_link&utm_campaign=School_Bus_Parking_3D&utm_content=MotoTrix_Sports_3D&utm_term=game.game-portal.example");
					}
					
				}
			
			}
        }
	}
	void OnTriggerEnter(Collider other)
	{
		// The triggered flag keeps a second contact from saving progress again.
		if(other.name=="finish trigger" && !triggered)
		{
					triggered =true;
					saves.fin = true;
					UI_target = GameObject.Find("next_s");
					yourSprite = UI_target.GetComponent<UISprite>();
					yourSprite.spriteName = "next_btn";
					
					UI_target = GameObject.Find("restart_s");
					yourSprite = UI_target.GetComponent<UISprite>();
					yourSprite.spriteName = "restart_btn";
					
					UI_target = GameObject.Find("level_s");
					yourSprite = UI_target.GetComponent<UISprite>();
					yourSprite.spriteName = "level_complete";
					
					// Again 1 or 2, stored in the field so a later click on the ad button opens
					// the link that matches the sprite chosen here.
					rand = Random.Range(1,3);
					if(rand ==1)
					{
						UI_target = GameObject.Find("ads_s");
						yourSprite = UI_target.GetComponent<UISprite>();
						yourSprite.spriteName = "180x135";
					}
					else
					{
						UI_target = GameObject.Find("ads_s");
						yourSprite = UI_target.GetComponent<UISprite>();
						yourSprite.spriteName = "180x1352";
					}
					saves.save_progress();
		}
	}
}
