/*
 * Tests for ModeManager on the "game" scene. Taps land on fixed screen points for the category
 * labels. The tests check the mode, the item count, the ad counter, the painting and sticker
 * flags, and whether clips on "Kategorije" and the interface objects play or run backwards.
 * Switching category is two-staged: the old clips are first reversed, and the new category's clip
 * only starts once they have played back.
 */
using UnityEngine;
using Xunit;

public class ModeManagerTests
{
	/// <summary>
	/// Screen points for the labels: all sit at y 48, and the three x values pick the label.
	/// </summary>
	const int LabelY = 48, Cirkoni = 52, Nakit = 124, Lakovi = 196;

	/// <summary>
	/// The manager is looked up on every use because each test loads a new scene.
	/// </summary>
	static ModeManager Manager { get { return Session.Find("Kategorije").GetComponent<ModeManager>(); } }

	[Fact]
	public void StartTakesTheLakoviItemsAndPlaysTheirClip()
	{
		Session.Start("game");
		Assert.Contains("LakItems LAKOVI.conut = 4", Session.Log.ToString());
		Assert.Equal(4, ModeManager.listCurrentModeItems.Count);
		Assert.True(Manager.isAnyAnimationPlay());
		Assert.True(Session.Find("Kategorije").animation.IsPlaying("Polisher kategorija"));
	}

	[Fact]
	public void TappingAnotherCategorySwitchesToItWhenTheOldClipHasPlayedBack()
	{
		Session.Start("game");
		Session.Do("frames 40");
		Session.Tap(Cirkoni, LabelY);
		Assert.Contains("(sound SoundManager)", Session.Log.ToString());
		Assert.Equal(1, Parser.ShowAd);
		Assert.False(Session.Find("Interfejs kamera").transform.FindChild("Undo").gameObject.activeSelf);
		Assert.True(Stikerovanje.isInStikerovanjeMode);
		Assert.False(Farbanje.isInFarbanjeMode);
		Assert.Equal("CIRKONI", ModeManager.mode);
		Assert.Equal(3, ModeManager.listCurrentModeItems.Count);
		Assert.Equal(1, InterfejsAnimacije.state);
		// A speed of -1 means the old interface and category clips are playing back.
		Assert.Equal(-1, Session.Clip("Cirkon interfejs", "Cirkon interfejs izlazi").speed);
		Assert.Equal(-1, Session.Clip("Kategorije", "Polisher kategorija").speed);
		Assert.False(Session.Find("Kategorije").animation.IsPlaying("Cirkon kategorija"));
		// After 40 more frames the reversed clip has finished and the CIRKONI clip is running.
		Session.Do("frames 40");
		Assert.True(Session.Find("Kategorije").animation.IsPlaying("Cirkon kategorija"));
		Assert.Equal(2, InterfejsAnimacije.state);

		// Target is set to 3 first so the test can show that tapping the Nakit label resets it to
		// 0 and clears both mode flags.
		Session.Find("Main Camera").GetComponent<AnimationSaka>().Target = 3;
		Session.Tap(Nakit, LabelY);
		Assert.Equal(0, Session.Find("Main Camera").GetComponent<AnimationSaka>().Target);
		Assert.False(Stikerovanje.isInStikerovanjeMode || Farbanje.isInFarbanjeMode);
	}

	// The mask or a moving interface blocks the tap; the current category only clicks.
	[Fact]
	public void TapsThatChangeNoCategory()
	{
		Session.Start("game");
		GameObject mask = Session.Find("Ceo SHOP").GetComponent<AnimCeoShop>().maskaScroll;
		// While the scroll mask is active, the tap is ignored and no ad is counted.
		mask.SetActive(true);
		Session.Tap(Cirkoni, LabelY);
		mask.SetActive(false);
		Assert.Equal(0, Parser.ShowAd);

		// With Change's y scale at 0.5, tapping the current LAKOVI label still counts an ad. It
		// keeps painting mode, and the Polisher clip stays forward.
		Session.Find("Change").transform.localScale = new Vector3(1, 0.5f, 1);
		Session.Tap(Lakovi, LabelY);
		Assert.Equal(1, Parser.ShowAd);
		Assert.True(Farbanje.isInFarbanjeMode);
		Assert.Equal(1, Session.Clip("Kategorije", "Polisher kategorija").speed);
		Assert.False(Session.Find("Interfejs kamera").animation.IsPlaying("Paleta"));
		Session.Tap(Cirkoni, LabelY);
		Assert.False(Session.Find("Cirkon interfejs").animation.IsPlaying("Cirkon interfejs izlazi"));
		// The Nakit tap comes straight after the switch to CIRKONI, so the mode stays CIRKONI and
		// the ad count stops at 2.
		Session.Tap(Nakit, LabelY);
		Assert.Equal("CIRKONI", ModeManager.mode);
		Assert.Equal(2, Parser.ShowAd);
	}

	[Fact]
	public void RestartStopAndTheClipsAtTheirEnd()
	{
		Session.Start("game");
		Session.Do("frames 40");
		Assert.False(Manager.isAnyAnimationPlay());
		Session.Tap(Nakit, LabelY);
		// Restart goes back to LAKOVI with four items and plays the jewels clip backwards.
		Session.Do("frames 40", "send Kategorije Restart");
		Assert.Equal("LAKOVI", ModeManager.mode);
		Assert.Equal(4, ModeManager.listCurrentModeItems.Count);
		Assert.True(Farbanje.isInFarbanjeMode);
		Assert.Equal(-1, Session.Clip("Kategorije", "jewels kategorija").speed);
		Session.Do("frames 35");
		Assert.True(Manager.isAnyAnimationPlay());
		// StopAllAnimation followed by Restart leaves nothing playing, with the Polisher clip
		// forward again.
		Session.Do("send Kategorije StopAllAnimation", "send Kategorije Restart");
		Assert.False(Manager.isAnyAnimationPlay());
		Assert.Equal(1, Session.Clip("Kategorije", "Polisher kategorija").speed);
	}
}
