/*
 * Drives the splash screen, main menu and rating dialog through the test engine, then checks what
 * they print, where their objects move and which level is loaded. Each test builds named objects
 * with the base class's Make and advances time with Engine.Frame or Engine.Run. It then reads
 * Engine.Lines, transforms, PlayerPrefs and Application.loadedLevel. Menu builds the sound, play
 * button and menu objects that Play, MoreFun and Exit share.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void Splash()
	{
		GameObject leaf1 = Make("leaf_1", 0, -3, typeof(SpriteRenderer));
		GameObject leaf2 = Make("leaf_2", 0, -3, typeof(SpriteRenderer));
		// Both leaf renderers start hidden, so the later check shows that the splash script turns
		// them on.
		leaf1.GetComponent<SpriteRenderer>().enabled = leaf2.GetComponent<SpriteRenderer>().enabled = false;
		GameObject logo = Make("logo", typeof(Telsafen2D_Splash));

		// After the first frame the banner has been requested and the logo is still at scale 0.
		Engine.Frame();
		Assert.True(Printed("ad banner shown"));
		Assert.Equal(0, logo.transform.localScale.x);
		Engine.Run(0.5f);
		Assert.InRange(logo.transform.localScale.y, 0.3f, 0.7f);
		Assert.False(leaf1.GetComponent<SpriteRenderer>().enabled);

		Engine.Run(0.5f);
		// One second in, the logo scale reaches 1 to three decimals and both leaves are shown.
		Assert.Equal(1, logo.transform.localScale.x, 3);
		Assert.True(leaf1.GetComponent<SpriteRenderer>().enabled && leaf2.GetComponent<SpriteRenderer>().enabled);
		Engine.Run(0.2f);
		Assert.InRange(leaf1.transform.position.y, -2.9f, 1.5f);
		Engine.Run(0.7f);
		// Positions after 1.9 s in total are compared as formatted text, so any change in the leaf
		// motion shows up here.
		Assert.Equal("(-0.246, 1.574, 0)", leaf1.transform.position.ToString());
		Assert.Equal("(-0.496, 1.784, 0)", leaf2.transform.position.ToString());
		// Level 1 loads between 1.9 s and 2.0 s after the start.
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Printed("load level 1"));
	}

	static GameObject Menu()
	{
		Make("btnSound", typeof(AudioSource));
		Make("PlayButton", 0, -1, typeof(tk2dSprite), typeof(tk2dSpriteAnimator), typeof(PlayButtonScript));
		return Make("MainMenu", typeof(MainMenu));
	}

	[Fact]
	public void MenuStart()
	{
		// The dialog starts off screen at x 6, and only the third launch brings it in.
		GameObject dialog = Make("RatingDialog", 6, 0.6f, typeof(Rating));
		// PlayerPrefs persist across passes, so the counter reads 1, 2, 3 and "ad 0" has been
		// printed once per launch so far.
		for (int launch = 1; launch <= 3; launch++)
		{
			GameObject menu = Make("MainMenu", typeof(MainMenu));
			Engine.Run(2.5f);
			Assert.Equal(launch, PlayerPrefs.GetInt("rating_dialog"));
			Assert.Equal(launch, Engine.Lines.Count(line => line == "ad 0"));
			Assert.Equal(launch == 3 ? "(-0.114, 0.607, 0)" : "(6, 0.6, 0)", dialog.transform.position.ToString());
			// Removing the menu lets the next pass start a fresh MainMenu.
			UnityEngine.Object.Destroy(menu);
		}
	}

	[Fact]
	public void Play()
	{
		// Sending the message to the menu or to the button must give the same result.
		foreach (bool fromMenu in new[] { true, false })
		{
			GameObject menu = Menu();
			Engine.Frame();
			(fromMenu ? menu : Named("PlayButton")).SendMessage("onplayBtn");
			Assert.Equal(1, Engine.Lines.Count(line => line == "sound btnSound"));
			Assert.True(Named("PlayButton").GetComponent<tk2dSpriteAnimator>().Playing);
			Engine.Run(0.4f);
			// The level-2 load happens between 0.4 s and 0.6 s after the tap.
			Assert.NotEqual(2, Application.loadedLevel);
			Engine.Run(0.2f);
			Assert.Equal(2, Application.loadedLevel);
			// Going back to level 1 resets the starting point for the next pass.
			Application.LoadLevel(1);
			Engine.Flush();
		}
	}

	[Fact]
	public void MoreFun()
	{
		Menu().SendMessage("moreFun");
		Assert.True(Printed("sound btnSound"));
		Assert.True(Printed("open URL https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en"));
	}

	[Fact]
	public void Exit()
	{
		GameObject menu = Menu();
		// On the default platform, Escape makes no Android calls.
		Engine.HoldKey(KeyCode.Escape);
		Assert.DoesNotContain(Engine.Lines, line => line.StartsWith("android"));
		Application.platform = RuntimePlatform.Android;
		// Escape is held for several frames, yet only one alert may be shown.
		Engine.HoldKey(KeyCode.Escape, 3);
		Assert.Single(Engine.Lines, line => line.Contains("showAlert"));
		Assert.Equal(new[]
		{
			"log hiiiii",
			"android com.plum.lips.spa.AdsClass.instance()",
			"android com.plum.lips.spa.AdsClass._instance",
			"android com.plum.lips.spa.AdsClass.showAlert(exitGame, MainMenu, Are you sure you want to exit ?)",
		}, Engine.Lines.Skip(Engine.Lines.Count - 4));
		Assert.False(Engine.QuitRequested);
		// exitGame is the callback named in the alert, and calling it requests quit.
		menu.SendMessage("exitGame", "");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void RateUs()
	{
		GameObject dialog = Make("RatingDialog", -0.114f, 0.607f, typeof(Rating));
		Engine.Frame();
		dialog.SendMessage("rateUs");
		Assert.True(PlayerPrefs.HasKey("RatingDate"));
		Assert.True(Printed("open URL https://play.google.com/store/apps/details?id=com.example.spa"));
		Engine.Run(0.6f);
		// After 0.6 s the dialog has slid out to x -6.
		Assert.Equal(-6, dialog.transform.position.x, 3);

		dialog.SendMessage("SendEmail");
		Assert.True(Printed("open URL mailto:feedback@studio.example?subject=Feeback%3A%20Lips%20Spa%20%7C%20V-12%20%7C%20Play%20Store&body="));
		dialog.SendMessage("destroyDialog");
		// The frame lets the removal take effect before Find runs.
		Engine.Frame();
		Assert.Null(GameObject.Find("RatingDialog"));
	}
}
