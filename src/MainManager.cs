/*
 * Awake publishes the instance and loads the saved config. Each Update ticks the ads manager, then
 * asks every registered vehicle to check its activation.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CRPC
{
	public class MainManager : MonoBehaviour
	{
		public static MainManager MAIN_MANAGER = null;

		public GameObject mainCharacter;
		public List<GenericVehicle> vehicles = new List<GenericVehicle> ();

		void Awake ()
		{
			MAIN_MANAGER = this;
			ConfigSaver.LoadIfNotExists ();
		}

		void Update ()
		{
			AdsManager.ADS_MANAGER.Update ();
			for (int i = 0; i < vehicles.Count; i++) {
				vehicles [i].CheckActivation ();
			}
		}
	}
}
