/*
 * Persists ConfigParameters as a plain text file with one integer per line. The constructor
 * registers itself as the singleton and creates the analytics and ads singletons. It then builds a
 * versioned file name, reads the file into fresh zero-filled parameters and writes it straight
 * back. ReadConfig and SaveConfig walk the fields in the same order: cash, remaining videos, 40
 * cars, 40 weapons, 400 missions, 40 properties, then outfit, which is 523 lines with the default
 * sizes.
 */
using UnityEngine;
using System.IO;

namespace CRPC
{
	public class ConfigSaver
	{
		public static ConfigSaver CONFIG_SAVER = null;
		public ConfigParameters parameters;

		string baseName;
		string configFileName;

		public ConfigSaver(){
			// Assigned first, so CONFIG_SAVER is already set while the other singletons are being
			// created.
			CONFIG_SAVER = this;

			AnalyticsManager.LoadIfNotExists ();
			AdsManager.LoadIfNotExists ();

			baseName = MainDefines.SAVE_NAME;
			// For example, a SAVE_NAME of "game" and a VERSION_NUMBER of 3 give
			// "game_Config_3.txt"; a different version number reads a different file.
			configFileName = baseName +"_Config_"+ MainDefines.VERSION_NUMBER + ".txt";

			parameters = new ConfigParameters ();

			ReadConfig ();
		}

		public void ReadConfig ()
		{
			StreamReader reader = new StreamReader (GetConfigFilePath ());

			parameters.actualTotalCash = ReadParameter(reader, 0);
			// The stored remaining-videos line is read and discarded below, so the count always
			// restarts at 0.
			parameters.leftVideosToSee = 0;

			ReadParameter(reader, 0);

			for (int i = 0; i < parameters.listOfUnlockedCars.Count; i++) {
				parameters.listOfUnlockedCars[i] = ReadParameter(reader, 0);
			}
			for (int i = 0; i < parameters.listOfUnlockedWeapons.Count; i++) {
				parameters.listOfUnlockedWeapons[i] = ReadParameter(reader, 0);
			}
			for (int i = 0; i < parameters.listOfDoneMissions.Count; i++) {
				parameters.listOfDoneMissions[i] = ReadParameter(reader, 0);
			}
			for (int i = 0; i < parameters.listOfUnlockedProperties.Count; i++) {
				parameters.listOfUnlockedProperties[i] = ReadParameter(reader, 0);
			}
			parameters.selectedOufit = ReadParameter(reader, 0);

			reader.Close();

			if (MainDefines.FPS_CAMERA) {
				// With FPS_CAMERA, weapon slot 0 is forced to 1 on every load.
				parameters.listOfUnlockedWeapons[0] = 1;
			}

			// Writing back at once fills a new or short file with the full line layout.
			SaveConfig ();
		}

		public void SaveConfig (){
			try{
				StreamWriter writer = new StreamWriter (GetConfigFilePath ());

				writer.WriteLine(parameters.actualTotalCash);
				writer.WriteLine(parameters.leftVideosToSee);

				for (int i = 0; i < parameters.listOfUnlockedCars.Count; i++) {
					writer.WriteLine(parameters.listOfUnlockedCars[i]);
				}
				for (int i = 0; i < parameters.listOfUnlockedWeapons.Count; i++) {
					writer.WriteLine(parameters.listOfUnlockedWeapons[i]);
				}
				for (int i = 0; i < parameters.listOfDoneMissions.Count; i++) {
					writer.WriteLine(parameters.listOfDoneMissions[i]);
				}
				for (int i = 0; i < parameters.listOfUnlockedProperties.Count; i++) {
					writer.WriteLine(parameters.listOfUnlockedProperties[i]);
				}
				writer.WriteLine(parameters.selectedOufit);

				writer.Close();
			} catch(System.Exception e){
				Debug.Log ("NOTE: something is wrong when ReadConfig -> "+ e);
			}
		}

		public static void LoadIfNotExists ()
		{
			if (CONFIG_SAVER == null) {
				Debug.Log ("Initialise ConfigSaver");
				CONFIG_SAVER = new ConfigSaver ();
			}
		}

		/// <summary>
		/// Both reading and saving go through here, so each ensures the file exists; the path is
		/// persistentDataPath followed directly by the file name.
		/// </summary>
		string GetConfigFilePath(){
			string path = Application.persistentDataPath + configFileName;

			CreateFileIfNotExists (path);
			return path;
		}

		/// <summary>
		/// Any exception while opening or reading counts as a missing file and is replaced by an
		/// empty one.
		/// </summary>
		void CreateFileIfNotExists(string filePath){
			try{
				StreamReader reader = new StreamReader (filePath);
				reader.Read();
				reader.Close();
			} catch(System.Exception){
				Debug.Log ("Create file in " + filePath);
				StreamWriter writer = new StreamWriter (filePath);
				writer.Close ();
			}
		}

		/// <summary>
		/// Past the end, ReadLine returns null and TryParse leaves 0, so an empty file loads as all
		/// zeros; def is returned only if reading throws.
		/// </summary>
		int ReadParameter (StreamReader reader, int def){
			try{	
				int res = 0;
				int.TryParse (reader.ReadLine (), out res);
				return res;
			}catch(System.Exception){
				return def;
			}
		}
	}
}
