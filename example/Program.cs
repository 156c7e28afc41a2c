// The example host: does Unity's and the player's part. It loads "_menu", lets the intro play, then takes
// its words in turn (an object's name taps it, Escape presses the back key, a number lets that many
// seconds pass) and prints what the screen holds after each.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main (string[] words)
	{
		Start();
		Print("start");
		foreach (string word in words.TakeWhile(word => !Engine.quit))
		{
			Do(word);
			Print(word);
		}
	}

	public static void Start ()
	{
		Engine.buildScene = Scenes.Build;
		Engine.Load("_menu");
		Engine.Run(3);
	}

	/// <summary>After a tap or a key, one second passes.</summary>
	public static void Do (string word)
	{
		if(float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
		{
			Engine.Run(seconds);
			return;
		}
		GameObject target = Engine.Find(word);
		if(target != null)
			Engine.Tap(target);
		else if(word=="Escape")
			Engine.Press(KeyCode.Escape);
		else
		{
			Console.WriteLine("no object named " + word + " in this scene");
			return;
		}
		Engine.Run(1);
	}

	static void Print (string word)
	{
		Console.WriteLine("== " + word + ": scene " + Engine.sceneName + ", listener volume " + Number(AudioListener.volume));
		foreach (GameObject shown in Engine.objects)
		{
			Transform place = shown.transform;
			Renderer renderer = shown.GetComponent<Renderer>();
			TextMesh text = shown.GetComponent<TextMesh>();
			Console.WriteLine("  " + shown.name
				+ (renderer == null ? "" : "  texture " + (renderer.material.mainTexture?.name ?? "-") + "  colour " + Numbers(renderer.material.color.r,
					renderer.material.color.g, renderer.material.color.b, renderer.material.color.a))
				+ "  position " + Numbers(place.position.x, place.position.y, place.position.z)
				+ "  scale " + Numbers(place.localScale.x, place.localScale.y, place.localScale.z) + "  turn " + Number(place.eulerAngles.y)
				+ (text == null ? "" : "  text \"" + text.text + "\" font " + text.font?.name));
		}
		if(Engine.sounds.Count > 0)
			Console.WriteLine("  sounds played: " + string.Join(", ", Engine.sounds));
		Engine.sounds.Clear();
		if(Engine.openedURL != null)
			Console.WriteLine("  URL opened: " + Engine.openedURL);
		Engine.openedURL = null;
		if(Engine.quit)
			Console.WriteLine("  the program quits");
		Console.WriteLine("  saved settings: " + (File.Exists(PlayerPrefs.path) ? string.Join(" ", File.ReadAllLines(PlayerPrefs.path)) : "none"));
	}

	static string Number (float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

	static string Numbers (params float[] values) => "(" + string.Join(", ", values.Select(Number)) + ")";
}
