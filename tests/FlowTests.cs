/*
 * Checks the scene flow: the logo fade and its Escape skip, levels that return to the menu, the
 * menu's background scale and fonts per resolution, the quit dialog, the Menu key toggle and the
 * movie level.
 */
using UnityEngine;
using Xunit;

public class FlowTests
{
	static float LogoAlpha(string shown)
	{
		// Reads whatever follows the last "alpha " in the printed output, parsed with the
		// invariant culture so a decimal point parses on any locale.
		string alpha = shown.Substring(shown.LastIndexOf("alpha ") + 6).Trim();
		return float.Parse(alpha, System.Globalization.CultureInfo.InvariantCulture);
	}

	[Fact]
	public void LogoFadesInAndOutThenIntroLoadsTheMenu()
	{
		float fadingIn = LogoAlpha(Session.Play(0, "frames 30", "show"));
		float shown = LogoAlpha(Session.Run("frames 40", "show"));
		float fadingOut = LogoAlpha(Session.Run("frames 30", "show"));
		Assert.InRange(fadingIn, 0.1f, 0.4f);
		// After 70 frames the logo sits at its full 0.5 alpha, and 30 more frames take it partway
		// back down.
		Assert.Equal(0.5f, shown);
		Assert.InRange(fadingOut, 0.01f, 0.4f);
		// The menu loads between frames 120 and 140 of the logo level.
		Assert.DoesNotContain("level 1 loaded", Session.Run("frames 20"));
		Assert.Contains("level 1 loaded", Session.Run("frames 20"));
	}

	[Fact]
	public void KeySkipsTheLogo()
	{
		Assert.Contains("level 1 loaded", Session.Play(0, "frames 1", "key Escape", "frames 2"));
	}

	[Fact]
	public void LevelsFlowBackToTheMenuAndKeepOnePersistent()
	{
		Assert.Contains("level 1 loaded", Session.Play(5, "frames 1"));
		// Carriage returns are stripped so the two load lines match whatever line ending the
		// console writes.
		Assert.Contains("level 5 loaded\nlevel 1 loaded", Session.Play(2, "frames 1", "tap 50 10", "frames 1").Replace("\r", ""));
		Application.LoadLevel(2);
		Session.Run("frames 1", "tap 50 10", "frames 2");
		// Reloading level 2 and returning to the menu leaves exactly one SinglePersistent object.
		Assert.Single(Object.FindObjectsOfType(typeof(SinglePersistent)));
	}

	[Fact]
	public void MenuScalesItsBackgroundAndPicksTheFonts()
	{
		Session.Play(1, 1920, 1080, "frames 1");
		// A 16:9 screen widens the background by 1.33 on x, while 800 by 480 below stretches it on
		// y instead.
		Assert.Equal(new Vector3(1.33f, 1, 1), Session.Named("Background").transform.localScale);
		Assert.Contains("font FontHD", Session.Run("show"));
		Assert.All(Session.Find<ChangeSkinFont>().GuiSkins, skin => Assert.Equal("FontHD", skin.font.name));
		Session.Play(1, 1024, 768, "frames 1");
		Session.Find<MainMenu>().osa = false;
		Assert.Contains("font FontSD", Session.Run("frames 1", "show"));
		Assert.Equal(new Vector3(1, 1, 1), Session.Named("Background").transform.localScale);
		Session.Play(1, 800, 480, "frames 1");
		Session.Find<MainMenu>().osa = false;
		Assert.Contains("font FontLD", Session.Run("frames 1", "show"));
		Assert.Equal(new Vector3(1, 1.33f, 1), Session.Named("Background").transform.localScale);
		Assert.Contains("open URL http://www.gamestudio.example", Session.Run("tap 400 280"));
	}

	[Fact]
	public void BackKeyLoadsItsLevelOrAsksToQuit()
	{
		Assert.Contains("level 1 loaded", Session.Play(2, "frames 1", "key Escape"));
		Session.Play(1, "frames 1");
		GameObject about = Session.Named("About");
		string dialog = Session.Run("key Escape", "frames 1", "show");
		// Escape on the menu opens the quit dialog centred on the 800 by 480 screen and hides the
		// About object; while it is up, the tap that otherwise opens the URL does nothing.
		Assert.Contains("window (200, 120, 400, 240) \"Quit Dialog\"", dialog);
		Assert.False(about.active);
		Assert.DoesNotContain("open URL", Session.Run("tap 400 280"));
		Session.Run("tap 300 300", "show");
		Assert.True(about.active);
		Assert.DoesNotContain("Quit Dialog", Session.Run("show"));
		Assert.Contains("quit", Session.Run("key Escape", "tap 500 300"));
	}

	[Fact]
	public void MenuKeyHidesAndShowsItsObject()
	{
		Session.Play(1, "frames 1");
		GameObject about = Session.Named("About");
		Session.Run("key Menu", "frames 1");
		Assert.False(about.active);
		Session.Run("key Menu", "frames 1");
		Assert.True(about.active);
	}

	[Fact]
	public void MoviePlaysThenLoadsItsLevel()
	{
		Assert.Contains("play movie intro.mp4\nlevel 1 loaded", Session.Play(7, "frames 1").Replace("\r", ""));
	}
}
