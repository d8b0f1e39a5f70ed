using System;
using UnityEngine;

/// <summary>
/// Plays the game's sounds. The other scripts find it on the object "Sounds".
/// </summary>
[System.Serializable]
public class Sounds : MonoBehaviour
{

	public AudioSource touchSound;


	public virtual void PlayTouchSound ()
	{
		touchSound.Play();
	}

}
