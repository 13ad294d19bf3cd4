/*
 * Plays scene 2 as the player: walking, looking and jumping, the crosshair's sprite, carrying and
 * throwing the axe, firing and throwing the shotgun, and the skybox choice. Each test chains the
 * Play helpers, so every input lasts exactly the frames those helpers give it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : Play
{
	[Fact]
	public void PlayerWalksLooksAndJumpsOnlyFromTheGround()
	{
		Launch(2);
		Walk(0.5f);
		// Half a second of full forward input moves the player one unit along z.
		Near(new Vector3(0, 0, 1), Player.position);
		Turn(45);
		Walk(0.5f, "Vertical", -1);
		Near(new Vector3(-1, 0, 1), Player.position);
		Turn(0, -100);
		// With no turn input, the body still faces +x, and a -100 pitch input leaves the camera 85
		// degrees below horizontal.
		Near(new Vector3(1, 0, 0), Player.forward);
		Assert.Equal(-System.MathF.Sin(85 * Mathf.Deg2Rad), GameObject.Find("Main Camera").transform.forward.y, 2);
		Press("Space");
		Engine.Run(0.1f);
		Assert.True(Player.position.y > 0.5f);
		// Pressing jump again while in the air must not lift the player, so it lands back at
		// height 0 within 0.9 more seconds.
		Press("jump");
		Engine.Run(0.9f);
		Assert.Equal(0, Player.position.y);
	}

	[Fact]
	public void CrosshairShowsWhatTheCameraLooksAt()
	{
		Launch(2);
		var crosshair = Get<Image>("Crosshair");
		Assert.Equal("crossBig", crosshair.sprite.name);
		Turn(-45);
		Assert.Equal("crossLittle", crosshair.sprite.name);
		Turn(90);
		Assert.Equal("crossBig", crosshair.sprite.name);
		Turn(-45);
		Press("take");
		Engine.Frame();
		Assert.Equal("croosSelected", crosshair.sprite.name);
	}

	[Fact]
	public void ItemIsPickedUpCarriedAndThrownWithASound()
	{
		Launch(2);
		var axe = Get<Obj>("Axe");
		Press("E");
		Assert.Equal("Axe", axe.movingObj);
		Turn(45);
		Near(new Vector3(2, 1, 0), axe.transform.position);
		Press("throw");
		Assert.False(axe.beingCarried);
		Assert.Contains(axe.GetComponent<AudioSource>().clip.name, new[] { "AxeSound1", "AxeSound2" });
		Engine.Run(0.5f);
		Assert.Equal(0, axe.transform.position.y);
		Assert.True(axe.transform.position.x > 3);
	}

	[Fact]
	public void ItemIsOnlyTakenInReachAndInSightAndDropsInATrigger()
	{
		Launch(2);
		var axe = Get<Obj>("Axe");
		Turn(-45);
		Press("take");
		Turn(0, 45);
		Press("take");
		Press("E");
		Assert.DoesNotContain("Exception", output.ToString());
		Assert.False(axe.beingCarried || Get<GunManager>("Player").Carried);
		Assert.Null(Get<Animator>("InnerDoor").trigger);
		Turn(0, -42.5f);
		Turn(45);
		Walk(0.5f, "Vertical", -1);
		// After backing away for 0.5 seconds the axe is out of reach, and walking forward again
		// brings it back within reach.
		Press("take");
		Assert.False(axe.beingCarried);
		Walk(0.5f);
		Press("take");
		Assert.True(axe.beingCarried);
		// Turning carries the axe into a trigger, and the axe is dropped by the next frame.
		Turn(67.5f);
		Engine.Frame();
		Assert.False(axe.beingCarried);
		Engine.Run(0.5f);
		Assert.Equal(0, axe.transform.position.y);
	}

	[Fact]
	public void ShotgunFiresTenRoundsAndGoesBackWhenThrown()
	{
		Launch(2);
		var ammo = Get<Text>("AmmoText");
		Turn(45);
		Press("take");
		Engine.Frame();
		Assert.NotNull(GameObject.Find("GunMesh"));
		Assert.Equal("Ammo:10", ammo.text);
		Press("take");
		Engine.Run(0.1f);
		Assert.True(GameObject.Find("Bullet").transform.position.x > 1.5f);
		Assert.Equal("fireSound", Get<AudioSource>("Player").oneShot.name);
		// The first shot plus these ten presses produce only ten bullets, so a press with no ammo
		// left fires nothing.
		for (int i = 0; i < 10; i++)
			Press("take");
		Assert.Equal("Ammo:0", ammo.text);
		Assert.Equal(10, Engine.objects.FindAll(g => g.name == "Bullet").Count);
		Press("throw");
		var shotgun = GameObject.Find("Shotgun");
		Assert.False(shotgun.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal("", ammo.text);
		Assert.Null(GameObject.Find("GunMesh"));
	}

	[Fact]
	public void SkyIsOneOfTheTwoMaterials()
	{
		Launch(2);
		var sky = Get<SkyBoxManager>("Sky");
		Assert.Contains(RenderSettings.skybox, new[] { sky.skybox, sky.skybox2 });
	}
}
