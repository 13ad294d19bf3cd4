using UnityEngine;

public class BasementDoorManager : MonoBehaviour {

    Obj objScriptCrowbar;

    Obj objScriptGreenKey;

    public GameObject endPanel;

    public GameObject desWood1;
    public GameObject desWood2;
    public GameObject padLock;

    bool woodDestory;

    bool playerHere;

    public float distance;

    public Transform player;

    public bool openDoor;

    // Use this for initialization
    void Start () {

        endPanel.SetActive(false);

        objScriptCrowbar = GameObject.Find("Crowbar").GetComponent<Obj>();

        objScriptGreenKey = GameObject.Find("GreenKey").GetComponent<Obj>();

        player = GameObject.Find("Player").GetComponent<Transform>();
    }
	
	// Update is called once per frame
	void Update () {

        distance = Vector3.Distance(player.position, this.transform.position);

        if (CnControls.CnInputManager.GetButtonDown("take"))
        {
            print("sol tık");

            // The crowbar must be the carried object and the player within 6 units. Adding
            // Rigidbodies lets the boards fall.
            if (objScriptCrowbar.movingObj == "Crowbar" && playerHere)
            {

                woodDestory = true;
                desWood1.AddComponent<Rigidbody>();
                desWood2.AddComponent<Rigidbody>();
            }
            // The green key only counts after the boards have come down.
            if (woodDestory && objScriptGreenKey.movingObj == "GreenKey" && playerHere)
            {
                openDoor = true;
            }
        }

        // playerHere is updated after the press check, so a press uses the previous frame's
        // distance.
        if (distance < 6)
        {
            playerHere = true;
        }
        else
        {
            playerHere = false;
        }

        // openDoor is never reset. This runs once the player is within 6 units and the padlock
        // has no Rigidbody yet, and the end panel appears 1 second later.
        if (openDoor && playerHere && padLock.GetComponent<Rigidbody>() == null)
        {
            padLock.AddComponent<Rigidbody>();

            Invoke("goInside", 1);
        }

    }

    void goInside()
    {

        endPanel.SetActive(true);
    }
}
