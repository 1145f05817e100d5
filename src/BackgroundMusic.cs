/*
 * Plays the intro clip once, then, when a countdown as long as the intro runs out, switches to a
 * looping track chosen by the "music" preference (2 picks track2, anything else track1). The
 * object survives scene loads, and setting the static od back to true makes it restart the loop
 * with the current preference.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour 
{
	
	public AudioClip track1,track2,intro;
	public bool afterIntro;
	public static bool od;
	public float dec;
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	void Start() 
	{
		// The countdown is the intro's length.
		dec=intro.length;
		afterIntro = false;
		audio.loop = false;
		audio.clip = intro;
		od = true;
		audio.Play();
	}
	void Update() {
		if(Application.loadedLevelName == "Map1")
		{
			// The track is quieter only while the Map1 scene is loaded.
			audio.volume = 0.65f; 
		}else audio.volume = 1f; 
		
		// After the first switch dec stays below zero, so later restarts depend only on od.
		if(!afterIntro && dec>=0)
		{
			dec -= Time.deltaTime;
		}else
		if(dec<0 && od)
		{
			audio.loop = true;
			if(PlayerPrefs.GetInt("music") == 2)
			{
				audio.clip = track2;
				audio.Play ();
			}else audio.clip = track1;
			audio.Play();
			afterIntro = false;
			od = false;
		}
	}
}
