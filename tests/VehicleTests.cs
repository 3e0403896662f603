/*
 * Tests VehicleImpostor's switching by the player's distance. The car sits at z = 200, 5 m up,
 * with a 0.5 floor offset, and each Frame puts the player that far from it and sends one Update.
 */
using CRPC;
using UnityEngine;
using Xunit;

public class VehicleTests : GameTest
{
	GameObject player = new GameObject ("Player");
	GameObject car = new GameObject ("Car");
	VehicleImpostor impostor;

	public VehicleTests ()
	{
		mainManager.mainCharacter = player;
		car.transform.position = new Vector3 (0, 5, 200);
		impostor = car.AddComponent<VehicleImpostor> ();
		impostor.floorOffset = 0.5f;
	}

	void StartScene ()
	{
		// Awake runs first because each vehicle's Start registers with MAIN_MANAGER, which game's
		// Awake sets.
		Send ("Awake", game, player, car);
		Send ("Start", game, player, car);
	}

	void Frame (float playerDistance)
	{
		player.transform.position = new Vector3 (0, 0, 200 - playerDistance);
		Send ("Update", game, player, car);
	}

	[Fact]
	public void ImpostorSwitchesOffFarAndLandsNear ()
	{
		GameObject body = new GameObject ("Body");
		body.transform.parent = car.transform;
		MeshRenderer renderer = body.AddComponent<MeshRenderer> ();
		new GameObject ("CarFloor").transform.parent = body.transform;
		StartScene ();

		Frame (200);
		Assert.False (car.activeSelf);
		Assert.False (renderer.enabled);

		// At 50 m the car comes on and drops to the ground (y = 0) plus 0.5, but its renderer only
		// comes back on the following frame.
		Frame (50);
		Assert.True (car.activeSelf);
		Assert.Equal (0.5f, car.transform.position.y);
		Assert.False (renderer.enabled);
		Frame (50);
		Assert.True (renderer.enabled);
		Assert.DoesNotContain ("No CarFloor", log.ToString ());
	}

	[Fact]
	public void ReplacedByRealStaysOffAndNoCarFloorStillLands ()
	{
		StartScene ();
		// Without a CarFloor child, Start logs an error, yet the car still lands at the offset
		// height later.
		Assert.Contains ("ERROR -> No CarFloor for Car", log.ToString ());
		Frame (200);
		impostor.ReplacedByReal = true;

		// While ReplacedByReal is set, the car stays off even when near; going far again clears
		// the flag, so the next near frame brings the car back.
		Frame (50);
		Assert.False (car.activeSelf);
		Frame (200);
		Assert.False (impostor.ReplacedByReal);
		Frame (50);
		Assert.True (car.activeSelf);
		Assert.Equal (0.5f, car.transform.position.y);
	}
}
