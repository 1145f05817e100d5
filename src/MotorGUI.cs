/*
 * Draws a motorbike dashboard with Unity's immediate-mode GUI while the game is not paused. Start
 * fixes the needle layout numbers and finds the "Player" object. Each OnGUI call then reads gear,
 * RPM, speed and steer from a MotorControl component on this same object. It rotates a needle over
 * the tachometer, shows the gear, "R" or "N", and in reverse also moves and turns the Player
 * object. When MotorControl's static gmStart flag is set, it shows two text boxes, and it always
 * writes the rounded-up speed into a GUIText named "speed".
 */
using UnityEngine;

public class MotorGUI : MonoBehaviour {

	public Texture2D arrow ;
	public Texture2D tachoMeter ;
	public GUISkin GUISkin ;
	private float thisAngle = -150 ; 
	public GameObject moto ;
	public Font font ;
	public Font font2 ;
	public Font font3 ;
 private int gearst ;
	public float val1 ;
	public float val2 ;
	public float val3 ;
	public float val4 ;
	public float val5 ;
	/// <summary>
	/// Multiplies val1–val5 so they become fractions of screen height, e.g. 3308.92 * 0.0001 =
	/// 0.331.
	/// </summary>
	public float cf ;
	
	// Use this for initialization
	void Start () {
		// These assignments replace any values set in the Inspector, so edits made there have no
		// effect at runtime.
		val1 = 3308.92f ;
		val2 = 1332;
		val3 = 1715;
		val4 = 1074;
		val5 = 3233;
		cf = 0.0001f;
		moto = GameObject.Find("Player") ;
	}
	
	void OnGUI (){
		// A time scale of zero counts as paused, and then nothing is drawn, including the speed
		// text.
		if (Time.timeScale != 0 ) // if not in pause
		{
			GUI.skin = GUISkin ;
		MotorControl motoControlScript = transform.GetComponent<MotorControl>() ;
		gearst = motoControlScript.currentGear ;
		// TACHOMETER
		thisAngle = motoControlScript.motorRPM / 20f ;
		// The needle angle in degrees is RPM divided by 20 and clamped to -180..250; 3000 rpm
		// gives 150, 6000 rpm gives 300, which clamps to 250.
		thisAngle = Mathf.Clamp (thisAngle,-180,250) ;
		
		// Coordinates inside the group are measured from its top-left corner, which sits at 75% of
		// the screen width and 41.5% of the height.
		GUI.BeginGroup (new Rect (Screen.width*0.75f, Screen.height*0.415f, Screen.height*0.5f, Screen.height*0.5f)) ;
		GUI.Label (new Rect (Screen.width * 0.14f,Screen.height * 0.028f,Screen.height * 0.21f, Screen.height * 0.21f),  tachoMeter) ;
		
		// arrow
		Matrix4x4 matrixBackup = GUI.matrix ;
		// The pivot sits at 0.331 and 0.133 of the screen height inside the group.
		Vector2 pivot =new Vector2 (Screen.height * val1 * cf, Screen.height * val2 * cf) ;
		GUIUtility.RotateAroundPivot (thisAngle, pivot ) ;
		Rect drawPos = new Rect (Screen.height * val3 * cf,Screen.height * val4* cf,Screen.height * val5 * cf, Screen.height * val5 * cf) ; 
		GUI.DrawTexture ( drawPos, arrow) ;
		// Restoring the saved matrix keeps the rotation on the arrow alone, so the gear label is
		// drawn unrotated.
		GUI.matrix = matrixBackup;
		
		// gear indicator
		if (gearst > 0 && motoControlScript.speed > 1.0f)  
		{
			GUI.color = Color.green ;
			GUI.skin.label.font = font3 ;
				// Rounds 1.8% of the screen height up, so a 1080-pixel screen gives 19.44 and a
				// size of 20.
				GUI.skin.label.fontSize =Mathf.CeilToInt( Screen.height * 0.018f) ;
			GUI.Label (new Rect (Screen.width*0.211f,Screen.height * 0.156f,Screen.height * 0.16f, Screen.height * 0.16f), "" + gearst) ;
		}
		else if (motoControlScript.speed > 1.0f ){
		 	GUI.color = Color.red ;
			GUI.skin.label.font = font3 ;
				GUI.skin.label.fontSize =Mathf.CeilToInt( Screen.height * 0.018f) ;
		GUI.Label (new Rect (Screen.width*0.211f,Screen.height * 0.156f,Screen.height * 0.16f, Screen.height * 0.16f), "R") ;
			// Reverse motion is applied once a frame, on the repaint among OnGUI's calls, with the
			// step scaled from the 0.02 s physics step to the frame's time.
			if (Event.current.type == EventType.Repaint)
			{
				moto.transform.Translate(0, 0, -0.03f * Time.deltaTime / Time.fixedDeltaTime);
				moto.transform.Rotate(0, -motoControlScript.steer * Time.deltaTime / Time.fixedDeltaTime, 0);
			}
		}
		else{
				GUI.skin.label.font = font3 ;
				GUI.skin.label.fontSize =Mathf.CeilToInt( Screen.height * 0.018f) ;
		GUI.Label (new Rect (Screen.width*0.211f,Screen.height * 0.156f,Screen.height * 0.16f, Screen.height * 0.16f), "N") ;}
		
		GUI.EndGroup () ;


		// These settings change the assigned skin object itself, so they stay in effect for later
		// draws that use it.
		GUI.skin.box.font = font2 ;
		GUI.skin.box.fontSize = Mathf.CeilToInt(Screen.height * 0.0236f) ;
		GUI.skin.box.alignment = TextAnchor.UpperLeft ;
		GUI.color = Color.white ;
		if (MotorControl.gmStart)
		{
			// A fully transparent background leaves only the box text visible.
			GUI.backgroundColor = new Color (0,0,0,0) ;
			GUI.Box(new Rect(Screen.width*0.82f,Screen.height * 0.108f,Screen.width * 0.2f, Screen.height * 0.4f),MotorControl.lista) ;
			GUI.Box(new Rect(Screen.width*0.94f,Screen.height * 0.108f,Screen.width * 0.2f, Screen.height * 0.4f),MotorControl.distantaCurr) ;
		}
		
		// SPEED
		GameObject.Find ("speed").guiText.text = "" + Mathf.CeilToInt(motoControlScript.speed);
		}
	}
	
	
}
