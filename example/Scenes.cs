// The host's scenes, built from code; art and sound are blank placeholders with a name (and a length).
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// Clearing first lets Register run again without duplicates. The order fixes the indices
		// (splash 0, menu 1, mainscene 2), which Launch and LoadLevelAsync use, while LoadLevel
		// looks scenes up by name.
		Engine.scenes.Clear();
		Engine.scenes.Add(("splash", Splash));
		Engine.scenes.Add(("menu", Menu));
		Engine.scenes.Add(("mainscene", MainScene));
	}

	static void Splash() => new GameObject("Splash").AddComponent<NextLevelSplash>().İlkSahneİsmi = "menu";

	static void Menu()
	{
		new GameObject("Buttons").AddComponent<Buttons>();
		new GameObject("Tutorial").AddComponent<TutorialSc>().tutorialPanel = new GameObject("TutorialPanel");
		var loader = new GameObject("Loader").AddComponent<SceneLoader>();
		// Both fields are private, so Serialize sets them by reflection; 2 is the index of
		// mainscene in Register.
		Serialize(loader, "scene", 2);
		Serialize(loader, "loadingText", new GameObject("LoadingText").AddComponent<Text>());
		loader.nAnim = new GameObject("DancingNeighbor").AddComponent<Animator>();
		Music();
	}

	static void MainScene()
	{
		var player = Make("Player", 0, 0, 0);
		player.AddComponent<CharacterController>();
		var fps = player.AddComponent<FpsController>();
		var gun = player.AddComponent<GunManager>();
		player.AddComponent<AudioSource>();
		// The camera is the player's child, so it follows the player's moves and turns.
		fps.cam = Make("Main Camera", 0, 1, 0, player.transform);
		var ray = fps.cam.AddComponent<P_Raycast>();
		ray.fpsCam = fps.cam.AddComponent<Camera>();
		ray.crosshair = new GameObject("Crosshair").AddComponent<Image>();
		(ray.crossLittle, ray.crossBig, ray.croosSelected) = (new Sprite { name = "crossLittle" }, new Sprite { name = "crossBig" }, new Sprite { name = "croosSelected" });
		// World (0, 1, 0.6) puts the spawn 0.6 ahead of the camera, and as the camera's child it
		// turns with it.
		gun.bulletSpawn = Make("BulletSpawn", 0, 1, 0.6f, fps.cam.transform).transform;
		// The GameObject constructor adds every new object to the scene list, so the bullet is
		// taken out below; clones made by Instantiate go back in.
		gun.Bullet = new GameObject("Bullet") { tag = "bullet" };
		Engine.objects.Remove(gun.Bullet); // a prefab: an asset, not in the scene
		// Not kinematic, so Physics.Simulate pulls each clone down; a 0.1 clone touches a default
		// 0.5 collider once the centres are under 0.6 apart.
		gun.Bullet.AddComponent<Rigidbody>();
		gun.Bullet.AddComponent<Collider>().radius = 0.1f;
		gun.fireSound = Clip("fireSound", 0.5f);
		gun.textAmmo = new GameObject("AmmoText").AddComponent<Text>();
		gun.spawnPoint = Make("GunSpawnPoint", 2, 1, 0).transform;
		var shotgun = Item("Shotgun", 2, 0).AddComponent<ObjShotgun>();
		shotgun.GunMesh = Make("GunMesh", 0.3f, 0.8f, 0.5f, fps.cam.transform);
		gun.RealGun = shotgun.gameObject;
		Make("Wall", -2, 1, 0).AddComponent<Collider>();
		// A trigger: contacts with it send OnTriggerEnter rather than OnCollisionEnter.
		Make("Trigger", 1.5f, 1, -1.5f).AddComponent<Collider>().isTrigger = true;
		Door("InnerDoor", 0, -2.5f).AddComponent<DoorScript>().doorSound = Clip("doorSound", 1);
		// The front door's boards and padlock share its z of 8, and its leaf stands one unit
		// further, at z 9; the basement's boards sit at z -8.
		var front = Make("FrontDoor", 0, 1, 8).AddComponent<DoorOpenScript>();
		(front.desWood1, front.desWood2, front.padLock) = Boards("Front", 8);
		(front.tips1, front.tips2) = (new GameObject("Tips1"), new GameObject("Tips2"));
		Door("FrontDoorLeaf", 0, 9).AddComponent<OutDoorScript>().doorSound = Clip("doorSound", 1);
		var basement = Make("BasementDoor", 0, 1, -8).AddComponent<BasementDoorManager>();
		(basement.desWood1, basement.desWood2, basement.padLock) = Boards("Basement", -8);
		basement.endPanel = new GameObject("EndPanel");

		// Each of the four items lies kinematic at y 1 and gets two clips named after it, such as
		// AxeSound1 and AxeSound2.
		foreach (var (name, x, z) in new[] { ("Axe", 0, 2), ("RedKey", -2, 3), ("Crowbar", -2, -5), ("GreenKey", 2, -5) })
		{
			var obj = Item(name, x, z).AddComponent<Obj>();
			obj.soundToPlay = new[] { Clip(name + "Sound1", 1), Clip(name + "Sound2", 1) };
			obj.throwForce = 300;
		}

		var neighbor = Make("Neighbor", 15, 0, 15);
		neighbor.AddComponent<Collider>().radius = 1;
		neighbor.AddComponent<NavMeshAgent>();
		neighbor.AddComponent<AudioSource>();
		var follow = neighbor.AddComponent<N_Follow>();
		follow.nAnim = neighbor.AddComponent<Animator>();
		(follow.ActionSong, follow.CaughtSong) = (Clip("actionSong", 8), Clip("caughtSong", 2));
		follow.player = player.transform;
		// These are children of the neighbor, so they move with it as its NavMeshAgent walks it.
		follow.NeighborHead = Make("NeighborHead", 15, 1.5f, 15, neighbor.transform).transform;
		follow.BunnyObj = Make("Bunny", 15, 0, 15, neighbor.transform);
		follow.FrankesteinObj = Make("Frankenstein", 15, 0, 15, neighbor.transform);
		follow.devilObj = Make("Devil", 15, 0, 15, neighbor.transform);
		(follow.fxGreen, follow.fxRed) = (Make("FxGreen", 15, 0, 15, neighbor.transform), Make("FxRed", 15, 0, 15, neighbor.transform));
		follow.patrolPoint = new[] { Make("PatrolOut1", 15, 0, 27).transform, Make("PatrolOut2", 27, 0, 15).transform };
		follow.patrolPointIN = new[] { Make("PatrolIn1", 0, 0, 20).transform, Make("PatrolIn2", -8, 0, 20).transform };
		follow.playerStartPoint = Make("PlayerStartPoint", 0, 0, 0).transform;
		follow.neighborStartPoint = Make("NeighborStartPoint", 15, 0, 15).transform;
		follow.CaughtPanel = new GameObject("CaughtPanel");

		var sky = new GameObject("Sky").AddComponent<SkyBoxManager>();
		(sky.skybox, sky.skybox2) = (new Material { name = "skybox" }, new Material { name = "skybox2" });
		Music();
	}

	static void Music()
	{
		var music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		var manager = music.AddComponent<AudioManager>();
		(manager.tension1, manager.tension2) = (Clip("tension1", 4), Clip("tension2", 5));
	}

	/// <summary>
	/// The parent is set before the position, so x, y, z are world coordinates that Transform turns
	/// into a local offset, e.g. (0, 1, 0) for the camera under the player.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, Transform parent = null)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>A pickable thing lying still on a table until it is picked up.</summary>
	static GameObject Item(string name, float x, float z)
	{
		var item = Make(name, x, 1, z);
		item.AddComponent<Collider>();
		item.AddComponent<Rigidbody>().isKinematic = true;
		item.AddComponent<AudioSource>();
		return item;
	}

	static GameObject Door(string name, float x, float z)
	{
		var door = Make(name, x, 1, z);
		door.tag = "Door";
		door.AddComponent<Collider>();
		door.AddComponent<Animator>();
		door.AddComponent<AudioSource>();
		return door;
	}

	/// <summary>
	/// Returned in the order the scripts take them: boards at x -1 and x 1, both at height 1.5,
	/// then the padlock at x 1.5, height 1.
	/// </summary>
	static (GameObject, GameObject, GameObject) Boards(string door, float z)
	{
		return (Make(door + "Board1", -1, 1.5f, z), Make(door + "Board2", 1, 1.5f, z), Make(door + "Padlock", 1.5f, 1, z));
	}

	/// <summary>
	/// The length sets how long AudioSource.isPlaying stays true after Play.
	/// </summary>
	static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

	/// <summary>Sets a private [SerializeField] field, as Unity's serializer does.</summary>
	static void Serialize(object script, string field, object value)
	{
		// Only non-public instance fields are searched, so the name must match such a field
		// exactly.
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
	}
}
