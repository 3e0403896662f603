/*
 * Ads settings held in mutable statics, which the tests change; a zero period stops the automatic
 * videos.
 */
namespace CRPC
{
	public class SuperConfigurator
	{
		public static bool ADDS_ENABLED = true;
		public static string APPODEAL_KEY = "PUT_THE_APPODEAL_APP_KEY_HERE";
		public static float TIME_BETWEEN_AUTOMATIC_ADDS = 0;
	}
}
