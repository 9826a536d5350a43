/*
 * Runs a scene as a text-driven game. Main builds the scene named by its one argument through
 * Scenes, then runs a Scene frame every 20 ms. A background thread queues each trimmed line of
 * standard input. Between frames the loop applies the queued lines unless a wait is counting down:
 * Do acts on components found by GameObject name, and Show renders what is on screen. The loop
 * ends on quit, on end of input with no wait pending, or when Scene.quit is set.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host: builds a scene, runs its frames 50 a second, and applies the commands typed on
/// standard input between frames.
/// </summary>
public static class Host
{
	public const string COMMANDS = "commands: click NAME | type NAME TEXT | key escape | wait N | show | quit";

	public static int Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		// Any argument count but one gives "", which matches no scene and falls to the usage
		// message.
		string scene = args.Length == 1 ? args[0] : "";
		if (scene == "game")
		{
			Scenes.Game();
		}
		else if (scene == "bttest")
		{
			Scenes.BtTest();
		}
		else
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- game | bttest");
			return 2;
		}
		Console.WriteLine(COMMANDS);

		BlockingCollection<string> input = new BlockingCollection<string>();
		// ReadLine blocks, so it runs on a background thread, which does not keep the process
		// alive after Main returns; CompleteAdding at end of input is what makes IsCompleted true.
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				input.Add(line.Trim());
			}
			input.CompleteAdding();
		}) { IsBackground = true }.Start();

		Stopwatch clock = Stopwatch.StartNew();
		long frames = 0;
		int waiting = 0;
		while (!Scene.quit)
		{
			// After "wait 3" this inner loop stops; three frames count waiting down to 2, 1 and 0,
			// and only then is the next line applied.
			while (waiting == 0 && input.TryTake(out string line))
			{
				if (line == "quit")
				{
					return 0;
				}
				if (line.StartsWith("wait "))
				{
					waiting = int.TryParse(line.Substring(5), out int n) ? n : 0;
				}
				else if (line.Length > 0)
				{
					Console.Write(Do(line));
				}
			}
			// A final "wait N" still plays its frames before end of input ends the program.
			if (waiting == 0 && input.IsCompleted)
			{
				return 0;
			}
			Scene.RunFrame();
			frames++;
			waiting = Math.Max(0, waiting - 1);
			// Frame k is due to end at k × 20 ms. After frame 10 at 150 ms the loop sleeps 50 ms;
			// when it is behind it does not sleep, so it catches up.
			long ahead = frames * 20 - clock.ElapsedMilliseconds;
			if (ahead > 0)
			{
				Thread.Sleep((int)ahead);
			}
		}
		Console.WriteLine("the game has quit");
		return 0;
	}

	/// <summary>Applies one command other than wait and quit; returns what it prints.</summary>
	public static string Do(string line)
	{
		// A limit of three keeps the typed text whole: "type MYNAME Ann Lee" splits into type,
		// MYNAME and "Ann Lee".
		string[] words = line.Split(' ', 3);
		string name = words.Length > 1 ? words[1] : "";
		if (words[0] == "click" && words.Length == 2)
		{
			Selectable[] named = Find<Selectable>(name);
			// Names can repeat, as with the YES buttons of both popups, so the first touchable
			// match is clicked.
			Selectable touchable = named.FirstOrDefault(EventSystem.CanTouch);
			if (touchable == null)
			{
				return named.Length == 0 ? "no " + name + " in this scene\n" : name + " can't be touched now\n";
			}
			EventSystem.Touch(touchable);
			return "";
		}
		if (words[0] == "type" && words.Length >= 2)
		{
			InputField field = Find<InputField>(name).FirstOrDefault(EventSystem.CanTouch);
			if (field == null)
			{
				return "no input field " + name + " to type into\n";
			}
			// With no text the field is emptied; the text is set directly, not through a touch.
			field.text = words.Length == 3 ? words[2] : "";
			return "";
		}
		if (line == "key escape")
		{
			Input.Press(KeyCode.Escape);
			return "";
		}
		if (line == "show")
		{
			return Show();
		}
		return "unknown command: " + line + "\n" + COMMANDS + "\n";
	}

	private static T[] Find<T>(string name) where T : Component
	{
		return Scene.objects.Where(o => o.name == name).Select(o => o.GetComponent<T>()).Where(c => c != null).ToArray();
	}

	/// <summary>What the screen shows: the enabled canvases, the banner, the camera, the dinosaurs in
	/// view and the sounds since the last show.</summary>
	public static string Show()
	{
		StringBuilder screen = new StringBuilder();
		// Skip(1) drops the canvas itself, which GetComponentsInChildren lists first; the rest
		// come depth first in the order they were added.
		foreach (Canvas canvas in Scene.objects.Select(o => o.GetComponent<Canvas>()).Where(c => c != null && c.enabled))
		{
			screen.AppendLine("[" + canvas.name + "]");
			foreach (Transform item in canvas.GetComponentsInChildren<Transform>().Skip(1))
			{
				string line = Describe(item.gameObject);
				if (line != null)
				{
					screen.AppendLine("  " + line);
				}
			}
		}
		// Only the game scene has a Main Camera, so bttest shows just its canvas and the sounds.
		if (Scene.Find("Main Camera") is GameObject game)
		{
			Describe(game.transform, screen);
		}
		screen.AppendLine("sounds: " + string.Join(", ", AudioSource.played));
		// Each show then lists only the sounds played since the previous one.
		AudioSource.played.Clear();
		return screen.ToString();
	}

	/// <summary>The banner, the camera and the dinosaurs in view, in the game scene.</summary>
	private static void Describe(Transform camera, StringBuilder screen)
	{
		screen.AppendLine("banner: " + Globals.bannerView);
		screen.AppendLine("camera: at " + camera.position + " looking " + camera.forward);
		foreach (string name in Scenes.DINOS)
		{
			GameObject dino = Scene.Find(name);
			Vector3 to = dino.transform.position - camera.position;
			Vector3 forward = camera.forward;
			// The dot product of the offset with forward, divided by the offset's length, is the
			// cosine of the angle to the view line; above 0.7 keeps dinosaurs within about 45°. A
			// dinosaur at the camera's own position gives 0/0, which is NaN, fails the test and is
			// left out.
			float cos = (to.x * forward.x + to.y * forward.y + to.z * forward.z) / Vector3.Distance(to, new Vector3(0, 0, 0));
			if (cos > 0.7f)
			{
				screen.AppendLine("dinosaur " + name + " at " + dino.transform.position + " facing " + dino.transform.forward + " playing " + dino.GetComponent<Animation>().playing);
			}
		}
	}

	private static string Describe(GameObject item)
	{
		// A button also has an Image, so it is tested first; the Text inside a button is skipped
		// by the last test because this line already quotes its label.
		if (item.GetComponent<Button>() is Button button)
		{
			return "button " + button.name + " \"" + button.GetComponentInChildren<Text>().text + "\" "
				+ (EventSystem.CanTouch(button) ? "touchable" : "untouchable") + (button.image.sprite != null ? " image " + button.image.sprite.name : "");
		}
		if (item.GetComponent<Toggle>() is Toggle toggle)
		{
			return "toggle " + toggle.name + " " + (toggle.isOn ? "on" : "off");
		}
		if (item.GetComponent<InputField>() is InputField field)
		{
			return "input " + field.name + " \"" + field.text + "\"";
		}
		if (item.GetComponent<Slider>() is Slider slider)
		{
			return "slider " + slider.name + " " + slider.value;
		}
		if (item.GetComponent<Image>() is Image image && image.enabled)
		{
			return "image " + image.name + " " + (image.sprite != null ? image.sprite.name : "(none)");
		}
		if (item.GetComponent<Text>() is Text text && text.enabled && item.transform.parent.GetComponent<Button>() == null)
		{
			return "text " + text.name + ": " + (text.text ?? "").Replace("\n", "\\n");
		}
		return null;
	}
}
