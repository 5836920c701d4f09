/*
 * Drives a Tiger through scene frames and checks what it does by reading the host's log of played
 * clips, its one-shot audio and its event queue. MakeTiger gives every clip one length, so the
 * number of frames a test runs sets how far into a sequence it gets. Played reads and then clears
 * the log, so each check sees only the clips played since the last read. Further tests cover the
 * head click, the gizmo drawer and activity under an inactive parent.
 */
using System.Linq;
using ExitGames.Client.GUI;
using UnityEngine;
using Xunit;

public class TigerTests : SceneTest
{
	/// <summary>A tiger as the garage holds it: every clip the behaviours name (blank, of one length) and an audio source.</summary>
	static Tiger MakeTiger(float length, string missing = null) => Make<Tiger>("tiger", t =>
	{
		var clips = t.gameObject.AddComponent<Animation>();
		t.gameObject.AddComponent<AudioSource>();
		foreach (string side in new[] { "Right", "Left" })
			foreach (string clip in new[] { "sit_idle1_", "sit_idle3_", "sit_idle5_", "sit_windowOut_Roar_", "sit_windowOut_SitToIdle_", "Car_sit_windowOut_Hand_", "sit_windowOut_IdleToSit_" })
				foreach (string end in new[] { "", "_HS" })
					if (clip + side + end != missing) clips.AddClip(clip + side + end, length);
		clips.AddClip("RightToLeft", length);
		clips.AddClip("LeftToRight", length);
	});

	/// <summary>The clips played since the last call, from the log.</summary>
	static string[] Played()
	{
		// The prefix "Log: Play Animation " is 20 characters, so Substring(20) leaves just the
		// clip name.
		string[] played = Host.Logs.Where(l => l.StartsWith("Log: Play Animation ")).Select(l => l.Substring(20)).ToArray();
		// Clearing drops every log line, not only clip lines, so a later Played or Contains check
		// sees only newer output.
		Host.Logs.Clear();
		return played;
	}

	static void Plays(int frames, params string[] clips)
	{
		Host.Frames(frames);
		// Only the first clips.Length entries are compared, so any clips played later in the same
		// frames do not fail the check.
		Assert.Equal(clips, Played().Take(clips.Length));
	}

	static string[] Shots(Tiger t) => t.audio.oneShots.Select(c => c.name).ToArray();

	[Fact]
	public void GarageTigerIdlesRoarsAtAConeAndLeansOutOfTheLeftWindow()
	{
		Tiger t = MakeTiger(0.1f);
		Plays(40, "sit_idle1_Right", "sit_idle3_Right", "sit_idle5_Right", "sit_idle1_Right");
		t.Events.Add("cone_collected");
		// In the garage a cone gives the _HS reaction on the side the tiger faces and then a
		// return to idle.
		Plays(40, "sit_windowOut_SitToIdle_Right_HS", "sit_windowOut_Roar_Right_HS", "sit_windowOut_IdleToSit_Right_HS", "sit_idle1_Right");
		t.Events.Add("left_window_clicked");
		Plays(80, "RightToLeft", "sit_windowOut_SitToIdle_Left_HS", "Car_sit_windowOut_Hand_Left_HS", "sit_windowOut_IdleToSit_Left_HS",
			"sit_idle1_Left", "sit_idle3_Left", "sit_idle5_Left", "sit_idle1_Left");
		Assert.Equal(new[] { "TigerAttack2", "TigerAttack" }, Shots(t));
	}

	[Fact]
	public void DuringAReactionALeftTapIsDroppedARightTapWaitsAndAConeCutsIn()
	{
		// Clips one unit long keep each reaction running for many frames, so events added
		// meanwhile can be seen still waiting in the queue.
		Tiger t = MakeTiger(1);
		Host.Step();
		t.Events.Add("left_window_clicked");
		Host.Step();
		t.Events.Add("left_window_clicked");
		Host.Step();
		Assert.Empty(t.Events);
		t.Events.AddRange(new[] { "cone_collected", "right_window_clicked" });
		Host.Frames(3);
		// After three frames the cone has been taken, but the right tap is still queued behind the
		// reaction.
		Assert.Equal(new[] { "right_window_clicked" }, t.Events);
		Host.Frames(800);
		Assert.Empty(t.Events);
		Assert.Equal(new[] { "RightToLeft", "sit_windowOut_SitToIdle_Left_HS", "sit_windowOut_Roar_Left_HS", "sit_windowOut_IdleToSit_Left_HS",
			"LeftToRight", "sit_windowOut_SitToIdle_Right_HS", "Car_sit_windowOut_Hand_Right_HS", "sit_windowOut_IdleToSit_Right_HS" },
			Played().Where(p => !p.StartsWith("sit_idle")));
		Assert.Equal(new[] { "TigerAttack2", "TigerAttack" }, Shots(t));
	}

	[Fact]
	public void AMissingClipIsReportedAndTheIdleLoopGoesOn()
	{
		MakeTiger(0.1f, "sit_idle3_Right");
		Host.Frames(20);
		Assert.Contains("Error: Animation sit_idle3_Right not found ", Host.Logs);
		// The missing clip is logged as an error and skipped, so the loop goes on to
		// sit_idle5_Right.
		Assert.Equal(new[] { "sit_idle1_Right", "sit_idle5_Right", "sit_idle1_Right" }, Played().Take(3));
	}

	[Fact]
	public void InGameTigerLeansOutOfTheRightWindowThenStepsItsTable()
	{
		Tiger t = MakeTiger(0.1f);
		Host.Step();
		Host.Logs.Clear();
		// The behaviour is swapped after one step; the in-game clips lack the _HS ending, as the
		// expected list shows.
		t.Behaviour = new TigerInGameBehaviour();
		t.Events.AddRange(new[] { "cone_collected", "right_window_clicked" });
		Plays(100, "sit_idle1_Right", "sit_windowOut_SitToIdle_Right", "Car_sit_windowOut_Hand_Right", "sit_windowOut_IdleToSit_Right",
			"sit_idle1_Right", "sit_idle3_Right", "RightToLeft", "sit_idle1_Left", "sit_idle3_Left", "LeftToRight", "sit_idle1_Right");
	}

	[Fact]
	public void ClickingTheHeadQueuesItAndLaterTapsAreStillTaken()
	{
		Tiger t = MakeTiger(1);
		TigerHead head = Make<TigerHead>("head", null, t.transform);
		Host.Step();
		// One step is enough for the head to gain a CaptureInput component.
		Assert.NotNull(head.GetComponent<CaptureInput>());
		head.SendMessage("OnMouseDown");
		Assert.Equal(new[] { "head_clicked" }, t.Events);
		t.Events.Add("left_window_clicked");
		Host.Frames(2);
		Assert.Empty(t.Events);
		Assert.Contains("RightToLeft", Played());
	}

	[Fact]
	public void GizmoDrawerDrawsTheChosenShape()
	{
		foreach (GizmoType type in new[] { GizmoType.Cube, GizmoType.Sphere, GizmoType.WireCube, GizmoType.WireSphere })
			GizmoTypeDrawer.Draw(Vector3.one, type, Color.red, 2);
		// For a size of 2, cubes are logged with size (2.0, 2.0, 2.0) and spheres with 1.
		string at = " (1.0, 1.0, 1.0) ", red = " " + Color.red;
		Assert.Equal(new[] { "Cube" + at + "(2.0, 2.0, 2.0)" + red, "Sphere" + at + "1" + red, "WireCube" + at + "(2.0, 2.0, 2.0)" + red, "WireSphere" + at + "1" + red }, Host.Draws);
	}

	[Fact]
	public void AnObjectUnderAnInactiveParentIsNotActive()
	{
		var parent = new GameObject("parent");
		var child = new GameObject("child");
		child.transform.parent = parent.transform;
		parent.SetActive(false);
		// A child counts as inactive while its parent is inactive, even though the child itself
		// was never deactivated.
		Assert.False(child.GetActive());
		parent.SetActive(true);
		Assert.True(child.GetActive());
	}
}
