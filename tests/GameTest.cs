using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the host's game scene in a folder of its own, where the records are kept.</summary>
public abstract class GameTest : IDisposable
{
	private readonly string home = Environment.CurrentDirectory;
	private readonly string folder = Directory.CreateTempSubdirectory().FullName;

	protected GameTest()
	{
		Environment.CurrentDirectory = folder;
		Scenes.Game();
		Scene.RunFrame();
	}

	public void Dispose()
	{
		Environment.CurrentDirectory = home;
		Directory.Delete(folder, true);
	}

	/// <summary>Runs the host's commands; wait N runs N frames. Returns what they printed.</summary>
	protected static string Play(params string[] commands)
	{
		StringBuilder printed = new StringBuilder();
		foreach (string command in commands)
		{
			if (command.StartsWith("wait "))
			{
				for (int i = int.Parse(command.Substring(5)); i > 0; i--) Scene.RunFrame();
			}
			else
			{
				printed.Append(Host.Do(command));
			}
		}
		return printed.ToString();
	}

	protected static string Show()
	{
		return Host.Show();
	}

	protected static float Bar(string name)
	{
		return Scene.Find(name).GetComponent<Slider>().value;
	}

	protected static void ToFight()
	{
		Play("click START", "click GO", "wait 1", "click SELECT", "wait 2");
	}

	/// <summary>A round with both attacks put in place after START, as the other side's would be;
	/// the result is revealed 200 steps later.</summary>
	protected static void Round(int yours, int friends)
	{
		Play("click FIGHT", "click ROCK", "click START");
		Globals.btAttacks[Globals.btAttackCount - 1] = yours;
		Globals.btReceivedAttacks[Globals.btReceivedAttackCount - 1] = friends;
		Play("wait 201");
	}
}
