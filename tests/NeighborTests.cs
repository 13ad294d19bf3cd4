/*
 * Drives the neighbor in scene 2 through patrol, chase, catch and stun, judging each state by its
 * animator trigger, its agent's destination and speed, its audio and which form objects are
 * active. Chase runs one full chase: a single frame with the player 5 units away, then 8.1 seconds
 * with the player 100 units away, past the 8-second follow time the first test brackets. Each test
 * launches the scene afresh, so step order and durations decide every outcome.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NeighborTests : Play
{
	static N_Follow Neighbor => Get<N_Follow>("Neighbor");

	static NavMeshAgent Agent => Get<NavMeshAgent>("Neighbor");

	/// <summary>One chase: the player comes within 10 units for a frame, then stays far until the neighbor gives up.</summary>
	/// <returns>The neighbor's speed when the chase began.</returns>
	static float Chase()
	{
		Player.position = Neighbor.transform.position + new Vector3(5, 0, 0);
		Engine.Frame();
		// The speed is read right after the chase begins, so it is the speed of this chase and not
		// of a later one.
		float speed = Agent.speed;
		Player.position = Neighbor.transform.position + new Vector3(100, 0, 0);
		Engine.Run(8.1f);
		return speed;
	}

	[Fact]
	public void NeighborPatrolsOutsideThenInsideAndChasesUntilItsFollowTimeEnds()
	{
		Launch(2);
		Engine.Run(1);
		Assert.Equal("walk", Neighbor.nAnim.trigger);
		Assert.Contains(Neighbor.patrolPoint, p => Vector3.Distance(p.position, Agent.destination) == 0);
		Engine.Run(3);
		Assert.Equal("idle", Neighbor.nAnim.trigger);
		Get<DoorOpenScript>("FrontDoor").doorOpen = true;
		Engine.Run(0.5f);
		Assert.Equal("walk", Neighbor.nAnim.trigger);
		Assert.Contains(Neighbor.patrolPointIN, p => Vector3.Distance(p.position, Agent.destination) == 0);
		Player.position = Neighbor.transform.position + new Vector3(5, 0, 0);
		Engine.Frame();
		Assert.Equal("run", Neighbor.nAnim.trigger);
		Assert.Equal("actionSong", Get<AudioSource>("Neighbor").clip.name);
		Player.position = Neighbor.transform.position + new Vector3(100, 0, 0);
		// Waiting 7.9 and then 0.2 more seconds brackets the 8-second follow time: the neighbor
		// still runs before it and has stopped after it.
		Engine.Run(7.9f);
		Assert.Equal("run", Neighbor.nAnim.trigger);
		Engine.Run(0.2f);
		Assert.NotEqual("run", Neighbor.nAnim.trigger);
	}

	[Fact]
	public void ThirdChaseBringsTheSecondFormAndSixthTheThird()
	{
		Launch(2);
		Chase();
		Chase();
		// The first two chases are not checked. The third chase begins at speed 5, the fourth at 8
		// and the seventh at 11.
		Assert.Equal(5, Chase());
		Assert.True(Neighbor.FrankesteinObj.activeSelf && Neighbor.fxGreen.activeSelf && !Neighbor.BunnyObj.activeSelf);
		Assert.Equal(8, Chase());
		Chase();
		Chase();
		Assert.True(Neighbor.devilObj.activeSelf && Neighbor.fxRed.activeSelf && !Neighbor.FrankesteinObj.activeSelf);
		Assert.Equal(11, Chase());
	}

	[Fact]
	public void CaughtPlayerStopsTimeUntilRespawn()
	{
		Launch(2);
		Walk(0.5f);
		Engine.Click("Neighbor", "RespawnBTN");
		Near(new Vector3(0, 0, 1), Player.position);
		// Putting the player on the neighbor's position is enough for a catch within one frame.
		Player.position = Neighbor.transform.position;
		Engine.Frame();
		Assert.NotNull(GameObject.Find("CaughtPanel"));
		Assert.Equal("caughtSong", Get<AudioSource>("Neighbor").oneShot.name);
		Assert.Contains("interstitial", output.ToString());
		// The time scale is still 1 after 1.4 seconds but 0 by 1.6, so the freeze comes within
		// that window.
		Engine.Run(1.4f);
		Assert.Equal(1, Time.timeScale);
		Engine.Run(0.2f);
		Assert.Equal(0, Time.timeScale);
		Engine.Click("Neighbor", "RespawnBTN");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("CaughtPanel"));
		Near(Neighbor.playerStartPoint.position, Player.position);
		Near(Neighbor.neighborStartPoint.position, Neighbor.transform.position);
	}

	[Fact]
	public void TenBulletsStunTheNeighborUntilItsFollowTimeAndThreeSecondsPass()
	{
		Launch(2);
		Turn(45);
		Press("take");
		Neighbor.transform.position = new Vector3(6, 0, 0);
		for (int shot = 0; shot < 9; shot++)
			Press("take");
		Engine.Run(0.4f);
		Assert.Equal("run", Neighbor.nAnim.trigger);
		Press("take");
		Engine.Run(0.2f);
		Assert.Equal("dead", Neighbor.nAnim.trigger);
		Assert.Equal(0, Agent.speed);
		// Counting from the tenth shot, the neighbor is still down at 12.7 seconds and running
		// again by 13.3.
		Engine.Run(12.5f);
		Assert.Equal("dead", Neighbor.nAnim.trigger);
		Engine.Run(0.6f);
		Assert.Equal("run", Neighbor.nAnim.trigger);
	}
}
