using UnityEngine;

/// <summary>
/// The start light: it holds the race for 3 s of game time, lighting red, yellow and green one a
/// second, and then lets it start. Disabled (during a pause) it counts nothing.
/// </summary>
public class semafor : MonoBehaviour {

	public Texture rosu,galben,verde;
	public float timp;
	
	void Start () {
		// A race left for the menu must not carry its start into the next one.
		MotorControl.gmStart = false;
		timp = 0;
	}
	
	void Update () {
		if(MotorControl.gmStart) return;
		timp += Time.deltaTime;
		if(timp >= 3)
		{
			guiTexture.texture = verde;
			MotorControl.gmStart = true;
		}
		else if(timp >= 2) guiTexture.texture = galben;
		else if(timp >= 1) guiTexture.texture = rosu;
	}
}
