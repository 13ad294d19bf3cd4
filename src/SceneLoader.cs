/*
 * GoGame shows a pulsing "Loading..." text and triggers a "dance" animation, then after 3 seconds
 * loads the scene whose build index is in scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneLoader : MonoBehaviour {

	bool loadScene;
	[SerializeField] int scene;

	[SerializeField] 
	Text loadingText;
	public Animator nAnim;
	

	// Use this for initialization
	void Start () {
		loadingText.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {
		if (loadScene)
		{
			// PingPong moves the alpha from 0 to 1 and back every 2 seconds.
			loadingText.color = new Color(loadingText.color.r, loadingText.color.g, loadingText.color.b, Mathf.PingPong(Time.time, 1));
		}
	}
	IEnumerator LoadNewScene()
	{
		yield return new WaitForSeconds(3);

		AsyncOperation async = Application.LoadLevelAsync(scene);
			
		while(!async.isDone)
		{
			yield return null;
		}
	}

	public void GoGame()
	{
		// Keeps repeated clicks from starting a second load.
		if (!loadScene)
		{
			loadScene = true;
			loadingText.text = "Loading...";
			nAnim.SetTrigger("dance");
			StartCoroutine(LoadNewScene());
		}
	}
}
