/*
 * Depth-first search for a descendant with the given name; each child is checked before its own
 * subtree, and null means no match anywhere below.
 */
using UnityEngine;

namespace CRPC
{
	public class BasicFunctions
	{
		public static Transform GetTransformInChildsByName (Transform parent, string name)
		{
			foreach (Transform child in parent) {
				if (child.name == name)
					return child;
				Transform found = GetTransformInChildsByName (child, name);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
