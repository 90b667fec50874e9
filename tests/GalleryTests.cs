/*
 * Checks the gallery level: the image folder chosen for the screen size, aspect-fitted page
 * rectangles, swipe paging, pinch zoom with panning held inside the edges, spring-back, touches
 * taken by the menu button, and an empty folder.
 */
using UnityEngine;
using Xunit;

public class GalleryTests
{
	// The first image drawn: the current page.
	static string Current(string shown)
	{
		int at = shown.IndexOf("gui texture ");
		// Skips the 12 characters of "gui texture " and takes the rest of that line.
		return shown.Substring(at + 12, shown.IndexOf('\n', at) - at - 12).Trim();
	}

	[Fact]
	public void LoadsTheFolderForTheScreenSize()
	{
		Assert.Equal("(0, 40, 800, 400) texture small1 depth 1", Current(Session.Play(2, "frames 1", "show")));
		// Both images fit the width at 2:1: 800 by 400 with 40 above, and 1920 by 960 with 60
		// above.
		Assert.Equal("(0, 60, 1920, 960) texture photo1 depth 1", Current(Session.Play(2, 1920, 1080, "frames 1", "show")));
	}

	[Fact]
	public void SwipePagesAndShortSlowDragSpringsBack()
	{
		Assert.Equal("(80, 0, 640, 480) texture small2 depth 1", Current(Session.Play(2, "frames 1", "drag 600 240 200 240", "frames 30", "show")));
		Assert.Equal("(80, 0, 640, 480) texture small2 depth 1", Current(Session.Run("drag 400 240 380 240 20", "frames 30", "show")));
	}

	[Fact]
	public void PinchZoomsPansWithinTheEdgesAndSpringsBack()
	{
		// Spreading the fingers from 100 to 300 apart triples the page around (400, 240): x = 400
		// - 400*3 = -800, y = 240 - 200*3 = -360.
		Assert.Equal("(-800, -360, 2400, 1200) texture small1 depth 1", Current(Session.Play(2, "frames 1", "pinch 400 240 100 300", "show")));
		Assert.Equal("(-900, -460, 2400, 1200) texture small1 depth 1", Current(Session.Run("drag 400 240 300 140", "show")));
		// Panning stops at the far edges: 800 - 2400 = -1600 and 480 - 1200 = -720.
		Assert.Equal("(-1600, -720, 2400, 1200) texture small1 depth 1", Current(Session.Run("drag 700 440 0 0", "show")));
		Assert.Equal("(-0, 40, 800, 400) texture small1 depth 1", Current(Session.Run("pinch 400 240 300 100", "frames 30", "show")));
		Assert.Contains("(66.7, 73.3, 666.7, 333.3) texture small1", Session.Run("pinch 400 240 300 100", "show"));
		Assert.Equal("(0, 40, 800, 400) texture small1 depth 1", Current(Session.Run("frames 10", "show")));
	}

	[Fact]
	public void TouchThatTheMenuButtonTookDoesNotPage()
	{
		Assert.Equal("(0, 40, 800, 400) texture small1 depth 1", Current(Session.Play(2, "frames 1", "drag 150 12 600 300", "frames 30", "show")));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void EmptyFolderDrawsNothing()
	{
		Session.Play(2);
		Session.Find<Gallery>().folderNameHalf = "Empty";
		Assert.DoesNotContain("texture", Session.Run("frames 2", "drag 600 240 200 240", "show"));
	}
}
