/*
 * Lets the player pick up this shotgun by pressing E or "take" within 2.5 units while the player's
 * raycast hits an object with this one's name. Pickup hides this object, shows GunMesh and sets
 * GunManager.Carried.
 */
using UnityEngine;

public class ObjShotgun : MonoBehaviour {

	public GameObject GunMesh;

	public Transform player;
	public float throwForce = 10f;
	bool hasPlayer;
	GunManager gunManager;
	P_Raycast playerRay;

	void Start()
	{
		gunManager = FindObjectOfType<GunManager>();
		playerRay = FindObjectOfType<P_Raycast>();
		GunMesh.SetActive(false);
		player = GameObject.Find("Player").GetComponent<Transform>();
	}

	void Update()
	{
		float distanceToPlayer = Vector3.Distance(gameObject.transform.position, player.position);
		if (distanceToPlayer <= 2.5f)
		{
			hasPlayer = true;
		}
		else
		{
			hasPlayer = false;
		}

		if (hasPlayer && Input.GetKeyDown(KeyCode.E) && playerRay.hit.transform != null && playerRay.hit.transform.name == transform.name && hasPlayer || hasPlayer && CnControls.CnInputManager.GetButtonDown("take") && playerRay.hit.transform != null && playerRay.hit.transform.name == transform.name)
		{
			GetComponent<Rigidbody>().isKinematic = true;
			gameObject.SetActive(false);
			GunMesh.SetActive(true);
			gunManager.Carried = true;
		}

		// Once this object is deactivated its Update stops, so this only mirrors Carried while the
		// pickup is still in the world.
		if (gunManager.Carried)
		{
			GunMesh.SetActive(true);
		}
		else
		{
			GunMesh.SetActive(false);
		}
	}
}
