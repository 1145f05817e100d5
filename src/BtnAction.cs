/*
 * Handles clicks on one GUITexture or GUIText button and picks its action by the game object's
 * name, driving the menu, settings, control-choice and in-race pause screens by enabling and
 * disabling other named GUI objects. Laps, music, video, map and player name live in PlayerPrefs,
 * with defaults written in Start. The static chd is true after the accel box is chosen and false
 * after the arrow box, and it is copied to the "chd" preference every frame. The static
 * disparePlayer hides the name field drawn in OnGUI while another screen is open, and
 * BackgroundMusic.od is raised when the music choice changes.
 */
using UnityEngine;


public class BtnAction : MonoBehaviour {

	public AudioClip btnSunet;
	public Texture textureCheck;
	public Texture textureUnchecked;
	public Texture textureMusicOn,textureMusicOff;
	public Texture submit;
	public string stringToEdit;
	/// <summary>
	/// guiTextures and guiTexts record which component this object has; enabledTxts copies that
	/// component's enabled state each frame.
	/// </summary>
	private bool guiTextures,guiTexts,enabledTxts;
	
	/// <summary>
	/// chd starts true, so the accel box is the checked one until the player picks arrows.
	/// </summary>
	public static bool disparePlayer,chd=true;
	public Texture selectControl,loading,menu;
	
	void Start() {
		// A GUITexture wins when both exist; the GUIText is used only without one.
		if (guiTexture != null) {
			guiTextures = true;
		}
		else if (guiText != null) {
			guiTexts = true;
		}
		
		// A missing or empty saved name is replaced by "Player".
		if(PlayerPrefs.GetString("name")==string.Empty || !PlayerPrefs.HasKey("name"))
		{
			PlayerPrefs.SetString("name","Player");
			PlayerPrefs.Save();
		}
		// Only the play button loads the saved name, because only it draws the name field.
		stringToEdit = "Player";
		if(name == "playButton")
		{
			stringToEdit = PlayerPrefs.GetString("name");
		}else
		if(name == "playPauseBtn")
		{
			guiTexture.enabled = false;
		}
		
		
		
		// Arrow controls stay hidden in the menu until Play opens the control screen. The menu opens
		// on its main screen with the name field, and the check boxes show the controls in force.
		if(Application.loadedLevelName == "Menu")
		{
			dispare("arrows",0);
			disparePlayer=false;
			if(name == "accelCheck" || name == "arrowCheck")
				guiTexture.texture = chd == (name == "accelCheck") ? textureCheck : textureUnchecked;
		}
		// Each default is written only when its key is absent, so choices made in earlier runs are
		// kept.
		if(!PlayerPrefs.HasKey("laps"))
		{
			PlayerPrefs.SetInt("laps",3);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey("music"))
		{
			PlayerPrefs.SetInt("music",1);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey("video"))
		{
			PlayerPrefs.SetInt("video",2);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey("map"))
		{
			PlayerPrefs.SetInt("map",1);
			PlayerPrefs.Save();
		}
		if(Application.loadedLevelName == "Menu")
		{
			GameObject.Find("laps").guiText.text = ""+PlayerPrefs.GetInt("laps");
			GameObject.Find("musicName").guiText.text = ""+PlayerPrefs.GetInt("music");
			video();
			mapTxt();
		}
		
		
	}
	void Update() {
		// Every instance writes and saves this preference on every frame.
		if(chd)
		{
			PlayerPrefs.SetInt("chd",1);
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetInt("chd",0);
			PlayerPrefs.Save();
		}
		if (guiTextures) {
			if(guiTexture.enabled)
				enabledTxts = true; else enabledTxts = false;
		} 
		else if (guiTexts) {
			if(guiText.enabled)
				enabledTxts = true; else enabledTxts = false;
		} 
		
		
		
		// A hidden button ignores clicks, so only the widgets of the current screen respond.
		if(enabledTxts && Input.GetMouseButtonDown(0))
		{
			// The hit test uses the GUIText only when the object had no GUITexture at Start.
			if (guiTexts? guiText.HitTest (Input.mousePosition) : guiTexture.HitTest (Input.mousePosition)) {
				AudioSource.PlayClipAtPoint(btnSunet, transform.position);
				if(name == "playButton")
				{
					// The play button swaps the main menu for the control-choice screen and hides
					// the name field.
					dispare("playButton",0);
					dispare("moreGames",0);
					dispare("settings",0);
					dispare("playButton",0);
					disparePlayer=true;
					apare("accel",0);apare("arrows",0);apare("start",0);
					apare("accelCheck",0);apare("arrowCheck",0);
					apare("menu",0);
					GameObject.Find("background").guiTexture.texture = selectControl;
				}else
				if(name == "menu")
				{
					apare("playButton",0);apare("moreGames",0);apare("settings",0);apare("playButton",0);
					disparePlayer=false;
					dispare("accel",0);dispare("arrows",0);dispare("start",0);
					dispare("accelCheck",0);dispare("arrowCheck",0);
					dispare("menu",0);
					GameObject.Find("background").guiTexture.texture = menu;
				}else
				if(name == "menu2")
				{
					Time.timeScale = 1.0f;
					Application.LoadLevel("menu");
				}else
				if(name == "moreGames")
				{
					// The link opened is the name of the object tagged "emi".
					Application.OpenURL(GameObject.FindGameObjectWithTag("emi").name);
				}else
				if(name == "accelCheck")
				{
					// Clicking a box that is already checked does nothing, so the two boxes act as
					// a pair with exactly one checked.
					if(guiTexture.texture == textureUnchecked )
					{
						guiTexture.texture = textureCheck;
						GameObject.Find("arrowCheck").guiTexture.texture = textureUnchecked;
						chd = true;
					}
				}else
				if(name == "arrowCheck")
				{
					if(guiTexture.texture == textureUnchecked )
					{
						guiTexture.texture = textureCheck;
						GameObject.Find("accelCheck").guiTexture.texture = textureUnchecked;
						chd = false;
					}
				}else
				if(name == "MenuBtn")
				{
					Application.LoadLevel("Menu");
				}else
				if(name == "replayBtn")
				{
					Application.LoadLevel("Map1");
				}else
				if(name == "cameraGUI")
				{
					// Camera modes cycle 0 to 3: from 3 the increment gives 4, which wraps to 0.
					MotorCamera.Switch++;
					if(MotorCamera.Switch>3)MotorCamera.Switch=0;
					
				}else
				if(name == "pauseBtn")
				{
					// Pausing disables the start light and the player's GUI script, hides the HUD
					// and freezes physics and timers with timeScale 0.
					apare("playPauseBtn",0);

					GameObject.Find("semafor").GetComponent<semafor>().enabled=false;
					GameObject.Find("Player").GetComponent<MotorGUI>().enabled=false;
					dispare("harta",0);
					dispare("musicBtn",0);
					dispare("pauseBtn",0);
					dispare("cameraGUI",0);
					dispare("images",0);
					dispare("odomoter-holder",0);
					dispare("player-holder",0);
					dispare("acceleration",0);dispare("break",0);
					dispare("left",0);dispare("right",0);
					dispare("in-stanga",0);	
					
					
					GameObject[] gb = GameObject.FindGameObjectsWithTag("dotOpponet");
					foreach(GameObject g in gb)
					{
						g.guiTexture.enabled=false;
					}
					dispare("dotPlayer",0);
					dispare("exitBtn",0);
					dispare("map-holder",0);
					dispare("race-type",0);
					// Mode 1 hides GUIText labels; mode 0 hides GUITextures.
					dispare("currLap",1);
					dispare("maxLap",1);
					dispare("speed",1);
					dispare("myTime",1);
					Time.timeScale = 0.0f;
				}else
				if(name == "playPauseBtn")
				{
					// Time is restored first so the re-enabled scripts run at normal speed.
					Time.timeScale = 1.0f;
					GameObject.Find("semafor").GetComponent<semafor>().enabled=true;
					GameObject.Find("Player").GetComponent<MotorGUI>().enabled=true;
					dispare("playPauseBtn",0);
					// The map and its holder come back only when the map is on.
					if(Harta.active)
					{
						apare("harta",0);apare("map-holder",0);
					}
					apare("musicBtn",0);
					apare("pauseBtn",0);
					apare("cameraGUI",0);
					apare("images",0);
					apare("odomoter-holder",0);
					apare("player-holder",0);
					apare("acceleration",0);apare("break",0);
					// The steering arrows return only when arrow control was chosen.
					if(!chd)
					{
						apare("left",0);apare("right",0);
					}
					apare("in-stanga",0);	
					GameObject[] gb = GameObject.FindGameObjectsWithTag("dotOpponet");
					foreach(GameObject g in gb)
					{
						g.guiTexture.enabled=true;
					}
					apare("dotPlayer",0);
					apare("exitBtn",0);
					apare("race-type",0);
					apare("currLap",1);
					apare("maxLap",1);
					apare("speed",1);
					apare("myTime",1);
					
					
				}else
				if(name == "musicBtn")
				{
					
					GameObject obj = GameObject.Find("backgroundMusic");
					// While the music is paused the icon shows textureMusicOn, and while it plays
					// textureMusicOff.
					if(obj.audio.isPlaying)
					{
						obj.audio.Pause();
						
						guiTexture.texture =  textureMusicOn;
					}
					else
					{
						obj.audio.Play();
						guiTexture.texture = textureMusicOff;
					}
				}else
				if(name == "settings")
				{
					showSettings(true);
					disparePlayer=true;
				}else
				if(name == "resetDefault")
				{
					// Reset writes the defaults without Save, and changeDefault sets the labels to
					// the matching fixed texts.
					PlayerPrefs.SetInt("laps",3);
					PlayerPrefs.SetInt("music",1);
					PlayerPrefs.SetInt("video",2);
					PlayerPrefs.SetInt("map",1);
					changeDefault();
				}
				else 
				if(name == "videoInc")
				{
					// Video stays within 1 to 3: at 3 the increment does nothing, but the label is
					// still refreshed.
					if(PlayerPrefs.GetInt("video")<3)
					{
						PlayerPrefs.SetInt("video",PlayerPrefs.GetInt("video")+1);
						PlayerPrefs.Save();
					}
					video();
				}
				else 
				if(name == "videoDec")
				{
					if(PlayerPrefs.GetInt("video")>1)
					{
						PlayerPrefs.SetInt("video",PlayerPrefs.GetInt("video")-1);
						PlayerPrefs.Save();
					}
					video();
				}
				else 
				if(name == "musicInc")
				{
					// Music stays within 1 to 2; raising od makes BackgroundMusic load the chosen
					// track on its next Update once the intro has ended.
					if(PlayerPrefs.GetInt("music")<2)
					{
						PlayerPrefs.SetInt("music",PlayerPrefs.GetInt("music")+1);
						PlayerPrefs.Save();
					}
					BackgroundMusic.od = true;
					GameObject.Find("musicName").guiText.text = ""+PlayerPrefs.GetInt("music");
				}
				else 
				if(name == "musicDec")
				{
					if(PlayerPrefs.GetInt("music")>1)
					{
						PlayerPrefs.SetInt("music",PlayerPrefs.GetInt("music")-1);
						PlayerPrefs.Save();
					}
					BackgroundMusic.od = true;
					GameObject.Find("musicName").guiText.text = ""+PlayerPrefs.GetInt("music");
				}else
				if(name == "lapsInc")
				{
					// Laps stay within 1 to 6.
					if(PlayerPrefs.GetInt("laps")<6)
					{
						PlayerPrefs.SetInt("laps",PlayerPrefs.GetInt("laps")+1);
						PlayerPrefs.Save();
					}
					GameObject.Find("laps").guiText.text = ""+PlayerPrefs.GetInt("laps");
				}
				else 
				if(name == "lapsDec")
				{
					if(PlayerPrefs.GetInt("laps")>1)
					{
						PlayerPrefs.SetInt("laps",PlayerPrefs.GetInt("laps")-1);
						PlayerPrefs.Save();
					}
					GameObject.Find("laps").guiText.text = ""+PlayerPrefs.GetInt("laps");
				}else
				if(name == "backButton")
				{
					showSettings(false);
				}else
				if(name == "start")
				{
					// The loading picture is shown before the level load begins.
					GameObject.Find("background").guiTexture.texture = loading;
					dispare("accel",0);dispare("arrows",0);
					dispare("accelCheck",0);dispare("arrowCheck",0);
					dispare("start",0);
					dispare("menu",0);
				
					Application.LoadLevel("Map1");
				}else
				if(name == "mapInc")
				{
					// Map stays within 1 to 2, and mapTxt shows 1 as YES and 2 as NO.
					if(PlayerPrefs.GetInt("map")<2)
					{
						PlayerPrefs.SetInt("map",PlayerPrefs.GetInt("map")+1);
						PlayerPrefs.Save();
					}
					mapTxt();
				}else
				if(name == "mapDec")
				{
					if(PlayerPrefs.GetInt("map")>1)
					{
						PlayerPrefs.SetInt("map",PlayerPrefs.GetInt("map")-1);
						PlayerPrefs.Save();
					}
					mapTxt();
				}
				
			}
				
		}
				
		
	}
	/// <summary>
	/// These texts mirror the default values written for resetDefault, so both must change
	/// together.
	/// </summary>
	private void changeDefault()
	{
		GameObject.Find("mapText").guiText.text="YES";
		GameObject.Find("videoQ").guiText.text="MED";
		GameObject.Find("musicName").guiText.text="1";
		GameObject.Find("laps").guiText.text="3";
	}
	
	/// <summary>
	/// Mode 0 targets the object's GUITexture, any other mode its GUIText; objects are looked up by
	/// exact name.
	/// </summary>
	private void dispare(string nume,int mod)
	{
		if(mod == 0)
			GameObject.Find (nume).guiTexture.enabled=false;
		else
			GameObject.Find (nume).guiText.enabled=false;
	}
	private void apare(string nume,int mod)
	{
		if(mod == 0)
			GameObject.Find (nume).guiTexture.enabled=true;
		else
			GameObject.Find (nume).guiText.enabled=true;
	}	
	/// <summary>
	/// A value outside 1 to 3 leaves the label unchanged.
	/// </summary>
	private void video()
	{
		if(PlayerPrefs.GetInt("video") == 1)
		{
			GameObject.Find("videoQ").guiText.text = "LOW";
		}else
		if(PlayerPrefs.GetInt("video") == 2)
		{
			GameObject.Find("videoQ").guiText.text = "MED";
		}else
		if(PlayerPrefs.GetInt("video") == 3)
		{
			GameObject.Find("videoQ").guiText.text = "HI";
		}
	}	
	private void mapTxt()
	{
		if(PlayerPrefs.GetInt("map") == 1)
		{
			GameObject.Find("mapText").guiText.text = "YES";
		}else
		{
			GameObject.Find("mapText").guiText.text = "NO";
		}
	}	
	
	/// <summary>
	/// Passing false shows accelCheck and accel, but the later dispare calls in that branch hide
	/// them again, so the control widgets end hidden.
	/// </summary>
	private void showSettings(bool b)
	{
		if(b)
		{
			dispare("playButton",0);
			dispare("settings",0);
			dispare("moreGames",0);
			dispare("accelCheck",0);dispare("accel",0);dispare("arrows",0);
			
			apare("settingsBackground",0);apare("resetDefault",0);apare("laps",1);apare("musicName",1);apare("videoQ",1);
			apare("lapsInc",0);apare("lapsDec",0);
			apare("musicInc",0);apare("musicDec",0);
			apare("videoInc",0);apare("videoDec",0);
			apare("backButton",0);
			
			apare("mapInc",0);apare("mapDec",0);apare("mapText",1);
			disparePlayer=true;
		}
		else
		{
			apare("playButton",0);
			apare("settings",0);
			apare("moreGames",0);
			apare("accelCheck",0);apare("accel",0);
			
			dispare("settingsBackground",0);dispare("resetDefault",0);dispare("laps",1);dispare("musicName",1);dispare("videoQ",1);
			dispare("lapsInc",0);dispare("lapsDec",0);
			dispare("musicInc",0);dispare("musicDec",0);
			dispare("videoInc",0);dispare("videoDec",0);
			dispare("backButton",0);
			
			
			dispare("mapInc",0);dispare("mapDec",0);dispare("mapText",1);
			dispare("accelCheck",0);dispare("accel",0);dispare("arrows",0);
			disparePlayer=false;
		}
	}
	void OnGUI() {
		
		// Font size is 2% of screen width rounded up: 1280 px wide gives 25.6, so 26.
		GUI.skin.textField.fontSize = Mathf.CeilToInt(Screen.width * 2e-2f);
		GUI.skin.textField.alignment = TextAnchor.MiddleCenter;
		if(name=="playButton" && !disparePlayer)
		{
			// The field sits at fixed fractions of the screen, holds at most 18 characters, and
			// its text is saved on every GUI event while shown.
			stringToEdit = GUI.TextField(new Rect(Screen.width*0.605f,Screen.height*0.51f,Screen.width*0.2f ,Screen.height*0.09f), stringToEdit, 18);
			
			PlayerPrefs.SetString("name",stringToEdit);
			PlayerPrefs.Save();
		}
		
    }
}
