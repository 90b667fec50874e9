/*
 * Checks the model viewer level: a tap selecting a part and gliding the camera target and zoom to
 * it, the pulsing glow on that part, the info window filled from a semicolon table with its line
 * and fade-out, TableReader lookups, and drag orbit and pinch zoom limits.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class ModelViewerTests
{
	/// <summary>
	/// Camera target with nothing selected, 45 units in front of the camera at the start.
	/// </summary>
	static readonly Vector3 overview = new Vector3(-18.9f, 2.4f, 0);

	static Vector3 CameraTarget { get { return Session.Find<Selector>().cameraTarget.transform.position; } }

	static float Distance { get { return Session.Find<TouchOrbit>().zoom.distance; } }

	[Fact]
	public void TapGlidesToAPartAndTapOnNothingReturnsToTheOverview()
	{
		Session.Play(3, "frames 1", "tap 300 240", "frames 25");
		Assert.Equal("Tank", Session.Find<Selector>().selected.name);
		// After 25 frames the target sits on the Tank and the camera is 12 units behind it along
		// z.
		Assert.Equal(new Vector3(-28.9f, 2.4f, 0), CameraTarget);
		Assert.Equal(12, Distance);
		Assert.Equal(new Vector3(-28.9f, 2.4f, -12), Camera.main.transform.position);
		Session.Run("tap 400 30", "frames 25");
		Assert.False(Session.Find<Selector>().selected);
		Assert.Equal(overview, CameraTarget);
		Assert.Equal(45, Distance);
	}

	[Fact]
	public void IlluminatorShowsTheSelectedMeshAndPulsesIt()
	{
		Assert.DoesNotContain("renderer", Session.Play(3, "frames 1", "show"));
		Session.Run("tap 300 240");
		float peak = 0, last = 0;
		for (int i = 0; i < 12; i++)
		{
			string pulse = Session.Run("frames 1", "show");
			// Splitting on "renderer " gives two parts only when exactly one renderer line is
			// printed.
			Assert.Equal(2, pulse.Split("renderer ").Length);
			Assert.Contains("renderer Tank material Glow", pulse);
			string glow = pulse.Substring(pulse.IndexOf("renderer "));
			last = float.Parse(glow.Substring(glow.IndexOf("alpha ") + 6).Split(' ')[0], CultureInfo.InvariantCulture);
			peak = Mathf.Max(peak, last);
		}
		Assert.Equal(0.8f, peak);
		// Over 12 frames the glow alpha reaches 0.8 and has started falling again by the last
		// frame.
		Assert.True(last < peak);
		Assert.DoesNotContain("renderer", Session.Run("tap 400 30", "show"));
		string shown = Session.Run("frames 25", "tap 400 240", "show");
		Assert.Contains("renderer Engine material Glow", shown);
		Assert.DoesNotContain("renderer Tank", shown);
	}

	[Fact]
	public void InfoWindowShowsThePartFromTheTableWithItsLineAndCloses()
	{
		string shown = Session.Play(3, "frames 1", "tap 400 240", "frames 25", "show");
		Assert.Contains("box (480, 412.5, 320, 38.4) \"Engine\" texture window_head", shown);
		Assert.Contains("label (485, 440.9, 310, 124) \"Burns the propellant and drives the rocket forward.\"", shown);
		// The line runs from (400, 240) to the box's top-left corner.
		Assert.Contains("line from (400, 240) to (480, 412.53)", shown);
		shown = Session.Run("tap 400 30", "show");
		Assert.DoesNotContain("Engine", shown);
		Assert.DoesNotContain("line", shown);
	}

	[Fact]
	public void InfoWindowFadesOutOnceThePointIsHidden()
	{
		Session.Play(3, "frames 1", "tap 400 240", "frames 25", "drag 300 240 540 240");
		// Dragging turns the Engine's point out of view; 10 frames later the window is still drawn
		// with an alpha, and 100 frames later it and its line are gone.
		Assert.Contains("\"Engine\" texture window_head font HeadSmall alpha", Session.Run("frames 10", "show"));
		string shown = Session.Run("frames 100", "show");
		Assert.DoesNotContain("window_head", shown);
		Assert.DoesNotContain("line", shown);
	}

	[Fact]
	public void TableReaderReadsColumnsAndCells()
	{
		Session.Play(3);
		TextAsset table = Session.Find<InfoWindow>().infoTable;
		Assert.Equal(new[] { "Tank", "Engine", "Nozzle" }, TableReader.Column(table, 1));
		Assert.Equal("Nozzle", TableReader.Cell(table, 3, 2));
		// Cells beyond the table's rows or columns come back as the text EMPTY CELL.
		Assert.Equal("EMPTY CELL", TableReader.Cell(table, 5, 1));
		Assert.Equal("EMPTY CELL", TableReader.Cell(table, 1, 4));
		// A row too short for the column gives an empty cell, not one from the row after it.
		Assert.Equal("EMPTY CELL", TableReader.Cell(new TextAsset(System.Text.Encoding.UTF8.GetBytes("Tank;1\nEngine;2\nNozzle\nPump;4")), 3, 2));
	}

	[Fact]
	public void DragTurnsTheCameraRoundTheTargetAndATapDoesNot()
	{
		// A 10-pixel drag is treated like a tap and leaves the camera at its start, 45 units
		// behind the overview target.
		Session.Play(3, "frames 1", "drag 400 50 410 50 5", "frames 10");
		Assert.Equal(new Vector3(-18.9f, 2.4f, -45), Camera.main.transform.position);
		Session.Run("drag 400 50 480 50", "frames 30");
		Vector3 camera = Camera.main.transform.position;
		Assert.True(camera.x < -25);
		Assert.Equal(45, Vector3.Distance(camera, overview), 3);
		// After the 80-pixel drag the camera has swung round but stays 45 away and still looks at
		// the target.
		Assert.Equal(overview, Camera.main.transform.position + Camera.main.transform.forward * 45);
	}

	[Fact]
	public void PinchZoomsWithinTheLimits()
	{
		Session.Play(3, "frames 1", "pinch 400 240 700 100");
		Assert.Equal(52.5f, Distance, 3);
		Session.Run("pinch 400 240 700 100", "frames 1");
		// A second pinch would pass the limit, so the distance stops at 60.
		Assert.Equal(60, Distance);
		Assert.Equal(60, Vector3.Distance(Camera.main.transform.position, overview), 3);
	}
}
