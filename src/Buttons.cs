using UnityEngine;

public class Buttons : MonoBehaviour
{
    private GameObject tutorialPanel;

    // Start is called before the first frame update
    void Start()
    {
        ReklamScript.BannerGoster();
    }
   
    public void StartBTN()
    {
        // Must match a scene name in the build settings.
        Application.LoadLevel("mainscene");
        ReklamScript.BannerGoster();
    }
}
