using UnityEngine;

/// <summary>
/// Plays each game sound once on its own audio source.
/// </summary>
public class AudioManager : MonoBehaviour
{
	#region Attribute
	public static AudioManager instance;
	public AudioClip _GoatStartClip;
	public AudioClip _ObjectiveCompltdClip;
	public AudioClip _GoatDiengClip;
	public AudioClip _GameOverClip;
	public AudioClip _GoatHittingClip;
	#endregion

	void Awake()
	{
		instance = this;
	}

	#region Sound_Events
	public void GoatStartSoundEvent()
	{
		audio.PlayOneShot(_GoatStartClip);
	}

	public void ObjectiveCompltdSoundEvent()
	{
		audio.PlayOneShot(_ObjectiveCompltdClip);
	}

	public void GoatDiengSoundEvent()
	{
		audio.PlayOneShot(_GoatDiengClip);
	}

	public void GameOverSSoundEvent()
	{
		audio.PlayOneShot(_GameOverClip);
	}

	public void GoatHittingSoundEvent()
	{
		audio.PlayOneShot(_GoatHittingClip);
	}
	#endregion
}
