/*
 * On Start, each vehicle adds itself to MainManager's list, which MainManager walks every frame to
 * call CheckActivation; Start and Update otherwise only forward to the subclass hooks.
 */
using UnityEngine;

namespace CRPC
{
	public abstract class GenericVehicle : MonoBehaviour
	{
		public float floorOffset;
		public bool ReplacedByReal;
		protected bool impostor;

		public Vector3 RealPosition {
			get { return transform.position; }
		}

		void Start ()
		{
			// MAIN_MANAGER is set in MainManager's Awake, so that Awake must run before any
			// vehicle's Start.
			MainManager.MAIN_MANAGER.vehicles.Add (this);
			StartExtended ();
		}

		void Update ()
		{
			UpdateExtended ();
		}

		protected abstract void StartExtended ();
		protected abstract void UpdateExtended ();
		public abstract bool WeCanLeaveIt ();
		public abstract Vector3 GetFloorPosition ();
		public abstract void CheckActivation ();
	}
}
