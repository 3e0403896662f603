using UnityEngine;
using System.Collections.Generic;

namespace CRPC
{
	public class VehicleImpostor : GenericVehicle
	{
		public int realTrafficVehicleIndex;

		Transform CarFloor;

		bool hasToBeEnabled;
		float counterToEnableRenderers;

		/// <summary>
		/// Only renderers enabled at start are tracked, so any disabled then are never toggled.
		/// </summary>
		List<MeshRenderer> meshRendererList = new List<MeshRenderer> ();

		protected override void StartExtended ()
		{
			impostor = true;

			CarFloor = BasicFunctions.GetTransformInChildsByName (transform, "CarFloor");
			if (CarFloor != null) {

			} else {
				Debug.Log ("ERROR -> No CarFloor for " + name);
			}

			MeshRenderer[] meshRenderers = GetComponentsInChildren<MeshRenderer> ();
			foreach (MeshRenderer m in meshRenderers) {
				if (m.enabled)
					meshRendererList.Add (m);
			}
		}

		public override bool WeCanLeaveIt(){
			return true;
		}

		public override Vector3 GetFloorPosition(){
			if (CarFloor != null) {
				// The ray starts 40 units above the CarFloor child so it begins above the ground;
				// without CarFloor it starts 1 unit above RealPosition.
				return CarFloor.transform.position + 40 * Vector3.up;
			}
			return RealPosition + Vector3.up;
		}

		void OnCollisionStay (Collision col)
		{
			DoOnCollision (col);
		}

		void OnCollisionEnter (Collision col)
		{
			DoOnCollision (col);
		}

		void DoOnCollision (Collision col)
		{
		}

		protected override void UpdateExtended(){
			if (hasToBeEnabled) {
				counterToEnableRenderers-=Time.deltaTime;
			}
		}

		public override void CheckActivation(){
			if (MainManager.MAIN_MANAGER && MainManager.MAIN_MANAGER.mainCharacter) {
				float distance = Vector3.Distance (MainManager.MAIN_MANAGER.mainCharacter.transform.position, RealPosition);
				if (distance < MainDefines.VEHICLES_ACTIVATION_DISTANCE) {
					if (!gameObject.activeSelf && !ReplacedByReal) {
						gameObject.SetActive (true);
						
						RaycastHit hit;
						if(Physics.Raycast(GetFloorPosition(), -Vector3.up, out hit)){
							Vector3 aux = transform.position;
							// For example, a hit at y 2 on flat ground (normal.y 1) with
							// floorOffset 0.5 puts the vehicle at y 2.5; x and z are kept.
							aux.y = hit.point.y + floorOffset*hit.normal.y;
							transform.position = aux;
						}
					}
					// Leaving range sets the counter to 0.2; after the vehicle comes back, the
					// renderers stay off until the counter reaches 0 or below.
					if (hasToBeEnabled && counterToEnableRenderers <= 0 && !ReplacedByReal) {
						hasToBeEnabled = false;
						for (int i = 0; i < meshRendererList.Count; i++) {
							meshRendererList [i].enabled = true;
						}
					}
					counterToEnableRenderers -= Time.deltaTime;
				} else {
					ReplacedByReal = false;
					if (gameObject.activeSelf) {
						gameObject.SetActive (false);
						for (int i = 0; i < meshRendererList.Count; i++) {
							meshRendererList [i].enabled = false;
						}
					}
					hasToBeEnabled = true;
					counterToEnableRenderers = 0.2f;
				}
			}
		}


	}
}
