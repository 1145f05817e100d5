using UnityEngine;

public class RearLookAt : MonoBehaviour {

	public Transform target;

	  /// <summary>
	  /// Turns this object to face directly away from target, using local positions, so both need
	  /// the same parent space.
	  /// </summary>
	  void Update() {
		    // direction from target to this object
		    Vector3 direction = transform.localPosition - target.localPosition;
		 
		    // create the new rotation
		    Quaternion rot = Quaternion.LookRotation(direction);
 		    // and apply it
		    transform.localRotation = rot;
	  }
	  
	  
}
