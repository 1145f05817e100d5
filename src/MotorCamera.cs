using UnityEngine;

/// <summary>
/// The race camera on "Main Camera": it follows target from one of four views and looks at it.
/// BtnAction (cameraGUI) moves Switch on directly; MotorControl's camera button asks for the next
/// view through c_char.
/// </summary>
public class MotorCamera : MonoBehaviour {

	public static int Switch;
	public static bool c_char;
	public Transform target;
	
	// Offsets in the target's own space: behind, farther behind, on the bike, above.
	public Vector3[] pozitii = new Vector3[]{new Vector3(0,40,-120), new Vector3(0,60,-240), new Vector3(0,30,5), new Vector3(0,300,-20)};
	
	void LateUpdate () {
		// A pending request is one change of view, wrapping from 3 back to 0 as BtnAction does.
		if(c_char)
		{
			Switch++;
			if(Switch>3)Switch=0;
			c_char=false;
		}
		transform.position = target.TransformPoint(pozitii[Switch]);
		transform.LookAt(target);
	}
}
