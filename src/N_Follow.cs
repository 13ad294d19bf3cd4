/*
 * Drives a pursuing character with a NavMeshAgent. Each frame, Update measures its distance to the
 * player and, beyond 10 units, patrols random points: the outer set while the door is closed, the
 * inner set once it is open. Within 10 units it chases, and each new chase raises a stage that
 * swaps the active model and its speed (5, 8 or 11). Getting close enough counts as a catch, which
 * shows a panel and pauses time, while bullet hits can stop it for a while. Invoke callbacks and
 * RespawnBTN reset the flags that keep each of these steps to once per event.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class N_Follow : MonoBehaviour 
{
	/// <summary>
	/// Countdown that runs while the player is out of range during a chase. The chase ends below 2,
	/// so from 10 it lasts about 8 seconds, and patrolling resets it to 10.
	/// </summary>
	public float nFollowTime=10f;
	
	public GameObject fxRed;
	public GameObject fxGreen;	
		
	public Transform playerStartPoint;
	public Transform neighborStartPoint;



	public Transform player;
	public Transform[] patrolPoint;
	public Transform[] patrolPointIN;
	public Transform NeighborHead;
	
	public GameObject devilObj;
	public GameObject BunnyObj;
	public GameObject FrankesteinObj;
	
	public Animator nAnim;
	
	public float distance;
	public float patrolDistance;
	public float headDistance;
	private int randCount;
	
	private bool follow;
	private bool callPatrol;
	private int deadPoint;

		
	/// <summary>
	/// Counts chase starts, and stageUpper lets it rise only once per chase. For example, the third
	/// chase gives stage 3, which turns on the Frankenstein model at speed 8, and 6 or more gives
	/// the devil model.
	/// </summary>
	private int stage;


	public GameObject CaughtPanel;

	private bool Clicable;
	
	private bool stageUpper=true;
	
	private AudioSource audioSource;
	
	public AudioClip ActionSong;
	public AudioClip CaughtSong;    

	private bool alive; 
	

	private bool musictrue=true;
	private bool caughtMusic=true;
	
	public DoorOpenScript oDoorScript;
	
	
	void Start()
	{
		alive =true;
		
        // Replaces whatever was assigned in the inspector with the first DoorOpenScript in the
        // scene.
        oDoorScript=FindObjectOfType<DoorOpenScript>();
		
		Time.timeScale=1;
		CaughtPanel.SetActive(false);		
		
		fxGreen.SetActive(false);
		fxRed.SetActive(false);
		
		
		randCount=UnityEngine.Random.Range(0,patrolPoint.Length);
		stage=0;
		
		BunnyObj.SetActive(true);
		devilObj.SetActive(false);
		FrankesteinObj.SetActive(false);

		audioSource = GetComponent<AudioSource>();

		
}
	
	
	void Update()
	{
		
		headDistance=Vector3.Distance(NeighborHead.position, player.position);
		
		// While the caught panel is shown, closeSound is started again every frame and mutes the
		// audio after 1.4 s.
		if(CaughtPanel.activeInHierarchy){
			
			StartCoroutine("closeSound");
			
		}else{
			
			audioSource.volume=1;
			Time.timeScale=1;
			
		}
		
		distance=Vector3.Distance(player.transform.position, transform.position);
	
		
		if(oDoorScript.doorOpen==false){
			patrolDistance=Vector3.Distance(patrolPoint[randCount].transform.position, transform.position);	
		}else{
			patrolDistance=Vector3.Distance(patrolPointIN[randCount].transform.position, transform.position);	
		}

		
		if(distance > 10 && follow == false)
			{
			nFollowTime=10;
			
			// Near a patrol point it stands idle, and callPatrol makes sure only one newPatrol is
			// scheduled, 3 s later.
			if(patrolDistance <= 5){
				nAnim.SetTrigger("idle");				
				if(callPatrol == false){
					Invoke("newPatrol", 3);
					callPatrol=true;
				}
				
				GetComponent<NavMeshAgent>().speed=0;
			
			}else if (oDoorScript.doorOpen==false){
			GetComponent<NavMeshAgent>().destination = patrolPoint[randCount].position;
			GetComponent<NavMeshAgent>().speed=2;
			nAnim.SetTrigger("walk");
		}else if (oDoorScript.doorOpen==true){
			GetComponent<NavMeshAgent>().destination = patrolPointIN[randCount].position;
			GetComponent<NavMeshAgent>().speed=2;
			nAnim.SetTrigger("walk");
		}
		}
			
		
		if(distance < 10 && alive == true){

				
		// musictrue stops the action clip from restarting every frame, and openMusic re-arms it
		// once the clip's length has passed.
		if(musictrue==true){		
		audioSource.clip = ActionSong;
		audioSource.Play();
		musictrue=false;
		Invoke("openMusic", audioSource.clip.length);
}

		
			follow = true;
			GetComponent<NavMeshAgent>().destination = player.position;

		if(BunnyObj.activeSelf == true){
		GetComponent<NavMeshAgent>().speed=5;
				}
			
		if(FrankesteinObj.activeSelf == true){
		GetComponent<NavMeshAgent>().speed=8;
				}

		if(devilObj.activeSelf == true){
		GetComponent<NavMeshAgent>().speed=11;
				}
	
		nAnim.SetTrigger("run");
		
		if(stageUpper == true){ 
		stage++;
		stageUpper = false;
		}
	}
 		else if(distance > 10 && nFollowTime > 2 && follow == true && alive == true){
		       
		       // Keeps chasing at speed 5 after the player leaves range, counting down
		       // nFollowTime.
		       nFollowTime-=Time.deltaTime;
			GetComponent<NavMeshAgent>().destination = player.position;
			GetComponent<NavMeshAgent>().speed=5;
			nAnim.SetTrigger("run");
		}
	// Ends the chase and re-arms stageUpper, so the next chase raises the stage again.
	if(nFollowTime<2){
		follow = false;
		stageUpper=true;
	}
		
	if(stage>=3 && stage <=5){ 
		
		fxGreen.SetActive(true);
		BunnyObj.SetActive(false);
		devilObj.SetActive(false);
		FrankesteinObj.SetActive(true);

	}
 		if(stage>=6){	
		fxRed.SetActive(true);
		BunnyObj.SetActive(false);
		devilObj.SetActive(true);			
		FrankesteinObj.SetActive(false);

	}
 		
		
		// && binds tighter than ||, so either a body distance under 1.1 or a head distance under
		// 1.2 counts as a catch while alive.
		if(distance < 1.1f && alive == true || headDistance <1.2f && alive == true ){
	
	
		// caughtMusic limits the sound, the pause 1.5 s later and the ad call to one per catch,
		// and RespawnBTN re-arms it.
		if(caughtMusic == true){
		audioSource.PlayOneShot(CaughtSong, 1);
		caughtMusic = false;
		Invoke("timeScale", 1.5f);
        ReklamScript.InsterstitialGoster();
		}
		
		CaughtPanel.SetActive(true);
		Clicable=true;

		}
		

			
		// After 10 bullet hits it halts and plays the dead animation, and NoDead revives it after
		// nFollowTime + 3 seconds.
		if(deadPoint >= 10 && alive == true){		
		Invoke("NoDead", nFollowTime+3);
		alive = false;
		GetComponent<NavMeshAgent>().speed=0;
		print ("BEN ÇALIŞYIORUM");
		nAnim.SetTrigger("dead");
			}
}

	

	public void NoDead(){
	
		GetComponent<NavMeshAgent>().speed=2;
		nAnim.SetTrigger("idle");
		alive=true;
		deadPoint = 0;

	}

	
	public void timeScale(){		
		Time.timeScale=0;
	}
 
		public void openMusic(){	
		musictrue=true;
	}
	
	/// <summary>
	/// Clicable is only set by a catch. Setting nFollowTime to 0 ends the chase on the next frame,
	/// and the stage steps back by one.
	/// </summary>
	public void RespawnBTN(){
		
		if(Clicable){
		
		Clicable = false;
		caughtMusic = true;
		nFollowTime=0;
		stage--;

		Time.timeScale=1;
		
		player.position=playerStartPoint.position;
		transform.position = neighborStartPoint.position;
		
		CaughtPanel.SetActive(false);
			
		
			if(oDoorScript.doorOpen==false){
			randCount=UnityEngine.Random.Range(0,patrolPoint.Length);
			}else{
			randCount=UnityEngine.Random.Range(0,patrolPointIN.Length);					
			}
			
		audioSource.clip=null;
		musictrue=true;
		
	}

	}


	void OnCollisionEnter(Collision col)
	{
		if (col.collider.tag == "bullet")
		{
		// Counts each collision with an object tagged "bullet" toward the stop at 10 hits.
		deadPoint++;
		
		}
	}
		
	public void endGameRestartBTN(){ //Level Yeniden Başlatıyor. Galip gelindikten sonra çıkan butonun fonksiyonu
		Application.LoadLevel("mainscene");
	}
	
	public IEnumerator closeSound(){
		
		yield return new WaitForSeconds(1.4f);
		audioSource.volume=0;
		
	}
	
	/// <summary>
	/// Clears callPatrol so the next arrival can schedule again, and picks an index from the array
	/// that matches the current door state.
	/// </summary>
	public void newPatrol(){
		callPatrol = false;
		
		if(oDoorScript.doorOpen==false){
		randCount=UnityEngine.Random.Range(0,patrolPoint.Length);
		}else{
		randCount=UnityEngine.Random.Range(0,patrolPointIN.Length);					
		}

	}
}
