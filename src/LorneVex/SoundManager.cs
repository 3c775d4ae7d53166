using UnityEngine;

namespace LorneVex{
	/// <summary>
	/// Plays the game's sounds by name, taking the clip of that name from SoundHandler.Instance.
	/// It lives in its scene only, so callers check SoundManager.instance before use.
	/// </summary>
	[DevClassHeader("Sound Manager")]
	public class SoundManager : DevMonoBehaviour{

		public static SoundManager instance;

		[Header("--- Audio Sources ---")]
		public AudioSource backGroundAudioSource;
		public AudioSource soundEffectsAudioSource;

		private void Awake(){
			MakeSingleton ();
		}

		void MakeSingleton(){
			if (instance == null) {
				instance = this;
			} else if (instance != this) {
				Destroy (gameObject);
			}
		}

		/// <summary>
		/// Plays a sound effect, e.g. PlaySound(SoundsEnum.Button.ToString(), true). A one-shot
		/// plays over whatever the effects source is playing; otherwise the clip replaces it.
		/// An unknown name plays nothing.
		/// </summary>
		public void PlaySound(string soundName, bool playOneShot){
			AudioClip clip = GetSoundClip (soundName);
			if (clip == null || soundEffectsAudioSource == null) {
				return;
			}

			if (playOneShot) {
				soundEffectsAudioSource.PlayOneShot (clip);
			} else {
				soundEffectsAudioSource.clip = clip;
				soundEffectsAudioSource.Play ();
			}
		}

		/// <summary>
		/// Replaces the background clip and starts it, e.g. the level complete or fail music.
		/// </summary>
		public void ChangeBackGroundSound(string soundName){
			AudioClip clip = GetSoundClip (soundName);
			if (clip == null || backGroundAudioSource == null) {
				return;
			}

			backGroundAudioSource.Stop ();
			backGroundAudioSource.clip = clip;
			backGroundAudioSource.Play ();
		}

		/// <summary>
		/// The clip whose name matches, or null when the sound asset or the clip is missing.
		/// </summary>
		AudioClip GetSoundClip(string soundName){
			if (SoundHandler.Instance == null) {
				return null;
			}
			return SoundHandler.Instance.gameSoundsList.Find (clip => clip != null && clip.name == soundName);
		}
	}
}
