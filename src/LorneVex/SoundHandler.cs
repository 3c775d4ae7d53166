/*
 * A ScriptableObject holding game audio clips, loaded once from a Resources asset named
 * "SoundHandler" and cached statically.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LorneVex{
	[System.Serializable]
	public class SoundHandler : ScriptableObject{
		public static SoundHandler soundHandlerInstance;
		public SoundsEnum gameSoundsEnum;
		public List<AudioClip> gameSoundsList = new List<AudioClip> ();

		public static SoundHandler Instance{
			get{
				if (soundHandlerInstance == null) {
					// "as" yields null if the asset is missing or of another type, and the load is
					// then retried on the next access.
					soundHandlerInstance = Resources.Load ("SoundHandler") as SoundHandler;
				}
				return soundHandlerInstance;
			}
		}
	}	
}
