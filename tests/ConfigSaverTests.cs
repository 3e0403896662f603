/*
 * Tests that the config round-trips through its save file under Application.persistentDataPath,
 * and how a malformed or short file is read.
 */
using System.IO;
using CRPC;
using UnityEngine;
using Xunit;

public class ConfigSaverTests : GameTest
{
	[Fact]
	public void SavedProgressReadsBack ()
	{
		ConfigSaver.LoadIfNotExists ();
		ConfigParameters saved = ConfigSaver.CONFIG_SAVER.parameters;
		// Loading with no file present is expected to create CRPC_Config_1.txt, starting with zero
		// cash and no unlocked cars.
		Assert.True (File.Exists (Application.persistentDataPath + "CRPC_Config_1.txt"));
		Assert.Equal (0, saved.actualTotalCash);
		Assert.DoesNotContain (1, saved.listOfUnlockedCars);

		saved.actualTotalCash = 1234;
		saved.listOfUnlockedCars [39] = 1;
		saved.listOfUnlockedWeapons [5] = 1;
		saved.listOfDoneMissions [399] = 1;
		saved.listOfUnlockedProperties [0] = 1;
		saved.selectedOufit = 3;
		// Every list is changed before saving, so a fresh ConfigSaver must read back all of them,
		// not just the cash.
		ConfigSaver.CONFIG_SAVER.SaveConfig ();

		ConfigParameters read = new ConfigSaver ().parameters;
		Assert.Equal (1234, read.actualTotalCash);
		Assert.Equal (saved.listOfUnlockedCars, read.listOfUnlockedCars);
		Assert.Equal (saved.listOfUnlockedWeapons, read.listOfUnlockedWeapons);
		Assert.Equal (saved.listOfDoneMissions, read.listOfDoneMissions);
		Assert.Equal (saved.listOfUnlockedProperties, read.listOfUnlockedProperties);
		Assert.Equal (3, read.selectedOufit);
	}

	[Fact]
	public void ReadingRules ()
	{
		// The file has a non-number line and only three lines in all. The test expects zero cash
		// and zero videos left, with the first car and weapon unlocked anyway.
		File.WriteAllText (Application.persistentDataPath + "CRPC_Config_1.txt", "not a number\n5\n1\n");
		MainDefines.FPS_CAMERA = true;

		ConfigParameters read = new ConfigSaver ().parameters;

		Assert.Equal (0, read.actualTotalCash);
		Assert.Equal (0, read.leftVideosToSee);
		Assert.Equal (1, read.listOfUnlockedCars [0]);
		Assert.Equal (1, read.listOfUnlockedWeapons [0]);
	}
}
