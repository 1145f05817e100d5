/*
 * Keeps a GUITexture or GUIText at the same relative place and size at any resolution. Start turns
 * the pixel inset, or the pixel offset and font size, into fractions of the screen size at
 * startup, and Update turns those fractions back into pixels every frame.
 */
using UnityEngine;

public class Coeficient : MonoBehaviour {

	public float x,y,w,h,f;
	private int txt;
	
	void Start () 
	{
		if(guiTexture != null)
		{
			txt = 1;
			x = guiTexture.pixelInset.x/Screen.width;
			y = guiTexture.pixelInset.y/Screen.height;

			w = guiTexture.pixelInset.width/Screen.width;
			h = guiTexture.pixelInset.height/Screen.height;
		}
		else 
		{
			txt = 0;
			x = guiText.pixelOffset.x/Screen.width;
			y = guiText.pixelOffset.y/Screen.height;
			
			// Font size becomes a fraction of height: 20 px on a 600 px screen gives 0.0333, which
			// is 30 px on a 900 px screen.
			f = (float)guiText.fontSize/Screen.height;	
		}
	}
	
	
	void Update () {
		if(txt==1)
		guiTexture.pixelInset = setPixelInset(x,y,w,h);
		else guiText.pixelOffset = setPixelOffset(x,y,f);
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
	private Vector2 setPixelOffset(float x,float y,float f)
	{
		Vector2 r = guiText.pixelOffset;
		r.x = Screen.width*x;
		r.y = Screen.height*y;
		guiText.fontSize = Mathf.CeilToInt(Screen.height*f);
		return r;
	}
}
