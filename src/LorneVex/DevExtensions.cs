using UnityEngine;

namespace LorneVex{
	/// <summary>
	/// Small Transform helpers, callable as extensions or as DevExtensions.Method(transform).
	/// </summary>
	public static class DevExtensions{

		/// <summary>
		/// Destroys every child of the transform. Destroy is deferred to the end of the frame, so
		/// the children are still counted until then and rows added in the same frame are kept.
		/// </summary>
		public static void DestroyAllChilds(this Transform transform){
			for (int i = 0; i < transform.childCount; i++) {
				Object.Destroy (transform.GetChild (i).gameObject);
			}
		}

		/// <summary>
		/// Sets local scale to one and local position to zero, e.g. after SetParent has kept the
		/// world position of a new row. Rotation is left as it is.
		/// </summary>
		public static void ResetLocalScaleAndPosition(this Transform transform){
			transform.localScale = Vector3.one;
			transform.localPosition = Vector3.zero;
		}
	}
}
