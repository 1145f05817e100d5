/*
 * Moves a marker each frame to a screen height set by the race position in MotorControl.pozz,
 * keeping a fixed x, width and height as fractions of the screen.
 */
using UnityEngine;

public class PlayerPoz : MonoBehaviour {

	public int poz;
	
	public float cf;
	
	void Start () {
		poz = 1;
		cf=302.9f;
		guiTexture.pixelInset = setPixelInset(0.8352f,0.825f,0.101f,0.0316f);
	}
	
	
	void Update () {
		guiTexture.pixelInset = setPixelInset(0.8352f,formula(),0.101f,0.0316f);
	}
	
	private Rect setPixelInset(float x,float y,float w,float h)
	{
		Rect r = guiTexture.pixelInset;
		r.x = Screen.width*x;
		r.y = Screen.height*y;
		r.width = Screen.width*w;
		r.height = Screen.height*h;
		return r;
	}
	
	private float formula()
	{
		// Position 1 gives 0.86 of the height; position 3 gives 0.86 - 302.9 × 2 × 0.0001 =
		// 0.7994.
		return (0.86f - (cf*(MotorControl.pozz-1)*0.0001f));
	}
}
