using UnityEngine;

public class SkyBoxManager : MonoBehaviour {
	public Material skybox = RenderSettings.skybox;
	public Material skybox2 = RenderSettings.skybox;

	/// <summary>
	/// Range with ints excludes the upper bound, so this is 0 or 1.
	/// </summary>
	int randCount = Random.Range(0, 2);
	// Use this for initialization
	void Start () 
	{
		if (randCount == 0)
		{
			skybox.SetInt("Rotation", 1);
			RenderSettings.skybox = skybox;
		}
		else 
		{
			skybox.SetInt("Rotation", 1);
			RenderSettings.skybox = skybox2;
		}
	}
}
