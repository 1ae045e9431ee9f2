/*
 * Tests for the rolling category wheel of ModeManagerOld. Each category's position is read as the
 * current frame of its "Rolovanje alatki" clip. Each test loads the "old" scene fresh, runs
 * frames, drags or taps, then checks positions, the chosen mode and its side effects.
 */
using UnityEngine;
using Xunit;

public class ModeManagerOldTests
{
	static readonly string[] Modes = { "CIRKONI", "JEWELS", "LAKOVI", "STICKERS" };

	static float Frame(string mode)
	{
		return Session.Frame(mode, "Rolovanje alatki");
	}

	// All four keep their quarter spacing, and the nearest stands at frame 80.
	static void AssertSnapped()
	{
		float nearest = 200;
		for (int i = 0; i < 4; i++)
		{
			// The double modulo wraps the gap into 0 to 200. For frames 190 and 40 it gives ((40 -
			// 190) % 200 + 200) % 200 = 50.
			Assert.Equal(50, ((Frame(Modes[(i + 1) % 4]) - Frame(Modes[i])) % 200 + 200) % 200, 2);
			// The search starts at 200, which is 120 from 80, so any closer frame replaces it.
			nearest = Mathf.Abs(Frame(Modes[i]) - 80) < Mathf.Abs(nearest - 80) ? Frame(Modes[i]) : nearest;
		}
		// Snapping may stop a little short of 80, so 79 is accepted.
		Assert.InRange(nearest, 79, 80.01f);
	}

	[Fact]
	public void StartSpreadsTheCategoriesThenSnapsOne()
	{
		Session.Start("old");
		Assert.Equal(new[] { 0f, 50, 100, 150 }, System.Array.ConvertAll(Modes, Frame));
		Assert.Equal(4, ModeManagerOld.listCurrentModeItems.Count);
		Session.Do("frames 120");
		Assert.NotEqual(100, Frame("LAKOVI"), 0);
		AssertSnapped();
	}

	[Fact]
	public void DraggingScrollsThenSnaps()
	{
		Session.Start("old");
		Session.Do("frames 120");
		float before = Frame("CIRKONI");
		// The drag runs from y 204 to 400 and is released. The 200 frames let the wheel settle,
		// and it lands on LAKOVI.
		Session.Do("down 160 204", "move 160 260", "move 160 330", "move 160 400", "up 160 400", "frames 200");
		Assert.NotEqual(before, Frame("CIRKONI"), 0);
		Assert.Equal("LAKOVI", ModeManagerOld.mode);
		AssertSnapped();
	}

	[Fact]
	public void TappingACategoryChoosesItOnce()
	{
		Session.Start("old");
		Session.Do("frames 120");
		Session.Tap(160, 348);
		Session.Do("frames 10");
		Assert.Equal("CIRKONI", ModeManagerOld.mode);
		Assert.Equal(80, Frame("CIRKONI"), 0);
		Assert.Equal(3, ModeManagerOld.listCurrentModeItems.Count);
		Assert.Equal(1, Parser.ShowAd);
		Assert.True(Stikerovanje.isInStikerovanjeMode);
		Assert.False(Farbanje.isInFarbanjeMode);
		Assert.Equal(1, InterfejsAnimacije.state);

		// A second tap on the category that is already chosen adds no ad, and StopOpenCategory
		// leaves "Paleta" not playing.
		Session.Do("frames 20");
		Session.Tap(160, 348);
		Session.Do("send Alatke StopOpenCategory");
		Assert.Equal(1, Parser.ShowAd);
		Assert.False(Session.Find("Interfejs kamera").animation.IsPlaying("Paleta"));
	}
}
