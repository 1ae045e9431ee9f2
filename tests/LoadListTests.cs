/*
 * Tests of the load list, driving the "game" scene through Session's Start, Do, Tap, Frame and
 * Clip calls. Each test builds a scene with a given number of saves and opens the list. It then
 * checks the row count, where the rows park on the 220-frame scroll clip, how a wrapped row
 * renumbers, and what a tap opens. It also checks calls the list gets from other screens.
 */
using UnityEngine;
using Xunit;

public class LoadListTests
{
	const string Scroll = "Load scroll";

	/// <summary>
	/// Looked up on each use rather than stored in a field.
	/// </summary>
	static LoadKarticeManager Manager { get { return Session.Find("LOAD").GetComponent<LoadKarticeManager>(); } }

	static LoadKartica Row(int k)
	{
		return Session.Find("LOAD_red_" + k).GetComponent<LoadKartica>();
	}

	static object Card(int k, int i)
	{
		return Row(k).transform.FindChild("KARTICA LOAD " + i).GetComponent<LoadItem>().saveItem;
	}

	static void Open(int saves)
	{
		Session.Start("game", saves);
		// After four frames the rows have taken their start numbers again.
		Session.Do("send LOAD OpenCategory", "frames 4");
	}

	[Fact]
	public void OpenCategoryParksTheRowsThenNumbersThem()
	{
		Session.Start("game", 5);
		Session.Do("send LOAD OpenCategory");
		// Five saves at two per row fill three rows, so the last row is partly empty.
		Assert.Equal(3, Manager.countKartice);
		Assert.True(Session.Find("Main Camera").animation.IsPlaying("Meni ide ka load"));
		Assert.Equal(1, Session.Clip("Interfejs kamera", "Meni ide ka load interfejs").speed);
		for (int k = 0; k < 4; k++)
		{
			// The rows park 55 frames apart, at frames 0, 55, 110 and 165, stopped with speed 0.
			Assert.Equal(55 * k, Session.Frame("LOAD_red_" + k, Scroll), 2);
			Assert.Equal(0, Session.Clip("LOAD_red_" + k, Scroll).speed);
		}
		Row(1).number = 2;
		Session.Do("frames 4");
		Assert.Equal(1, Row(1).number);
		// Card i of row r shows save r × 2 + i. Row 1 shows saves 2 and 3, and row 2 shows save 4
		// and null, since index 5 is past the five saves.
		Assert.Equal(new object[] { "save 2", "save 3", "save 4", null, null }, new[] { Card(1, 0), Card(1, 1), Card(2, 0), Card(2, 1), Card(3, 0) });
	}

	[Fact]
	public void RowsAreRoundedUpOnlyForAPartRow()
	{
		Open(4);
		Assert.Equal(2, Manager.countKartice);
	}

	[Fact]
	public void WithNoSavesNothingOpens()
	{
		Open(0);
		Assert.Equal(200, Manager.countKartice);
		Assert.False(Session.Find("Main Camera").animation.IsPlaying("Meni ide ka load"));
		Assert.Equal(1, Session.Clip("LOAD_red_1", Scroll).speed);
		// A null save list must not log an exception.
		Parser.listSaveItem = null;
		Session.Do("send LOAD OpenCategory");
		Assert.DoesNotContain("Exception", Session.Log.ToString());
	}

	// Dragging down goes back: the last row wraps and takes the row four back; dragging up, the
	// first row wraps and takes the row four on. Either way all four keep their spacing and the
	// nearest snaps to frame 90.
	[Theory]
	[InlineData(384, 100, true, 3, 5)]
	[InlineData(168, 300, false, 0, 4)]
	public void DragScrollsAllRowsRenumbersTheWrappedOneAndSnaps(int fromY, int toY, bool backward, int wrapped, int number)
	{
		Open(12);
		Session.Do("down 28 " + fromY, "move 28 " + (fromY + toY) / 2, "move 28 " + toY, "up 28 " + toY, "frames 300");
		Assert.Equal(backward, Manager.isBackward);
		// There are 12 saves, so 6 rows. Going backward, row 3 becomes ((3 - 4) % 6 + 6) % 6 = 5
		// and shows "save 10". Going forward, row 0 becomes 4 and shows "save 8".
		Assert.Equal(number, Row(wrapped).number);
		Assert.Equal("save " + 2 * number, Card(wrapped, 0));
		float nearest = 220;
		for (int k = 0; k < 4; k++)
		{
			float frame = Session.Frame("LOAD_red_" + k, Scroll);
			// The modulo handles the wrap. Frames 200 and 35 give ((35 - 200) % 220 + 220) % 220 =
			// 55.
			Assert.Equal(55, ((Session.Frame("LOAD_red_" + (k + 1) % 4, Scroll) - frame) % 220 + 220) % 220, 2);
			if (k != wrapped)
				Assert.Equal(k, Row(k).number);
			nearest = Mathf.Abs(frame - 90) < Mathf.Abs(nearest - 90) ? frame : nearest;
		}
		Assert.InRange(nearest, 89, 90.01f);
	}

	[Fact]
	public void TappingACardCentresItsRowAndOpensItsSave()
	{
		Open(5);
		// Pixel (88, 312) is card 0 of row 1, which holds save 1 × 2 + 0.
		Session.Tap(88, 312);
		Session.Do("frames 10");
		Assert.Equal(90, Session.Frame("LOAD_red_1", Scroll), 0);
		Assert.Equal(145, Session.Frame("LOAD_red_2", Scroll), 0);
		Assert.Equal("save 2", Parser.currentSaveItem);
		Assert.Equal(-1, Session.Clip("Main Camera", "Meni ide ka load").speed);
		Assert.True(Session.Find("Interfejs kamera").animation.IsPlaying("Meni ide ka load interfejs"));
	}

	[Fact]
	public void ADraggedCardDeleteAndTheBackButtonOpenNothing()
	{
		Open(5);
		// A 30-pixel drag that starts on a card does not open it.
		Session.Do("down 88 384", "move 88 414", "up 88 414");
		// This taps Delete on row 0, then the press on the back button is dragged away before
		// release.
		Session.Tap(268, 384);
		Session.Do("down 40 444", "move 40 200", "move 40 100", "up 40 100", "frames 100");
		Assert.Null(Parser.currentSaveItem);
		Assert.Contains(" clickOther = Delete", Session.Log.ToString());
		// Row 1 is still at its parked frame.
		Assert.Equal(55, Session.Frame("LOAD_red_1", Scroll), 2);
	}

	[Fact]
	public void CallsFromOtherScreens()
	{
		Open(12);
		Session.Do("down 28 384", "move 28 100", "up 28 100", "frames 60");
		float frame = Session.Frame("LOAD_red_3", Scroll);
		Assert.Equal(5, Row(3).number);
		// Restart puts row 3 back to its start number, and StopOpenCategory must leave its frame
		// where it was.
		Session.Do("send LOAD Restart", "frames 100", "language SerboCroatian", "send LOAD SetLanguage", "send LOAD StopOpenCategory");
		Assert.Equal(3, Row(3).number);
		Assert.Equal(frame, Session.Frame("LOAD_red_3", Scroll));
		Assert.Equal("Obriši", Row(2).transform.FindChild("Delete").GetComponent<TextMesh>().text);
		Assert.DoesNotContain("Exception", Session.Log.ToString());
		Session.Do("send LOAD ClearKartice");
		Assert.Null(Card(0, 0));
	}
}
