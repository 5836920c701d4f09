// The start. The engine runs the game; here this program does the host's part for the first scene
// and no more: the CD-key screen. It builds the objects that scene holds, takes the key typed on
// standard input, clicks, runs frames and prints the log and the loaded level.
using System;
using UnityEngine;

public static class CdKeyScene
{
	/// <summary>The scene's objects: the key screen with its key label and its wrong-answer label (which has an animation).</summary>
	public static enterCDKey Open()
	{
		var screen = new GameObject("CDKeyScreen");
		screen.SetActive(false);
		var wrong = new GameObject("WrongAnswer");
		wrong.transform.parent = screen.transform;
		wrong.AddComponent<UILabelDynamic>();
		wrong.AddComponent<Animation>().AddClip("WrongAnswerShake", 0.5f);
		var key = new GameObject("KeyLabel");
		key.transform.parent = screen.transform;
		enterCDKey check = screen.AddComponent<enterCDKey>();
		check.cdkeylabel = key.AddComponent<UILabel>();
		check.wrongAnswer = wrong.AddComponent<UILabel>();
		screen.SetActive(true);
		Host.Step();
		return check;
	}

	/// <summary>Types the key into the label, clicks the screen and runs a second of frames.</summary>
	public static void Submit(enterCDKey screen, string key)
	{
		screen.cdkeylabel.text = key;
		screen.SendMessage("OnClick");
		Host.Frames(50);
	}
}

public static class Program
{
	public static void Main()
	{
		enterCDKey screen = CdKeyScene.Open();
		Console.Write("CD key: ");
		CdKeyScene.Submit(screen, Console.ReadLine() ?? "");
		Console.WriteLine("Loaded level: " + (Host.LoadedLevels.Count > 0 ? string.Join(", ", Host.LoadedLevels) : "none"));
	}
}
