using System;
using System.IO;
using CRPC;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Resets the game's singletons and settings, gives the save file a folder of its own,
// and builds the object that holds MainManager and InputManager, as the scene does.
public class GameTest
{
	protected GameObject game = new GameObject ("Game");
	protected StringWriter log = new StringWriter ();
	protected MainManager mainManager;

	public GameTest ()
	{
		// Each test gets its own folder. The trailing slash is needed because ConfigSaver adds no
		// separator.
		Application.persistentDataPath = Directory.CreateTempSubdirectory ().FullName + "/";
		// Static singletons outlive a test, so they are cleared here, or the next test would reuse
		// them.
		ConfigSaver.CONFIG_SAVER = null;
		AdsManager.ADS_MANAGER = null;
		AdsManager.ADDS_ALREADY_STARTED = false;
		InputManager.INPUT_MANAGER = null;
		SuperConfigurator.ADDS_ENABLED = true;
		SuperConfigurator.APPODEAL_KEY = "test-key";
		SuperConfigurator.TIME_BETWEEN_AUTOMATIC_ADDS = 0;
		MainDefines.FPS_CAMERA = false;
		Time.deltaTime = 0.1f;
		mainManager = game.AddComponent<MainManager> ();
		game.AddComponent<InputManager> ();
		// The stub's Debug.Log writes to Console, so the tests read the game's log here.
		Console.SetOut (log);
	}

	protected static void Send (string message, params GameObject[] objects)
	{
		foreach (GameObject o in objects)
			o.SendMessage (message);
	}
}
