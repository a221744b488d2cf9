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

	/// <summary>Asserts that the game printed these lines in this order since the last check.</summary>
	protected void Printed(params string[] lines)
	{
		var text = output.ToString();
		int at = 0;
		foreach (var line in lines)
		{
			at = text.IndexOf(line, at);
			Assert.True(at >= 0, "not printed in order: " + line + "\n" + text);
		}
		output.GetStringBuilder().Clear();
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands)
		{
			Host.Do(command);
		}
	}

	protected static GameObject Get(string name) => Host.Find(name);

	protected static bool Shown(string name) => Host.Find(name).activeInHierarchy;

	protected static T Get<T>(string name) where T : class => Host.Find(name).GetComponent<T>();

	/// <summary>Goes to the scene as another scene's script would, with the Splash's ads kept.</summary>
	protected static void Goto(string scene)
	{
		SceneManager.LoadScene(scene);
		Engine.Run(Engine.Frame);
	}

	/// <summary>Opens level n from the level select screen, with level n unlocked.</summary>
	protected static void Level(int n)
	{
		PlayerPrefsXY.SetBool("level" + n, false);
		Goto("LevelSelection");
		Do("wait 0.1", "click " + n, "wait 0.1");
	}
}
