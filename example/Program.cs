// Plays Unity's part: builds the scene in code, sends Awake, Start and Update to every object,
// and prints, beside the game's own log, whether the car is on, its height and the cash.
using System;
using CRPC;
using UnityEngine;

class Program
{
	static GameObject[] scene;
	static GameObject car;

	static void Main ()
	{
		GameObject game = new GameObject ("Game");
		MainManager mainManager = game.AddComponent<MainManager> ();
		game.AddComponent<InputManager> ();
		GameObject player = new GameObject ("Player");
		mainManager.mainCharacter = player;
		car = new GameObject ("Car");
		car.transform.position = new Vector3 (0, 5, 200);
		car.AddComponent<VehicleImpostor> ().floorOffset = 0.5f;
		car.AddComponent<MeshRenderer> ();
		new GameObject ("CarFloor").transform.parent = car.transform;
		scene = new GameObject[] { game, player, car };

		// Every object gets Awake before any gets Start. MainManager's Awake sets MAIN_MANAGER and
		// loads the config, and GenericVehicle's Start adds itself to MAIN_MANAGER.vehicles.
		Send ("Awake");
		Send ("Start");
		Frames ("Player 200 m from the car", 1);
		player.transform.position = new Vector3 (0, 0, 150);
		Frames ("Player 50 m from the car", 2);
		// The reward is set after Awake loaded the config, since ConfigSaver neither saves nor
		// reads it.
		ConfigSaver.CONFIG_SAVER.parameters.cashToGiveForEveryVideo = 100;
		// The stub shows the video inside this call, and the Closed callback pays the 100 through
		// DoOnClosed.
		AdsManager.ADS_MANAGER.ShowVideo (true, "Example");
		Frames ("After a rewarded video", 1);
		player.transform.position = new Vector3 (0, 0, 0);
		Frames ("Player 200 m from the car again", 1);
	}

	static void Send (string message)
	{
		foreach (GameObject o in scene)
			o.SendMessage (message);
	}

	static void Frames (string what, int count)
	{
		Console.WriteLine ("== " + what);
		for (int i = 0; i < count; i++) {
			// The stub's Time has no clock, so each frame sets its own step.
			Time.deltaTime = 0.1f;
			Send ("Update");
			Console.WriteLine ("car on: " + car.activeSelf + ", height: " + car.transform.position.y + ", cash: " + ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash);
		}
	}
}
