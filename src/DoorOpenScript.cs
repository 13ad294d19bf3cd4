/*
 * Opens the basement-level door in three steps while the player is within 6 units: pressing "take"
 * with the axe in hand drops the two wood planks, pressing it again with the red key in hand sets
 * openDoor, and the padlock is then dropped once and doorOpen is set. OutDoorScript reads
 * doorOpen. Each frame, two tip objects are switched to show the next step.
 */
using UnityEngine;

public class DoorOpenScript : MonoBehaviour {

    Obj objScriptAxe;

    Obj objScriptRedKey;

    public GameObject desWood1;
    public GameObject desWood2;
    public GameObject padLock;

    bool woodDestory;

    bool playerHere;

    public float distance;

    public Transform player;

    public bool openDoor;

    public bool doorOpen;

    public GameObject tips1;
    public GameObject tips2;

    // Use this for initialization
    void Start () {

        objScriptAxe = GameObject.Find("Axe").GetComponent<Obj>();

        objScriptRedKey = GameObject.Find("RedKey").GetComponent<Obj>();

        player = GameObject.Find("Player").GetComponent<Transform>();
    }
	
	// Update is called once per frame
	void Update () {

        distance = Vector3.Distance(player.position, this.transform.position);

        if (CnControls.CnInputManager.GetButtonDown("take"))
        {
            print("sol tık");

            // movingObj equals an object's name only while that object is carried. playerHere
            // still holds last frame's value here, because it is refreshed after the input block.
            if (objScriptAxe.movingObj == "Axe" && playerHere)
            {

                woodDestory = true;
                desWood1.AddComponent<Rigidbody>();
                desWood2.AddComponent<Rigidbody>();
            }
            if (woodDestory && objScriptRedKey.movingObj == "RedKey" && playerHere)
            {
                openDoor = true;
            }
        }

        if (distance < 6)
        {
            playerHere = true;
        }
        else
        {
            playerHere = false;

        }

        // The doorOpen check makes this run only once, so the padlock gets a single Rigidbody.
        if (openDoor && playerHere && !doorOpen)
        {
            padLock.AddComponent<Rigidbody>();

            doorOpen = true;
        }

        // Near the closed door, tips1 shows before the planks fall and tips2 after. Both are
        // hidden once the door is open or the player is 6 or more units away.
        if (doorOpen)
        {

            tips2.SetActive(false);
            tips1.SetActive(false);

        }
        else if(playerHere)
        {
            if (woodDestory)
            {
                tips2.SetActive(true);
                tips1.SetActive(false);
            }else
            {
                tips2.SetActive(false);
                tips1.SetActive(true);
            }

        }
        else
        {
            tips2.SetActive(false);
            tips1.SetActive(false);
        }

    }

}
