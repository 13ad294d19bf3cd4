/*
 * Opens or closes the door when the player presses E or "take" within 3 units while aiming at a
 * Door-tagged object, or on its own when the Neighbor is within 3 units. Update decides when to
 * toggle, DoorControl plays the animation and sound, and boolControl, invoked a second later,
 * flips the state and re-arms input.
 */
using UnityEngine;
using CnControls;

public class DoorScript : MonoBehaviour {

	Animator anim;
	P_Raycast pRay;
	Transform neighbor;
	float distance;
	float neighborDistance;
	bool doorOpen;
	bool waitBool = true;
	float timer;
	bool timerDown;
	AudioSource audioS;
	public AudioClip doorSound;
	
	// Use this for initialization
	void Start () {
		audioS = GetComponent<AudioSource>();
		neighbor = GameObject.Find("Neighbor").GetComponent<Transform>();
		pRay = FindObjectOfType<P_Raycast>();
		anim = GetComponent<Animator>();
		timer = 0.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		distance = Vector3.Distance(transform.position, pRay.transform.position);
		neighborDistance = Vector3.Distance(transform.position, neighbor.position);
		// Because && binds tighter than ||, each Neighbor clause stands alone: it needs no key
		// press, only waitBool and a timer at or below zero.
		if ((Input.GetKeyDown(KeyCode.E)) && distance <= 3 && pRay.hit.transform != null && pRay.hit.transform.tag == "Door" && waitBool || (waitBool && neighborDistance <= 3 && timer <= 0) 
			||
			(CnInputManager.GetButtonDown("take")) && distance <= 3 && pRay.hit.transform != null && pRay.hit.transform.tag == "Door" && waitBool || waitBool && neighborDistance <= 3 && timer <= 0) 
		{ 
			// The 3-second timer keeps the Neighbor from toggling the door again as soon as
			// boolControl re-arms it.
			timer = 3.0f;
			DoorControl();
			waitBool = false;
			timerDown = true;
		}

		if (timerDown) {
			timer -= Time.deltaTime;
		}

		if (timer < 0) {
			timerDown = false;
		}
	}

	void DoorControl()
	{
		if(!doorOpen)
		{
			anim.SetTrigger("open");
			Invoke("boolControl", 1.0f);
		}
		else
		{
			anim.SetTrigger("close");
			Invoke("boolControl", 1.0f);
		}

		if (distance <= 8){
			audioS.PlayOneShot(doorSound, 1f);
		}
	}

	void boolControl ()
	{
		if(!(doorOpen)){
			waitBool = true;
			doorOpen = true;
		}else
		{
			waitBool = true;
			doorOpen = false;
		}
	}
}
