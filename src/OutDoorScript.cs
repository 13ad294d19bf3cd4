using UnityEngine;

public class OutDoorScript : MonoBehaviour {

	private Animator anim;

	private P_Raycast pRay;

	private Transform neighbor;

	private float distance;

	private float neighborDistance;

	private bool doorOpen;

	private bool waitBool = true;

	private float timer;

	private bool timerDown;

	private AudioSource audioS;

	public AudioClip doorSound;

    DoorOpenScript dOpenScript;

	// Use this for initialization
	void Start () {

        dOpenScript = FindObjectOfType<DoorOpenScript>();

        audioS = GetComponent<AudioSource> ();

		neighbor = GameObject.Find ("Neighbor").GetComponent<Transform> ();

		pRay = FindObjectOfType<P_Raycast> ();

		anim = GetComponent<Animator> ();

		timer = 0;

	
	}
	
	// Update is called once per frame
	void Update () {

		distance = Vector3.Distance (this.transform.position, pRay.transform.position);
		neighborDistance = Vector3.Distance (this.transform.position, neighbor.position);

		// Player input needs a distance of 3 or less and a hit tagged "Door". Neighbor within 3
		// triggers it automatically once the timer has run out. waitBool blocks both until
		// boolControl runs; a try while the front door is locked starts nothing and leaves it set.
		if ((Input.GetKeyDown (KeyCode.E) && distance <= 3 && pRay.hit.transform != null && pRay.hit.transform.tag == "Door" && waitBool) 
            || (waitBool && neighborDistance <= 3 && timer <= 0 )
            ||(CnControls.CnInputManager.GetButtonDown("take") && distance <= 3 && pRay.hit.transform != null && pRay.hit.transform.tag == "Door" && waitBool)
            || (waitBool && neighborDistance <= 3 && timer <= 0)) {

			// This is a 3-second wait before Neighbor can trigger again.
			timer = 3;

			DoorControl ();
	
			waitBool = !dOpenScript.doorOpen;

			timerDown = true;

		}


		if (timerDown) {
		
			timer -= Time.deltaTime;

		}

		// Counting stops once timer is negative. It stays below zero until the next trigger, so
		// Neighbor's check passes.
		if (timer < 0) {

			timerDown = false;

		}

	}



	void DoorControl(){

        // Animation and sound only happen after DoorOpenScript has set doorOpen.
        if(dOpenScript.doorOpen){

		if(!doorOpen){
			
				anim.SetTrigger ("open");

				// After 1 second, boolControl flips doorOpen and sets waitBool again.
				Invoke ("boolControl", 1);

		}else{
			
				anim.SetTrigger ("close");

				Invoke ("boolControl", 1);
			}
		
		// The sound only plays if the player was within 8 units.
		if (distance <= 8) {
			
				audioS.PlayOneShot (doorSound, 1);
			}
        }

	}

	void boolControl(){

		if (!doorOpen) {

			waitBool = true;

			doorOpen = true;

		} else {

			waitBool = true;

			doorOpen = false;

		}

	}

}
