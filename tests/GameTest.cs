// A fresh start of the game for each test: no saved preferences, the game's statics that the tests
// touch set back, the runner started in Menu, and what the game prints captured.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter printed = new StringWriter();
	protected readonly Runner game;

	protected GameTest()
	{
		Console.SetOut(printed);
		PlayerPrefs.DeleteAll();
		mute.mute1 = false;
		JControlledCar.camview = 1;
		selectedBikeData.selectedbike = null;
		game = new Runner();
	}

	public void Dispose() => Console.SetOut(console);

	protected string Printed => printed.ToString();
	protected static string Scene => Application.loadedLevelName;
	protected static GUITexture Texture(string name) => GameObject.Find(name).guiTexture;

	// Opens the scene and lets its tweens land.
	protected void Open(string scene, float seconds = 2)
	{
		game.Load(scene);
		game.Wait(seconds);
	}

	protected void Do(params string[] commands)
	{
		foreach (var command in commands) game.Command(command);
	}
}
