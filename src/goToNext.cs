using UnityEngine;

public class goToNext : MonoBehaviour {
	public float timp ;
	public bool du = true  ;
void Update()	
{	timp += Time.deltaTime ;
		// Loads "preloader" once, after 1.5 seconds, and du stops it loading again.
		if (du == true && timp>1.5) {Application.LoadLevel("preloader"); du = false ;}
	}
}
