using UnityEngine;
using System.Collections;

public class NextLevelSplash : MonoBehaviour {

	public string İlkSahneİsmi;

	// Use this for initialization
	void Start () {
	
		StartCoroutine("NextLevel");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Holds the splash five seconds, then loads the named first scene.
	/// </summary>
	public IEnumerator NextLevel(){
		yield return new WaitForSeconds(5f);
		Application.LoadLevel(İlkSahneİsmi);
	}
}
