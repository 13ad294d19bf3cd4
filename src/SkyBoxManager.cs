/*
 * Picks one of two skybox materials with equal chance, since the int Range excludes 2, and makes
 * it the scene skybox.
 */
using UnityEngine;

public class SkyBoxManager : MonoBehaviour {
	public Material skybox;
	public Material skybox2;

	int randCount;
	// Use this for initialization
	void Start () 
	{
		randCount = Random.Range(0, 2);
		if (randCount == 0)
		{
			skybox.SetInt("Rotation", 1);
			RenderSettings.skybox = skybox;
		}
		else 
		{
			skybox2.SetInt("Rotation", 1);
			RenderSettings.skybox = skybox2;
		}
	}
}
