/*
 * Holds the saved game state as public fields: cash, video counters, the selected outfit and four
 * fixed-length int lists for cars, weapons, properties and done missions. The constructor
 * zero-fills each list to its MAX_SAVED_* size, so ConfigSaver can read and write them by index in
 * a fixed order.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CRPC
{
	public class ConfigParameters
	{
		/// <summary>
		/// These sizes fix the save-file layout; changing one shifts every later line.
		/// </summary>
		public static int MAX_SAVED_CARS = 40;
		public static int MAX_SAVED_WEAPONS = 40;
		public static int MAX_SAVED_MISSIONS = 400;
		public static int MAX_SAVED_PROPERTIES = 40;

		#region Config to try to save

		public int cashToGiveForEveryVideo;

		public int actualTotalCash;
		public int leftVideosToSee;
		public bool weCanSeeVideosNow=true;
		
		public List<int> listOfUnlockedCars = new List<int>();
		public List<int> listOfUnlockedWeapons = new List<int>();
		public List<int> listOfDoneMissions = new List<int>();
		public List<int> listOfUnlockedProperties = new List<int>();
		
		public int selectedOufit;

		#endregion

		public ConfigParameters(){
			actualTotalCash = 0;
			leftVideosToSee = 0;

			for (int i = 0; i < MAX_SAVED_CARS; i++) {
				listOfUnlockedCars.Add (0);	
			}
			for (int i = 0; i < MAX_SAVED_WEAPONS; i++) {
				listOfUnlockedWeapons.Add (0);	
			}
			for (int i = 0; i < MAX_SAVED_MISSIONS; i++) {
				listOfDoneMissions.Add (0);	
			}
			for (int i = 0; i < MAX_SAVED_PROPERTIES; i++) {
				listOfUnlockedProperties.Add (0);	
			}
		}
	}
}
