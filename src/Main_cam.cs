/*
 * Runs the main-menu scene. Update glides the camera toward one of four marker objects, turns
 * mouse clicks from four cameras into screen changes, and redraws every menu sprite for the
 * current screen. The shared fields cam_pos (1 main, 2 play, 3 customise, 4 options), maps_view,
 * levels_view, world, part_index, qual and sounds hold all menu state. Button handlers only change
 * these fields, and update_btns turns them into sprite names each frame. Picking a level writes
 * saves.lvl_num and loads a scene, while the customise screen writes rider and bike-part colours
 * into shared materials.
 */
using UnityEngine;

public class Main_cam : MonoBehaviour
{
	/// <summary>
	/// Holds the saved data: texture_model and the per-level star counts are read here, and lvl_num
	/// and texture_model are written.
	/// </summary>
	public Save_score saves;
	/// <summary>
	/// Reused to point at whichever UISprite is being changed; each lookup reassigns it, so its
	/// Inspector value does not persist.
	/// </summary>
	public UISprite yourSprite;
	/// <summary>
	/// Reused to hold the latest GameObject.Find result before its sprite or renderer is changed.
	/// </summary>
	private GameObject UI_target;
	/// <summary>
	/// Rider model whose renderer shows materials[texture_index].
	/// </summary>
	public GameObject Char_target;
	public Texture2D colorPicker;
	
	
	public float smooth = 5.0f;
	/// <summary>
	/// Fed into fracJourney as distance per second. With speed 0.1 and a 10-unit journey, one
	/// second gives fracJourney 0.01.
	/// </summary>
	public float speed = 0.1f;
	
	/// <summary>
	/// Marker whose position and rotation the camera moves toward; getTarget replaces it.
	/// </summary>
	private GameObject target;
	private Transform startMarker;
	private Transform endMarker;
	/// <summary>
	/// Reset by getTarget so the elapsed time, and with it fracJourney, starts again from zero on
	/// every screen change.
	/// </summary>
	private float startTime;
	private float journeyLength;
	private float distCovered;
	private float fracJourney;
	/// <summary>
	/// Rider material choices. Start indexes this with saves.texture_model directly, so the saved
	/// value must be below its length.
	/// </summary>
	public Material[] materials;
	/// <summary>
	/// Bike-part materials, indexed by part_index (0..5). Part colours are written into these shared
	/// materials, so it needs at least six entries.
	/// </summary>
	public Material[] materials2;
	/// <summary>
	/// Index into materials for the rider; kept equal to saves.texture_model by Start and
	/// change_model_texture.
	/// </summary>
	private int texture_index = 0;
	/// <summary>
	/// Selected bike part, cycled by next_part and prev_part within 0 to 5, and used to index
	/// materials2.
	/// </summary>
	private int part_index = 0;
	public int cam_pos = 1;
	/// <summary>
	/// Quality choice that cycles 1, 2, 3; update_settings maps it to a Unity quality level.
	/// </summary>
	private int qual = 1;
	private bool sounds = true;
	/// <summary>
	/// On the play screen, true while the world (map) list is shown; maps_fun flips it against
	/// levels_view.
	/// </summary>
	private bool maps_view = false;
	/// <summary>
	/// True while the six level buttons of the chosen world are shown.
	/// </summary>
	private bool levels_view = false;
	/// <summary>
	/// Chosen world, 1 to 4; each world covers six consecutive level numbers.
	/// </summary>
	private int world = 1;
	
	void Start () 
	{
		// Loads the saved data before texture_model is read below.
		saves.load_game();
		target=GameObject.Find("MainPos");
		startTime = Time.time;
		journeyLength = Vector3.Distance(transform.position, target.transform.position);
		
		// Sets cam_pos to 1 and measures the journey to the main marker from the camera's start
		// position.
		getTarget(1);
		
		Char_target.renderer.material=materials[saves.texture_model];
		texture_index=saves.texture_model;
	}
	
	/// <summary>
	/// Selects the marker for screen num (1 main, 2 play, 3 customise, 4 options) and restarts the
	/// glide toward it.
	/// </summary>
	private void getTarget(int num)
	{
		if(num==1)
		{
		target=GameObject.Find("MainPos");
		}
		if(num==2)
		{
		target=GameObject.Find("PlayPos");
		// The play screen always opens on the world list.
		maps_view=true;
		}
		if(num==3)
		{
		target=GameObject.Find("CustomPos");
		}
		if(num==4)
		{
		target=GameObject.Find("OptionsPos");
		}
		// The handlers and update_btns read cam_pos to decide which buttons act and which sprites
		// show.
		cam_pos=num;
		startTime = Time.time;
		// Measured from the camera's current position, so a glide that starts mid-move is timed
		// over what remains.
		journeyLength = Vector3.Distance(transform.position, target.transform.position);
	}
	
	void Update () 
	{
	
	// Clicks are handled before update_btns, so sprites change in the same frame as the click.
	update_movement();
	check_btns();
	update_btns();
	
	}
	
	/// <summary>
	/// Each frame the camera moves fracJourney of the remaining gap, and fracJourney grows with
	/// time. The result is an eased approach that ends when fracJourney reaches 1.
	/// </summary>
	void update_movement()
	{
		// Example: speed 0.1 and 3 seconds since getTarget give distCovered 0.3. Over a
		// journeyLength of 6 that is fracJourney 0.05.
		distCovered = (Time.time - startTime) * speed;
		fracJourney = distCovered / journeyLength;
		// Vector3.Lerp clamps its fraction to 1, so once fracJourney passes 1 the camera sits
		// exactly on the target.
		transform.position = Vector3.Lerp(transform.position, target.transform.position,  fracJourney);
		// Turns a fixed 20% of the remaining angle each frame, so the turning rate follows the
		// frame rate rather than speed.
		transform.rotation= Quaternion.Slerp(transform.rotation, target.transform.rotation, 0.2f);
	}
	
	void check_btns()
	{
		// Ray through the 3D scene camera, used only for the sponsor logo object.
		Camera world_cam = GameObject.Find("Camera").camera;
		RaycastHit world_hit;
		Ray world_ray = world_cam.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		{
			// Physics.Raycast reports only the nearest collider along the ray, so a collider in
			// front of the logo blocks it.
			if(Physics.Raycast(world_ray, out world_hit))
			{
			if(world_hit.transform.name=="logo_sponsor")
			{
			// Opens an external page in the browser.
			Application.OpenURL("http://www.sponsor.example/games/tags/3d?utm_source=flash_game&utm_medium=ingame_link&utm_campaign=MotoTrix_Sports_3D&utm_content=logo");
			}
		}
		}
	
	// Ray through the main UI camera. The menu, customise and options buttons are recognised by
	// object name.
	Camera cam = GameObject.Find("UICamera").camera;
		RaycastHit hit;
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray, out hit))
			{
			// Each handler checks cam_pos itself, so a button clicked on the wrong screen does
			// nothing.
			if(hit.transform.name=="Play_btn")
			{
			play_fun();
			}
			
			if(hit.transform.name=="Custom_btn")
			{
			custom_fun();
			}
			
			if(hit.transform.name=="Menu_btn")
			{
				// On the play screen this button steps back one level: from the world list to the
				// main screen, or from the level grid to the world list.
				if(cam_pos==2)
				{
				if(maps_view)
				{
				menu_fun();
				}
				else if(levels_view)
				{
				maps_fun();
				}
				}
				else
				{
				// On the other screens menu_fun decides the destination from cam_pos.
				menu_fun();
				}
			}
			
			if(hit.transform.name=="Change_btn")
			{
			change_fun();
			}
			
			if(hit.transform.name=="co_btn")
			{
			color_fun();
			}
			if(hit.transform.name=="Next_btn")
			{
			next_part();
			}
			if(hit.transform.name=="Prev_btn")
			{
			prev_part();
			}
			if(hit.transform.name=="Quality_btn")
			{
			q_fun();
			}
			if(hit.transform.name=="Sounds_btn")
			{
			s_fun();
			}
			}
		}
		

	
	
	//lvl btns
	
	Camera levels_cam = GameObject.Find("UICamera3").camera;
		// Ray through the level-grid camera; a hit is used only while levels_view is set.
		RaycastHit levels_hit;
		Ray levels_ray = levels_cam.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(levels_ray, out levels_hit))
			{
			
				if(levels_view)
				{
				// Level numbers are (world - 1) * 6 + button number. Example: world 3 and btn_lvl1
				// give 13.
				if(levels_hit.transform.name=="btn_lvl1")
				{
					if(world==1)
					{
					saves.lvl_num=1;
					}
					if(world==2)
					{
					saves.lvl_num=7;
					}
					if(world==3)
					{
					saves.lvl_num=13;
					}
					if(world==4)
					{
					saves.lvl_num=19;
					}
				// lvl_num must be set before init_loading, which reads it to pick the scene.
				init_loading();
				}
				
				if(levels_hit.transform.name=="btn_lvl2")
				{
					if(world==1)
					{
					saves.lvl_num=2;
					}
					if(world==2)
					{
					saves.lvl_num=8;
					}
					if(world==3)
					{
					saves.lvl_num=14;
					}
					if(world==4)
					{
					saves.lvl_num=20;
					}
				init_loading();
				}
				// Example: world 2 and btn_lvl3 give (2 - 1) * 6 + 3 = 9.
				if(levels_hit.transform.name=="btn_lvl3")
				{
					if(world==1)
					{
					saves.lvl_num=3;
					}
					if(world==2)
					{
					saves.lvl_num=9;
					}
					if(world==3)
					{
					saves.lvl_num=15;
					}
					if(world==4)
					{
					saves.lvl_num=21;
					}
				init_loading();
				}
				if(levels_hit.transform.name=="btn_lvl4")
				{
					if(world==1)
					{
					saves.lvl_num=4;
					}
					if(world==2)
					{
					saves.lvl_num=10;
					}
					if(world==3)
					{
					saves.lvl_num=16;
					}
					if(world==4)
					{
					saves.lvl_num=22;
					}
				init_loading();
				}
				if(levels_hit.transform.name=="btn_lvl5")
				{
					if(world==1)
					{
					saves.lvl_num=5;
					}
					if(world==2)
					{
					saves.lvl_num=11;
					}
					if(world==3)
					{
					saves.lvl_num=17;
					}
					if(world==4)
					{
					saves.lvl_num=23;
					}
				init_loading();
				}
				if(levels_hit.transform.name=="btn_lvl6")
				{
					if(world==1)
					{
					saves.lvl_num=6;
					}
					if(world==2)
					{
					saves.lvl_num=12;
					}
					if(world==3)
					{
					saves.lvl_num=18;
					}
					if(world==4)
					{
					saves.lvl_num=24;
					}
				// Example: world 4 and btn_lvl6 give (4 - 1) * 6 + 6 = 24, the highest level
				// number.
				init_loading();
				}
				}
			}
		}
		//maps - worlds
		
		Camera maps_cam = GameObject.Find("UICamera2").camera;
		// This block runs after the level-grid block. A map click that switches to levels_view
		// therefore cannot also pick a level in the same frame.
		RaycastHit maps_hit;
		Ray maps_ray = maps_cam.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(maps_ray, out maps_hit))
			{
			
			// Map buttons react only while the play screen shows the world list.
			if(maps_view && cam_pos==2)
			{
				if(maps_hit.transform.name=="more_btn")
				{
					Application.OpenURL("http://www.sponsor.example/games/tags/3d?utm_source=flash_game&utm_medium=ingame_link&utm_campaign=MotoTrix_Sports_3D&utm_content=moregames");
				}
				if(maps_hit.transform.name=="map_1")
				{
				// world is set before maps_fun so that update_btns shows this world's star counts
				// in the level grid.
				world=1;
				maps_fun();
				}
				if(maps_hit.transform.name=="map_2")
				{
				world=2;
				maps_fun();
				}
				if(maps_hit.transform.name=="map_3")
				{
				world=3;
				maps_fun();
				}
				if(maps_hit.transform.name=="map_4")
				{
				world=4;
				maps_fun();
				}
				}
			}
		}
	
	}
	
	/// <summary>
	/// Loads the scene whose build index is one above the level number; level 14 loads build index
	/// 15.
	/// </summary>
	public void init_loading()
	{
	Application.LoadLevel(saves.lvl_num+1);
	}
	
	/// <summary>
	/// Switches between the world list and the level grid, keeping the two flags opposite. If
	/// neither flag is set, it turns on the world list.
	/// </summary>
	public void maps_fun()
	{
		if(maps_view)
		{
		maps_view=false;
		levels_view=true;
		}
		else
		{
		maps_view=true;
		levels_view=false;
		}
	}
	
	/// <summary>
	/// Only the main screen can open the play screen.
	/// </summary>
	private void play_fun()
	{
		if(cam_pos==1)
		{
		getTarget(2);
		}
		
	}
	
	private void custom_fun()
	{
		if(cam_pos==1)
		{
		getTarget(3);
		}
		
	}
	
	/// <summary>
	/// From the main screen this opens options, which is why update_btns labels m_btn as options
	/// there. From any other screen it returns to the main screen.
	/// </summary>
	private void menu_fun()
	{
		if(cam_pos==1)
		{
		getTarget(4);
		}
		else
		{
		getTarget(1);
		}
	}
	
	/// <summary>
	/// Works only on the customise screen and wraps the rider texture back to 0 after the last one.
	/// With an empty materials array, texture_index goes to 0 and change_model_texture returns early.
	/// </summary>
	private void change_fun()
	{
		if(cam_pos==3)
		{
		if(texture_index<materials.Length-1)
		{
		texture_index+=1;
		change_model_texture(texture_index);
		}
		else
		{
		texture_index=0;
		change_model_texture(texture_index);
		}
		}
	}
	
	/// <summary>
	/// Only the customise screen can pick a colour.
	/// </summary>
	private void color_fun()
	{
		if(cam_pos==3)
		{
			change_bike_texture();
		}
	}
	
	/// <summary>
	/// Cycles forward through the six parts: 5 wraps to 0.
	/// </summary>
	private void next_part()
	{
		if(cam_pos==3)
		{
		if(part_index<5)
		{
		part_index+=1;
		}
		else
		{
		part_index=0;
		}
		update_parts_btns();
		}
	}
	
	/// <summary>
	/// Cycles backward: 0 wraps to 5, so part_index stays within the six entries of materials2.
	/// </summary>
	private void prev_part()
	{
		if(cam_pos==3)
		{
		if(part_index!=0)
		{
		part_index-=1;
		}
		else
		{
		part_index=5;
		}
		update_parts_btns();
		}
	}
	
	/// <summary>
	/// Cycles qual 1 → 2 → 3 → 1 and applies it at once.
	/// </summary>
	private void q_fun()
	{
		if(cam_pos==4)
		{
		if(qual<3)
		{
		qual+=1;
		}
		else
		{
		qual=1;
		}
		update_settings();
		}
	}
	
	/// <summary>
	/// Toggles sound on or off and applies it at once.
	/// </summary>
	private void s_fun()
	{
		if(cam_pos==4)
		{
		if(sounds)
		{
		sounds=false;
		}
		else
		{
		sounds=true;
		}
		update_settings();
		}
	}
	
	/// <summary>
	/// Refreshes the part label right after the index changes. update_btns also redraws it each
	/// frame while cam_pos is 3.
	/// </summary>
	private void update_parts_btns()
	{
		UI_target = GameObject.Find("Parts");
		yourSprite = UI_target.GetComponent<UISprite>();
		// Sprite names are 1-based: part_index 0 shows "p1".
		yourSprite.spriteName = "p"+(part_index+1);
	}
	
	/// <summary>
	/// Applies the quality and sound choices and updates their buttons. qual 1, 2 and 3 select
	/// Unity quality indices 5, 3 and 0, so the project's quality list needs at least six entries.
	/// </summary>
	private void update_settings()
	{
		UI_target = GameObject.Find("qu_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		if(qual==1)
		{
		QualitySettings.SetQualityLevel(5);
		yourSprite.spriteName = "q_fantastic";
		}
		else if(qual==2)
		{
		QualitySettings.SetQualityLevel(3);
		yourSprite.spriteName = "q_good";
		}
		else if(qual==3)
		{
		QualitySettings.SetQualityLevel(0);
		yourSprite.spriteName = "q_fast";
		}
		Debug.Log(QualitySettings.names);
		
		
		UI_target = GameObject.Find("so_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		// AudioListener.volume is global, so muting here silences all audio until it is set back
		// to 1.
		if(sounds)
		{
		yourSprite.spriteName = "m_on";
		AudioListener.volume = 1f;
		}
		else
		{
		yourSprite.spriteName = "m_off";
		AudioListener.volume = 0f;
		}
	}
	
	
	/// <summary>
	/// Runs every frame and sets each menu sprite for the screen in cam_pos. Hidden elements get
	/// the sprite name "NONE" and visible ones get their art. On the play screen, maps_view and
	/// levels_view choose between the world list and the level grid.
	/// </summary>
	private void update_btns()
	{
		// Main screen: only the play, customise and options buttons keep their art.
		if(cam_pos==1)
		{
		UI_target = GameObject.Find("p_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "btn_play";
		UI_target = GameObject.Find("c_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "btn_custom";
		UI_target = GameObject.Find("m_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "btn_options";
		UI_target = GameObject.Find("ch_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("co_btn");
		// co_btn is a rendered mesh rather than a UISprite, so it is hidden by turning off its
		// renderer. Its collider stays, but color_fun ignores clicks outside cam_pos 3.
		UI_target.renderer.enabled=false;
		UI_target = GameObject.Find("ne_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("pr_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("Parts");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("m_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("q_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("qu_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("so_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl_background");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_1_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_2_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_3_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_4_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("more_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		
		// Level-grid buttons, labels and stars are all hidden on the main screen.
		UI_target = GameObject.Find("b_l1");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("b_l2");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("b_l3");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("b_l4");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("b_l5");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("b_l6");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("b_l7");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("b_l8");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		UI_target = GameObject.Find("lvl1_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl2_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl3_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl4_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl5_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl6_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl7_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl8_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		UI_target = GameObject.Find("lvl1_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl2_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl3_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl4_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl5_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl6_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl7_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl8_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		}
		
		// Play screen: the main-screen and customise controls are hidden and the level background
		// is shown. The sub-view blocks below fill in the rest.
		if(cam_pos==2)
		{
		UI_target = GameObject.Find("p_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("c_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("ch_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("co_btn");
		UI_target.renderer.enabled=false;
		UI_target = GameObject.Find("ne_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("pr_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("Parts");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl_background");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "level_back";
		
		// World-list view: the four map buttons and the extra-games button are shown and the level
		// grid is cleared.
		if(maps_view)
		{
		UI_target = GameObject.Find("map_1_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "btn_map1";
		UI_target = GameObject.Find("map_2_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "btn_map2";
		UI_target = GameObject.Find("map_3_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "btn_map3";
		UI_target = GameObject.Find("map_4_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "btn_map4";
		
		UI_target = GameObject.Find("m_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		// Here the menu button leads back to the main screen, because check_btns calls menu_fun
		// while maps_view is set.
		yourSprite.spriteName = "btn_menu";
		UI_target = GameObject.Find("more_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "more_btn";
		
		UI_target = GameObject.Find("b_l1");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("b_l2");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("b_l3");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("b_l4");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("b_l5");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("b_l6");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("b_l7");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("b_l8");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		UI_target = GameObject.Find("lvl1_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl2_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl3_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl4_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl5_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl6_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl7_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl8_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		UI_target = GameObject.Find("lvl1_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl2_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl3_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl4_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl5_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl6_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl7_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("lvl8_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		
		}
		
		// Level-grid view: the map buttons are hidden and the level buttons, labels and stars are
		// shown.
		if(levels_view)
		{
		
		UI_target = GameObject.Find("map_1_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_2_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_3_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_4_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		
		UI_target = GameObject.Find("m_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		// Shown as back because check_btns calls maps_fun here, which returns to the world list.
		yourSprite.spriteName = "btn_back";
		UI_target = GameObject.Find("more_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		UI_target = GameObject.Find("b_l1");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lvl_btn";
		UI_target = GameObject.Find("b_l2");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lvl_btn";
		UI_target = GameObject.Find("b_l3");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lvl_btn";
		UI_target = GameObject.Find("b_l4");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lvl_btn";
		UI_target = GameObject.Find("b_l5");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lvl_btn";
		UI_target = GameObject.Find("b_l6");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lvl_btn";
		UI_target = GameObject.Find("b_l7");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lvl_btn";
		UI_target = GameObject.Find("b_l8");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lvl_btn";
		
		UI_target = GameObject.Find("b_l8");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lvl_btn";
		
		//Texts
		
		UI_target = GameObject.Find("lvl1_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "l1";
		UI_target = GameObject.Find("lvl2_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "l2";
		UI_target = GameObject.Find("lvl3_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "l3";
		UI_target = GameObject.Find("lvl4_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "l4";
		UI_target = GameObject.Find("lvl5_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "l5";
		UI_target = GameObject.Find("lvl6_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "l6";
		UI_target = GameObject.Find("lvl7_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "l7";
		UI_target = GameObject.Find("lvl8_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "l8";
		
		
		//stars to update
		if(world==1)
		{
		// Star slots 1 to 6 show levels (world - 1) * 6 + 1 to + 6. The sprite name is "stars"
		// plus the saved count, so a count of 2 shows "stars2".
		UI_target = GameObject.Find("lvl1_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl1_stars;
		UI_target = GameObject.Find("lvl2_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl2_stars;
		UI_target = GameObject.Find("lvl3_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl3_stars;
		UI_target = GameObject.Find("lvl4_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl4_stars;
		UI_target = GameObject.Find("lvl5_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl5_stars;
		UI_target = GameObject.Find("lvl6_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl6_stars;
		}
		if(world==2)
		{
		// Example: in world 2, slot 1 shows level 7, so lvl7_stars = 3 gives "stars3".
		UI_target = GameObject.Find("lvl1_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl7_stars;
		UI_target = GameObject.Find("lvl2_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl8_stars;
		UI_target = GameObject.Find("lvl3_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl9_stars;
		UI_target = GameObject.Find("lvl4_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl10_stars;
		UI_target = GameObject.Find("lvl5_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl11_stars;
		UI_target = GameObject.Find("lvl6_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl12_stars;
		}
		if(world==3)
		{
		UI_target = GameObject.Find("lvl1_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl13_stars;
		UI_target = GameObject.Find("lvl2_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl14_stars;
		UI_target = GameObject.Find("lvl3_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl15_stars;
		UI_target = GameObject.Find("lvl4_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl16_stars;
		UI_target = GameObject.Find("lvl5_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl17_stars;
		UI_target = GameObject.Find("lvl6_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl18_stars;
		}
		if(world==4)
		{
		UI_target = GameObject.Find("lvl1_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl19_stars;
		UI_target = GameObject.Find("lvl2_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl20_stars;
		UI_target = GameObject.Find("lvl3_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl21_stars;
		UI_target = GameObject.Find("lvl4_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl22_stars;
		UI_target = GameObject.Find("lvl5_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl23_stars;
		UI_target = GameObject.Find("lvl6_stars");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "stars"+saves.lvl24_stars;
		}
		}
		}
		
		// Customise screen: change, colour, next and previous controls are shown, and Parts shows
		// the label for part_index.
		if(cam_pos==3)
		{
		UI_target = GameObject.Find("p_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("c_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		UI_target = GameObject.Find("m_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "btn_menu";
		UI_target = GameObject.Find("ch_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "btn_change";
		UI_target = GameObject.Find("co_btn");
		// Shown again here so that its texture can be clicked to pick a colour.
		UI_target.renderer.enabled=true;
		UI_target = GameObject.Find("ne_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "btn_next";
		UI_target = GameObject.Find("pr_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "btn_prev";
		UI_target = GameObject.Find("Parts");
		yourSprite = UI_target.GetComponent<UISprite>();
		// part_index 0 to 5 gives p1 to p6.
		yourSprite.spriteName = "p"+(part_index+1);
		UI_target = GameObject.Find("lvl_background");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_1_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_2_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_3_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_4_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		}
		
		// Options screen: only the menu button, the sound and quality captions and their two
		// toggles are shown.
		if(cam_pos==4)
		{
		UI_target = GameObject.Find("p_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("c_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("m_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "btn_menu";
		UI_target = GameObject.Find("ch_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("co_btn");
		UI_target.renderer.enabled=false;
		UI_target = GameObject.Find("ne_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("pr_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("Parts");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("m_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "sound_s";
		UI_target = GameObject.Find("q_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "quality_s";
		
		// Only the label follows qual here; the quality level itself changes only in
		// update_settings.
		UI_target = GameObject.Find("qu_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		if(qual==1)
		{
		yourSprite.spriteName = "q_fantastic";
		}
		else if(qual==2)
		{
		yourSprite.spriteName = "q_good";
		}
		else if(qual==3)
		{
		yourSprite.spriteName = "q_fast";
		}
		
		
		UI_target = GameObject.Find("so_btn");
		yourSprite = UI_target.GetComponent<UISprite>();
		if(sounds)
		{
		yourSprite.spriteName = "m_on";
		}
		else
		{
		yourSprite.spriteName = "m_off";
		}
		UI_target = GameObject.Find("lvl_background");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_1_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_2_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_3_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("map_4_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		}
		
	
	
	}
	
	/// <summary>
	/// Shows rider material num and records it in saves.texture_model. Callers must pass an index
	/// below materials.Length; change_fun keeps it in range by wrapping.
	/// </summary>
	void change_model_texture(int num)
	{
		if(materials.Length== 0)
			{
			return;
			}
			saves.texture_model=num;
			Char_target.renderer.material = materials[num];
	}
	
		/// <summary>
		/// Reads the colour under the mouse on co_btn's texture and writes it into the bike-part
		/// material chosen by part_index.
		/// </summary>
		void change_bike_texture()
	{
	Camera cam = GameObject.Find("UICamera").camera;
		RaycastHit hit;
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		// Casts the click again so the hit's texture coordinate can be read; color_fun only knows
		// that co_btn was hit.
		if(Physics.Raycast(ray, out hit))
		{
		if(hit.transform.name=="co_btn")
		{
			Renderer Bike_renderer = hit.collider.renderer;
			 Texture2D MainTexture = (Texture2D)Bike_renderer.material.mainTexture;
			 
			 // In Unity, textureCoord holds real UVs only when the hit collider is a MeshCollider.
			 Vector2 pixelUV = hit.textureCoord;
			 // UVs run from 0 to 1 and are scaled to pixels. Example: UV (0.25, 0.5) on a 256x128
			 // texture gives pixel (64, 64).
			 pixelUV.x *= MainTexture.width;
			 pixelUV.y *= MainTexture.height;
			 // GetPixel needs the texture to be imported as readable.
			 Color pickedColor = MainTexture.GetPixel((int)pixelUV.x,(int)pixelUV.y);
			 // materials2 entries are shared materials, so every renderer using that part's
			 // material changes colour. The colour is not written to saves.
			 materials2[part_index].color=pickedColor;
		}
		}
	}
}
