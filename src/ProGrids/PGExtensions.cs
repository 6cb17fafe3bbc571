/**
 *	@brief 	Augments transform, vector, and camera classes with convenient methods.
 */

using UnityEngine;

namespace ProGrids
{
	public static class PGExtensions
	{
		/**
		 * True if the item exists in collection.
		 */
		public static bool Contains(this Transform[] t_arr, Transform t)
		{
			for(int i = 0; i < t_arr.Length; i++)
				if(t_arr[i] == t)
					return true;
			return false;
		}

		/**
		 * Returns the components of the vector added together.
		 */
		public static float Sum(this Vector3 v)
		{
			return v.x + v.y + v.z;
		}

		/**
		 *  Returns true if a point is currently visible to the camera.
		 */
		public static bool InFrustum(this Camera cam, Vector3 point)
		{
			Vector3 rel = cam.WorldToViewportPoint(point);
			// Viewport x and y in 0..1 mean inside the screen rectangle; z below zero means behind
			// the camera.
			return ( rel.x >= 0f && rel.x <= 1f) && (rel.y >= 0f && rel.y <= 1f) && (rel.z >= 0f);
		}
	}
}
