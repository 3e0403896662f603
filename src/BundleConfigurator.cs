/*
 * Empty MonoBehaviour marked to run in edit mode as well as play mode.
 */
using UnityEngine;

namespace CRPC
{
	[ExecuteInEditMode]
	public class BundleConfigurator : MonoBehaviour
	{
	}
}
