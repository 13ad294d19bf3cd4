/*
 * Lets the player pick up, carry and throw this object. When the player is within 2.5 units and
 * the P_Raycast hit has this object's name, E or "take" makes the body kinematic and parents it to
 * the camera. While the object is carried, movingObj holds its name, which the door scripts
 * compare against; otherwise movingObj is empty. Carrying ends when the object enters a trigger,
 * or on "throw", which also pushes it along the camera's forward axis and plays a random clip.
 */
using UnityEngine;
using CnControls;

public class Obj : MonoBehaviour {

    public Transform player;

    public Transform playerCam;

    bool hasPlayer;

    [HideInInspector]
    public bool beingCarried;

    public float throwForce = 10;

    public AudioClip[] soundToPlay;

    AudioSource audio;

    public int dmg;

    bool touched;

    public string movingObj;

    P_Raycast playerRay;

    // Use this for initialization
    void Start()
    {
        playerRay = FindObjectOfType<P_Raycast>();

        audio = GetComponent<AudioSource>();
        player = GameObject.Find("Player").GetComponent<Transform>();
        playerCam = GameObject.Find("Main Camera").GetComponent<Transform>();

    }

    //checks if the player is in range of picking up the object.
    void Update()
    {
        float distance = Vector3.Distance(this.gameObject.transform.position, player.position);

        if (distance <= 2.5f)
        {
            hasPlayer = true;
        }
        else
        {
            hasPlayer = false;
        }

        // The aimed-at test compares names, not references, so any object whose name equals the
        // hit's name passes.
        if ((hasPlayer && Input.GetKeyDown(KeyCode.E) && playerRay.hit.transform != null && playerRay.hit.transform.name == transform.name && hasPlayer) || (hasPlayer && CnInputManager.GetButtonDown("take") && playerRay.hit.transform != null && playerRay.hit.transform.name == transform.name))
        {
            GetComponent<Rigidbody>().isKinematic = true;
            transform.parent = playerCam;
            beingCarried = true;

            print("sa");
        }

        if (beingCarried)
        {
            movingObj = transform.name;

            print(movingObj);

            // touched is only set while the object is carried. A drop here restores physics but
            // adds no force, unlike a throw.
            if (touched)
            {
                GetComponent<Rigidbody>().isKinematic = false;
                transform.parent = null;
                beingCarried = false;
                touched = false;
            }

            if (CnInputManager.GetButtonDown("throw"))
            {
                GetComponent<Rigidbody>().isKinematic = false;
                transform.parent = null;
                beingCarried = false;
                // The force points along the camera's forward axis with magnitude throwForce, 10
                // unless changed in the Inspector.
                GetComponent<Rigidbody>().AddForce(playerCam.forward * throwForce);
                RandomAudio();
            }

        }
        else
        {

            movingObj = string.Empty;

        }

    }

    void RandomAudio()
    {
        // If a clip is still playing, a throw plays no new sound.
        if (audio.isPlaying)
            return;

        // Random.Range with ints excludes the upper bound, so with 3 clips the index is 0, 1 or 2.
        audio.clip = soundToPlay[Random.Range(0, soundToPlay.Length)];
        audio.Play();
    }

    /// <summary>
    /// Any trigger contact counts, because the method takes no collider parameter.
    /// </summary>
    void OnTriggerEnter()
    {
        if (beingCarried)
        {
            touched = true;
        }
    }



}
