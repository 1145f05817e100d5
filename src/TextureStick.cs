/*
 * Colours each bike in players by setting the second material of its sportCoupe model to the
 * colour at the same index in culoare.
 */
using UnityEngine;

public class TextureStick : MonoBehaviour {
	public GameObject[] players;
	public Color32[] culoare = new Color32[10];
	
	void Start () {
		asignTexture();
		players = new GameObject[6];
	}
	
	private void asignTexture()
	{
		for(int i=0;i<players.Length;++i)
		{
		
			players[i].transform.FindChild("Sport Coupe").FindChild("sportCoupe").renderer.materials[1].color = culoare[i];
		}
	}
}
