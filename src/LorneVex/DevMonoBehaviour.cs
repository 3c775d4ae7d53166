using UnityEngine;

namespace LorneVex{
	/// <summary>
	/// Common base of the LorneVex managers and handlers. It adds nothing to MonoBehaviour; it only
	/// groups the game's own scripts under one type, which the class header drawer looks for.
	/// </summary>
	public class DevMonoBehaviour : MonoBehaviour{
	}
}
