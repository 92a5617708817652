/*
 * Plays effect clips as one-shots on one source and in-game music on a second, so stopping the
 * music leaves effects playing; each call reads the saved setting at that moment.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds when sound is on and its in-game music when music is on.
/// </summary>
public class SoundController : MonoBehaviour
{
	public AudioSource soundSource;
	public AudioSource musicSource;
	public AudioClip buttonClick;
	public AudioClip cashCollect;
	public AudioClip scoreCounter;
	public AudioClip voice;
	public AudioClip femaleVoice1;
	public AudioClip ingameMusic;

	public void ButtonClick ()
	{
		PlaySound (buttonClick);
	}

	public void CashCollectSound ()
	{
		PlaySound (cashCollect);
	}

	public void ScoreCounterSound ()
	{
		PlaySound (scoreCounter);
	}

	public void VoiceSound ()
	{
		PlaySound (voice);
	}

	public void FemaleVoice1 ()
	{
		PlaySound (femaleVoice1);
	}

	void PlaySound (AudioClip clip)
	{
		if (Constants.isSoundOn ()) {
			soundSource.PlayOneShot (clip);
		}
	}

	public void PlayIngameMusic ()
	{
		// Only starting is gated by the setting.
		if (Constants.isMusicOn ()) {
			musicSource.clip = ingameMusic;
			musicSource.Play ();
		}
	}

	public void StopMusic ()
	{
		// Stops regardless of the music setting.
		musicSource.Stop ();
	}
}
