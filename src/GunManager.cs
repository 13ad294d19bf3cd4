/*
 * While Carried is true, "take" fires a bullet from bulletSpawn at 13 units per second, using up
 * one of the 10 starting rounds. "throw" puts RealGun back in the world at spawnPoint as a
 * non-kinematic physics object and clears Carried and the ammo text.
 */
using UnityEngine;
using CnControls;
using UnityEngine.UI;

public class GunManager : MonoBehaviour {

	public bool Carried;

	public GameObject RealGun;

	public GameObject Bullet;

	public Transform spawnPoint;

	public Transform bulletSpawn;

	public P_Raycast pRay;

	public Text textAmmo;

	private int ammo;

	private AudioSource gunASource;

	public AudioClip fireSound;

	// Use this for initialization
	void Start () {

		gunASource = GetComponent<AudioSource> ();

		textAmmo.text = string.Empty;

		// Nothing in this class refills ammo, so after 10 shots the firing branch never runs
		// again.
		ammo = 10; 

		pRay = FindObjectOfType<P_Raycast> ();
	
	}
	
	// Update is called once per frame
	void Update () {

		// Throw is checked before fire, so if both buttons are pressed in the same frame, Carried
		// is already false and no bullet spawns.
		if (CnControls.CnInputManager.GetButtonDown("throw") && Carried) {
			
			RealGun.SetActive (true);

			RealGun.transform.position = spawnPoint.transform.position;

			RealGun.GetComponent<Rigidbody> ().isKinematic = false;

			Carried = false;

			textAmmo.text = string.Empty;

		}

		if (CnControls.CnInputManager.GetButtonDown("take") && Carried && ammo > 0) {

			GameObject clone = (GameObject)Instantiate (Bullet, bulletSpawn.transform.position, bulletSpawn.transform.rotation);

			// The clone takes bulletSpawn's rotation, so it flies along that transform's forward
			// axis.
			clone.GetComponent<Rigidbody> ().velocity = clone.transform.forward * 13f;

			ammo--;

			gunASource.PlayOneShot (fireSound, 1f);

		}

		if (Carried) {

			textAmmo.text = "Ammo:" + ammo;

		}

	}


}
