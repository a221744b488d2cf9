using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test resets the engine and starts the game as the host does, from Splash.</summary>
public abstract class Play
{
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		System.Console.SetOut(output);
		Engine.Reset();
		MainMenu.soundIsFirstTime = true;
		Host.Start();
	}

	/// <summary>What the game printed so far.</summary>
	protected string Printed => output.ToString();

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands)
		{
			Host.Do(command);
		}
	}

	protected static GameObject Get(string name) => Host.Find(name);

	protected static T Get<T>(string name) where T : class => Host.Find(name).GetComponent<T>();

	/// <summary>Goes to the scene as another scene's script would, with the Splash's ads kept.</summary>
	protected static void Goto(string scene)
	{
		SceneManager.LoadScene(scene);
		Engine.Run(Engine.Frame);
	}
}
