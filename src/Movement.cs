/*
 * Moves an object 0.2 units forward each frame while adding rot degrees to its yaw. Entering gard
 * sets a -0.3 degree per frame turn and gard1 a +0.3 turn, and leaving either stops the turn.
 */
using UnityEngine;

public class Movement : MonoBehaviour 
{
	
	public float speed,rot,rmic;
	
	void Start () 
	{


		rmic = transform.eulerAngles.y;
		speed = 0.2f;

	}
	void Update () 
	{
		rmic+= rot;
		transform.Translate(0,0,speed);
		// Only yaw is kept; x and z rotation are forced to zero.
		transform.localEulerAngles = new Vector3(0,rmic,0);
	}
		
	void OnTriggerEnter(Collider c)
	{
		if(c.name == "gard")
		{
			rot = -0.3f;
				
		}else
		if(c.name == "gard1")
		{
			rot = +0.3f;				
		}
	}
	void OnTriggerExit(Collider c)
	{			
		if(c.name == "gard" || c.name == "gard1")
		{
			rot = 0f;	
		}	
	}


 }
