/*
 * Holds a pause text and clears it once its time runs out. The time is counted down by
 * Time.deltaTime on each Update, and Awake publishes the instance as INPUT_MANAGER.
 */
using UnityEngine;

namespace CRPC
{
	public class InputManager : MonoBehaviour
	{
		public static InputManager INPUT_MANAGER = null;

		public string specialPauseInformationText = "";
		float specialPauseInformationTime;

		void Awake ()
		{
			INPUT_MANAGER = this;
		}

		void Update ()
		{
			// A time of zero or less never clears the text; it stays until the next call replaces
			// it.
			if (specialPauseInformationTime > 0) {
				specialPauseInformationTime -= Time.deltaTime;
				// Example: a time of 0.25 with deltaTime 0.1 goes 0.15, 0.05, -0.05, so the text
				// clears on the third Update.
				if (specialPauseInformationTime <= 0) {
					specialPauseInformationText = "";
				}
			}
		}

		public void ShowSpecialPauseInformationText (string text, float time)
		{
			Debug.Log ("Pause information: " + text);
			specialPauseInformationText = text;
			specialPauseInformationTime = time;
		}
	}
}
