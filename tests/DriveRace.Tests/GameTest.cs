using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the console host does, with nothing saved, and plays it with the host's commands.
public abstract class GameTest
{
	/// <summary>
	/// Prefs, time scale and input are static and outlive a test, so each is reset before the host
	/// starts. That is also why the tests never run in parallel.
	/// </summary>
	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Input.touches = new Touch[0];
		Input.acceleration = new Vector3();
		Host.Start();
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			// A command the host rejects fails the test, with the command as the message.
			Assert.True(Host.Run(command), command);
		}
	}

	// what the engine printed while the commands ran
	protected static string Printed(params string[] commands)
	{
		// Console.Out is restored in finally, so a failed command can't leave later output
		// captured.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Run(commands);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static bool Shown(string text)
	{
		return Engine.drawn.Any(d => d.text == text);
	}

	protected static Drawn Drawn(string style)
	{
		return Engine.drawn.First(d => d.style == style);
	}

	protected static void ClickAt(Rect rect)
	{
		// Invariant formatting keeps the decimal point a dot in any culture.
		Run(FormattableString.Invariant($"click {rect.center.x} {rect.center.y}"));
	}

	// the dialogs draw their buttons after the screen's buttons of the same text
	protected static void ClickLast(string text)
	{
		ClickAt(Engine.drawn.Last(d => d.kind == "button" && d.text == text).rect);
	}

	protected static T Find<T>() where T : Component
	{
		// Takes the first component found and throws if there is none.
		return UnityEngine.Object.FindObjectsOfType<T>()[0];
	}

	// from the garage to the end of the countdown on track 1, as a player goes: 0 time trial, 1 race, 2 drift
	protected static void Race(int mode)
	{
		// Next twice goes from the garage through track select to the mode screen. The three
		// points are the mode buttons, in mode order.
		Run("click Next", "click Next", new[] { "click 310 366", "click 637 366", "click 966 366" }[mode], "click Play", "wait 3.5");
	}

	// the player's car crosses the start, then two laps of checkpoints 1 to 4
	protected static readonly string[] two_laps = { "pass 4 Player", "pass 1 Player", "pass 2 Player", "pass 3 Player", "pass 4 Player", "pass 1 Player", "pass 2 Player", "pass 3 Player", "pass 4 Player" };
}
