using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test clean, nothing stored and time running, and catches what the game prints.
/// </summary>
public abstract class GameTest : IDisposable
{

	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;


	protected GameTest() {
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
	}

	/// <summary>
	/// Starts the game for that store as the example does, then opens the scene and runs its first frame.
	/// </summary>
	protected void Open (string scene, string store = "google")
	{
		Program.Build(store);
		Application.LoadLevel(0);
		Do("scene " + scene, "wait 0.02");
	}

	/// <summary>
	/// Carries out the commands as the example reads them, and returns the lines the game printed.
	/// </summary>
	protected string[] Do (params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (var command in commands)
			Program.Command(command);
		return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	protected static string Text (string name)
	{
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	public void Dispose ()
	{
		Console.SetOut(console);
	}

}
