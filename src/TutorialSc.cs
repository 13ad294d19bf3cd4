/*
 * Hides the tutorial panel when its play button calls PlayTutorialBTN.
 */
using UnityEngine;

public class TutorialSc : MonoBehaviour {

	public GameObject tutorialPanel;

	public void PlayTutorialBTN()
	{
		tutorialPanel.SetActive(false);
	}
}
