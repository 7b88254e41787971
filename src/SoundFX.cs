/*
 * Plays the level's sound effects. Each level scene holds one SoundFX with its AudioSource and its
 * clips in Sounds: 0 hit, 1 shot, 2 score, 3 explosion, 4 and 5 breaking glass.
 */
using UnityEngine;

public class SoundFX : MonoBehaviour {
	private static SoundFX m_instance = null;

	public AudioClip[] Sounds;

	void Awake () {
		m_instance = this;
	}

	public static void PlaySound(int sound) {
		m_instance.audio.PlayOneShot(m_instance.Sounds[sound]);
	}
}
