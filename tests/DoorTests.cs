/*
 * Plays the main scene, index 2, through scripted turns, walks and presses, and checks the doors.
 * The inner door must open and close by key or for the neighbor. The front door's boards and
 * padlock must yield to the axe then the red key, and its leaf must open only once unlocked. The
 * basement must yield to the crowbar then the green key, ending in a restart.
 */
using UnityEngine;
using Xunit;

public class DoorTests : Play
{
	[Fact]
	public void InnerDoorOpensAndClosesWithinThreeUnits()
	{
		Launch(2);
		var door = Get<Animator>("InnerDoor");
		Turn(90);
		Press("E");
		Assert.Equal("open", door.trigger);
		Assert.Equal("doorSound", door.GetComponent<AudioSource>().oneShot.name);
		Engine.Run(1.1f);
		Press("take");
		Assert.Equal("close", door.trigger);
		Engine.Run(1.1f);
		Walk(0.5f, "Vertical", -1);
		Press("E");
		Assert.Equal("close", door.trigger);
	}

	[Fact]
	public void NeighborOpensTheInnerDoorAtMostEveryThreeSeconds()
	{
		Launch(2);
		var door = Get<Animator>("InnerDoor");
		var neighbor = GameObject.Find("Neighbor").transform;
		// The neighbor is put back at (0, 0, -5) before each frame, about 2.7 units from the inner
		// door at (0, 1, -2.5). The door must read open for 145 frames (2.9 s) and be closed by
		// frame 155 (3.1 s).
		for (int frame = 0; frame < 155; frame++)
		{
			neighbor.position = new Vector3(0, 0, -5);
			Engine.Frame();
			if (frame < 145)
				Assert.Equal("open", door.trigger);
		}
		Assert.Equal("close", door.trigger);
	}

	[Fact]
	public void FrontDoorOpensWithTheAxeThenTheRedKey()
	{
		Launch(2);
		var front = Get<DoorOpenScript>("FrontDoor");
		Press("take");
		Walk(1.5f);
		Assert.NotNull(GameObject.Find("Tips1"));
		Press("take");
		Engine.Run(1);
		// A y of 0 is the ground plane where Physics.Simulate stops falling bodies.
		Assert.Equal(0, front.desWood1.transform.position.y);
		Assert.Equal(0, front.desWood2.transform.position.y);
		Assert.NotNull(GameObject.Find("Tips2"));
		Press("throw");
		Turn(-45);
		Press("take");
		Turn(45);
		Press("take");
		Engine.Run(0.5f);
		Assert.True(front.doorOpen);
		Assert.Equal(0, front.padLock.transform.position.y);
		Assert.Null(GameObject.Find("Tips1") ?? GameObject.Find("Tips2"));
	}

	[Fact]
	public void RedKeyBeforeTheBoardsDoesNothing()
	{
		Launch(2);
		Walk(1.5f);
		Turn(-45);
		Press("take");
		Turn(45);
		Press("take");
		Engine.Run(0.5f);
		var front = Get<DoorOpenScript>("FrontDoor");
		Assert.Equal("RedKey", Get<Obj>("RedKey").movingObj);
		Assert.False(front.doorOpen);
		Assert.Null(front.padLock.GetComponent<Rigidbody>());
	}

	[Fact]
	public void FrontDoorLeafOpensOnlyOnceUnlockedEvenAfterATryWhileLocked()
	{
		Launch(2);
		var leaf = Get<Animator>("FrontDoorLeaf");
		Walk(3.25f);
		Press("E");
		Assert.Null(leaf.trigger);
		Get<DoorOpenScript>("FrontDoor").doorOpen = true;
		Engine.Run(1.1f);
		Turn(0, 45);
		Press("E");
		// Engine.Try logs any caught exception by its type name, so the word Exception in the
		// output means a script threw.
		Assert.DoesNotContain("Exception", output.ToString());
		Assert.Null(leaf.trigger);
		Turn(0, -42.5f);
		Press("E");
		Assert.Equal("open", leaf.trigger);
		Engine.Run(1.1f);
		Press("take");
		Assert.Equal("close", leaf.trigger);
	}

	[Fact]
	public void BasementOpensWithTheCrowbarThenTheGreenKeyAndTheGameRestarts()
	{
		Launch(2);
		var basement = Get<BasementDoorManager>("BasementDoor");
		Turn(90);
		Walk(2.5f);
		Turn(45);
		Press("take");
		Turn(-45);
		Press("take");
		Press("throw");
		Turn(-45);
		Press("take");
		Turn(45);
		Press("take");
		// The end panel is expected after 0.9 s but by 1.1 s, that is between frames 45 and 55.
		Engine.Run(0.9f);
		Assert.Equal(0, basement.desWood1.transform.position.y);
		Assert.Null(GameObject.Find("EndPanel"));
		Engine.Run(0.2f);
		Assert.NotNull(GameObject.Find("EndPanel"));
		var player = GameObject.Find("Player");
		Engine.Click("Neighbor", "endGameRestartBTN");
		Engine.Run(0.1f);
		// A different Player object shows the scene was built again.
		Assert.NotSame(player, GameObject.Find("Player"));
		Assert.Null(GameObject.Find("EndPanel"));
	}
}
