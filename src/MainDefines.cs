/*
 * Game-wide settings held in static fields that are not readonly, so tests can change them between
 * runs.
 */
namespace CRPC
{
	public class MainDefines
	{
		public static string SAVE_NAME = "CRPC";
		public static string VERSION_NUMBER = "1";
		public static bool FPS_CAMERA = false;
		public static float VEHICLES_ACTIVATION_DISTANCE = 100;
	}
}
