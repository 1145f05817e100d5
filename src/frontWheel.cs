/*
 * Watches one wheel of a bike whose root is three parents up. After the wheel has stayed outside
 * the NewCircuit trigger for over 3 s, the bike is moved to its previous checkpoint, turned by
 * crot and stopped. For the player's bike, the reset also raises runDontShow, which hides the
 * wrong-way sign for a while.
 */
using UnityEngine;

public class frontWheel : MonoBehaviour {
	public bool spreReset;
	public float timpReset;
	public GameObject resetCheckP;
	public string status="";
	public Vector3 rot = new Vector3(0,0,0);
	
	public float timpWrong;
	public static bool runDontShow=false;
	public int crot;
	
	void Start () {
		
		
		
	}
	
	
	void Update () {	
		
		if(spreReset){
			timpReset+=Time.deltaTime;
		}
		// timpReset grows only while spreReset is set, so this fires 3 s after leaving the
		// circuit.
		if(timpReset>3)
		{
			if(transform.parent.parent.parent.GetComponent<MotorControl>().nr != 1)
			{
				// The target is named "cp" plus nr - 1: nr 4 sends the bike to cp3, while nr 1
				// uses the name held in maxChp.
				resetCheckP = GameObject.Find("cp"+(transform.parent.parent.parent.GetComponent<MotorControl>().nr-1));
				if(transform.parent.parent.parent.name == "Player")
				{ 
					runDontShow=true;
				}
			}else
			{
				resetCheckP = GameObject.Find((transform.parent.parent.parent.GetComponent<MotorControl>().maxChp));
				if(transform.parent.parent.parent.name == "Player")
				{ 
					runDontShow=true;
				}
			}
			
			Vector3 v3 = resetCheckP.transform.position;
			// The bike is placed 0.16 units below the checkpoint's position.
			v3.y-=0.16f;
			transform.parent.parent.parent.position = v3;
			
			
			// crot turns the bike's yaw by -90 after touching gard, +90 after gard1, and 0 after
			// leaving either.
			rot = new Vector3(transform.parent.parent.parent.eulerAngles.x,transform.parent.parent.parent.eulerAngles.y + crot,transform.parent.parent.parent.eulerAngles.z);
			transform.parent.parent.parent.eulerAngles = rot;
			
			timpReset = 0;
			spreReset=false;
			// Speed is cleared on the controller of the bike that was reset.
			GameObject moto = transform.parent.parent.parent.gameObject;
			moto.GetComponent<MotorControl>().accel = 0;
			moto.GetComponent<MotorControl>().speed = 0;
			moto.GetComponent<MotorControl>().wantedRPM = 0;
			
			
		}
		// For 3.1 s after a player reset, the wrong-way sign is hidden every frame, timed by the
		// player's own wheel.
		if(runDontShow && transform.parent.parent.parent.name == "Player") DontShowWrong();
		
		// status copies spreReset as text.
		status = ""+spreReset;

	}
	
	void OnTriggerExit(Collider cl)
	{
		
		if(cl.name == "NewCircuit")
		{
			
			spreReset = true;
		}
		if(cl.name == "gard")
		{
			crot=0;
		}
		if(cl.name == "gard1")
		{
			crot=0;
		}
		
		
	}
	void OnTriggerEnter(Collider cl)
	{
		// Coming back onto the circuit cancels the pending reset.
		if(cl.name == "NewCircuit")
		{
			
			spreReset = false;
			timpReset=0;
		}
		if(cl.name == "gard1")
		{
			crot=90;
		}
		if(cl.name == "gard")
		{
			crot=-90;
		}
		
	}
	
	private void DontShowWrong()
	{
		timpWrong+=Time.deltaTime;
		// When 3.1 s have passed, the timer goes back to zero and hiding stops.
		if(timpWrong < 3.1f)
		{
			GameObject.Find("wrong").guiTexture.enabled=false;
		}else
		{
			timpWrong=0;
			runDontShow = false;
		}
	}
}
