/*
 * Caps the frame rate at 60 and loads acc_mainMenuScene three seconds after Start.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LogoScene : MonoBehaviour
{

	public LogoScene() {
	}

	public virtual void Start ()
	{
		Application.targetFrameRate = 60;
		Invoke("LoadMainMenu", 3);
	}

	public virtual void LoadMainMenu ()
	{
		Application.LoadLevel("acc_mainMenuScene");
	}

	public virtual void Main ()
	{
	}

}
