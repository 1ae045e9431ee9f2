/*
 * Tests for the ZenvirixCMS bridge. Outgoing calls appear in the log as calls on the current
 * activity. Messages sent by name reach the ZenvirixCMS object. The iPhone bindings are called
 * without error off that platform. Shop categories are read from XML.
 */
using Xunit;

public class ZenvirixTests
{
	[Fact]
	public void CallsReachTheActivityWithTheirJavaNames()
	{
		Session.Start("game");
		// Startup output is cleared so that only these commands' output is compared.
		Session.Log.GetStringBuilder().Clear();
		Session.Do("send ZenvirixCMS GetValueFromServer", "send ZenvirixCMS SetOptionID 3", "send ZenvirixCMS SetFieldID 4",
			"send ZenvirixCMS GetValueFromServer", "send ZenvirixCMS GetValueFromServerWithValues 5 6", "send ZenvirixCMS ShowBanner 1",
			"send ZenvirixCMS HideBanner", "send ZenvirixCMS GetCurrentTimeFromServer", "send ZenvirixCMS ShowZenvirixCMSInterstial 7");
		// The first GetValueFromServer, sent before any IDs are set, yields the error line. The
		// IDs 3 and 4 then appear as quoted strings. Lines beginning with ">" are dropped before
		// comparing.
		Assert.Equal(new[] { "Error Contacting Android!", "currentActivity.getValueFromServer(\"3\", \"4\")", "currentActivity.getValueFromServer(\"5\", \"6\")",
			"currentActivity.showBanner()", "currentActivity.hideBanner()", "currentActivity.GetCurrentTimeFromServer()",
			"currentActivity.ShowZenvirixCMSInterstitial(\"7\")" },
			System.Array.FindAll(Session.Log.ToString().Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries), line => !line.StartsWith(">")));
	}

	[Fact]
	public void MessagesFromThePluginFindTheObject()
	{
		Session.Start("game");
		// The instance's name must be ZenvirixCMS, because the "send ZenvirixCMS" messages address
		// the object by that name.
		Assert.Equal("ZenvirixCMS", ZenvirixCMS.Instance.name);
		Session.Do("send ZenvirixCMS BannerAlert Ready", "send ZenvirixCMS ReturnedValueFromServer 1#2#value", "send ZenvirixCMS VideoADAlert Reward",
			"send ZenvirixCMS CurrentTime today", "send ZenvirixCMS onCMSReady ok");
		Assert.True(ZenvirixCMS.bannerReady);
		Assert.DoesNotContain("SendMessage", Session.Log.ToString());
		Assert.DoesNotContain("Exception", Session.Log.ToString());
	}

	[Fact]
	public void BindingsSendNothingOffIPhone()
	{
		// The test passes as long as none of these calls throws.
		ZenvirixCMSBinding.sendMessage("a");
		ZenvirixFlurryBinding.sendMessage("b");
		ZenvirixInAppBinding.sendMessage("c");
		ZenvirixOtherMessagesBinding.sendMessage("d");
	}

	[Fact]
	public void ShopItemsComeFromTheShippedXml()
	{
		Parser.readXMLShopItems();
		Assert.Equal(new object[] { "Srce", "Zvezda", "Cvet" }, Parser.GetCategoryShop("STICKERS"));
		// A category with no shop items gives an empty result.
		Assert.Empty(Parser.GetCategoryShop("PATERNS"));
	}
}
