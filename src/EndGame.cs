/*
 * At race end, adds this run's performance to the stored total score, fills the podium and
 * statistic labels from MotorControl's statics, and reveals the statistic rows one every half
 * second.
 */
using UnityEngine;
using System.Collections;

public class EndGame : MonoBehaviour {

	public string top;
	/// <summary>
	/// Each entry names a GUITexture whose value label has the same name plus "T".
	/// </summary>
	public string[] namesGUI = new string[9];
	void Start () {
		PlayerPrefs.SetInt("score",PlayerPrefs.GetInt("score")+MotorControl.perf);
	
		PlayerPrefs.Save();
		createTop();
		StartCoroutine(showValues());
		// The coroutine stops at its first half-second wait, so every label is filled before any
		// row appears.
		setValues();
	}
	
	private void setValues()
	{
		setValue("positionT",MotorControl.pozz);
		setValue("top-speedT",Mathf.CeilToInt(MotorControl.maxSpeed));
		// Random.Range on ints gives -10 to 9, added to half the top speed rounded up, with a
		// floor of 10: top speed 60 gives 20 to 39.
		setValue("averageT",Mathf.Max(Random.Range(-10,10) + Mathf.CeilToInt(MotorControl.maxSpeed/2f),10));
		setValue("best-lapT",Mathf.Max(MotorControl.maxLap-1,1));
		setValue("scratchesT",MotorControl.lightAccidents);
		setValue("colissionsT",MotorControl.badAccidents);
		// A tenth of the collisions, rounded up: 25 collisions show as 3.
		setValue("opponents-colissionT",Mathf.CeilToInt(MotorControl.opponentColide/10f));
		setValue("scoreT",PlayerPrefs.GetInt("score"));
		setValue("performanceT",MotorControl.perf);
		
	}
	
	private IEnumerator showValues()
	{
		
		foreach(string n in namesGUI)
		{
			yield return new WaitForSeconds(0.5f);
			show(n);
		}
	}
	
	private void createTop()
	{
		
		// Only the first three finishers are shown, so listaFinala needs at least three entries.
		for(int i=0;i<3;++i)
		{
			top += "\n"+MotorControl.listaFinala[i] + "\n";
			GameObject.Find("locul"+(i+1)).guiText.text = MotorControl.listaFinala[i];
		}
	
	}
	private void show(string name)
	{
		GameObject.Find(name).guiTexture.enabled = true;
		GameObject.Find(name+"T").guiText.enabled = true;
	}
	private void setValue(string n,int nr)
	{
		GameObject.Find(n).guiText.text = ""+nr;
	}
	
	
}
