/*
 * Draws the minimap dots: each frame maps every Motor-tagged object's world x and z to screen
 * pixels and moves the player dot or an opponent dot there. Objects are looked up in Start only
 * when the static active flag is true.
 */
using UnityEngine;

public class Harta : MonoBehaviour {
	public Rect pxI;
	public GameObject mapp;
	
	public Rect pxI2;
	public GameObject dotPlayer;
	public GameObject[] dotOpponents, players;

	public static bool active = true;
	public float val1,val2;
	
	void Start () 
	{	
		val1 = -708.8f;
		val2 = -2.33f;
		
		if(active)
		{
			dotPlayer = GameObject.Find("dotPlayer");
			dotOpponents = GameObject.FindGameObjectsWithTag("dotOpponet");
			players = GameObject.FindGameObjectsWithTag("Motor");
		}
	}
	
	
	void Update () {
		if(active)
		{	for(int i=0;i<dotOpponents.Length;++i)
			{
				if(players[i].name != "Player")
				{
					// Both world axes are scaled by screen width, while the offsets use width for
					// x and height for z: on a 1000 px wide screen x = 0 lands at +2.33 px.
					dotOpponents[i].guiTexture.pixelInset = dimm(new Vector2(players[i].transform.position.x*Screen.width*0.1323589f/1294 - Screen.width*val2*0.001f,players[i].transform.position.z*Screen.width*0.117581986f/1149 - Screen.height*val1*0.001f));
				}else
				{
					dotPlayer.guiTexture.pixelInset = dimm(new Vector2(players[i].transform.position.x*Screen.width*0.1323589f/1294 - Screen.width*val2*0.001f,players[i].transform.position.z*Screen.width*0.117581986f/1149 - Screen.height*val1*0.001f));
				}
			}
		}
	}
	
	private Rect dimm(Vector2 vec2)
	{
		// The dot is a square 1.1% of the screen width wide, centred on the mapped point.
		return new Rect(){width = Screen.width*0.011f,height = Screen.width*0.011f,center = vec2};
	}
}
