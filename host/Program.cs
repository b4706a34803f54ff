// The host program: does the engine's part (see DESIGN): loads a scene, runs frames, feeds the typed input
// and prints what a player would see after each command.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// The first argument not starting with "--" names the scene, else "Splash"; "--android"
		// anywhere sets the platform, so {"--android", "Main"} starts Main as Android.
		Start(args.FirstOrDefault(a => !a.StartsWith("--")) ?? "Splash", args.Contains("--android"));
		// Each line of standard input is one command, until input ends and ReadLine returns null.
		for (string line; (line = Console.ReadLine()) != null;)
			Command(line);
	}

	public static void Start(string scene, bool android = false)
	{
		// The platform is set before the scene loads, so the scripts' Awake and Start already see
		// it.
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Scenes.Register();
		Engine.Start(scene);
	}

	/// <summary>wait S, press KEY, release KEY, touch, lift or click NAME; then the screen.</summary>
	public static void Command(string line)
	{
		// Splitting into at most two parts keeps any spaces inside the argument, such as a control
		// name.
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		KeyCode key;
		switch (words[0])
		{
			// Seconds become 60 frames per second, rounded: "wait 0.5" runs 30 frames, and "wait
			// 0.005" runs none. The invariant culture makes "0.5" parse the same in any locale.
			case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
				for (int frames = (int)Math.Round(seconds * 60); frames > 0; frames--)
					Engine.Frame();
				break;
			// The key must be spelt as a KeyCode member, such as RightArrow; any other argument
			// falls through to the unknown command.
			case "press" when Enum.TryParse(argument, out key):
				Input.Press(key);
				break;
			case "release" when Enum.TryParse(argument, out key):
				Input.Release(key);
				break;
			case "touch":
				Input.TouchDown();
				break;
			case "lift":
				Input.Lift();
				break;
			case "click" when argument != "":
				// When no visible control has that name, the text is handed to GUI.Button instead.
				// It turns true only in the next frame's OnGUI, and it is cleared after that
				// frame, so follow a click with a wait.
				dfControl control = Engine.objects.SelectMany(o => o.GetComponents<dfControl>()).FirstOrDefault(c => c.name == argument && c.IsVisible);
				if (control == null)
					GUI.clicked = argument;
				else if (control.Click != null)
					control.Click();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				// Returning here skips the screen, so a rejected command prints only the error.
				return;
		}
		// Press, touch and the GUI click take effect only in later frames, so this screen still
		// shows the state before them.
		Screen();
	}

	static void Screen()
	{
		Console.WriteLine("== " + Engine.levels[Application.loadedLevel].Key + " t=" + Time.time.ToString("0.00"));
		foreach (GameObject o in Engine.objects)
		{
			foreach (dfControl control in o.GetComponents<dfControl>().Where(c => c.IsVisible))
			{
				var label = control as dfLabel;
				var button = control as dfButton;
				// TrimEnd drops the trailing space left by an empty label text or animator state.
				Console.WriteLine((label != null ? "label " + o.name + ": " + label.Text + " " + label.Color
					: button != null ? "button " + o.name + " " + button.NormalBackgroundColor + " " + button.BackgroundSprite
					: "panel " + o.name).TrimEnd());
			}
			Renderer shown = o.GetComponent<Renderer>();
			ParticleSystem particles = o.GetComponent<ParticleSystem>();
			Animator animator = o.GetComponent<Animator>();
			// An object with a particle system is listed only while it plays, which hides a
			// stopped effect.
			if (shown != null && shown.enabled && (particles == null || particles.isPlaying))
				Console.WriteLine(o.name + " (" + o.transform.position.x.ToString("0.00") + ", " + o.transform.position.y.ToString("0.00") + ")"
					+ (animator != null ? " " + animator.state : "").TrimEnd());
			Camera camera = o.GetComponent<Camera>();
			if (camera != null && camera.enabled)
				Console.WriteLine("camera " + o.name);
		}
		// These are the texts that OnGUI drew in the last frame, because the list is cleared
		// before each OnGUI pass.
		foreach (string text in Engine.guiButtons)
			Console.WriteLine("GUI button: " + text);
	}
}
