/*
 * Drives level 4 through taps, drags and the found and lost tracking commands, checking which
 * model is active, whether its renderer is drawn, its scale and its material.
 */
using UnityEngine;
using Xunit;

public class ArViewerTests
{
	[Fact]
	public void PickScaleSkinAndTracking()
	{
		Session.Play(4, "frames 1");
		GameObject core = Session.Named("Core");
		Assert.True(core.active);
		Assert.Null(Session.Named("Pump"));
		Assert.DoesNotContain("renderer", Session.Run("tap 140 440", "show"));
		GameObject pump = Session.Named("Pump");
		Assert.True(pump.active);
		Assert.False(core.active);
		Assert.Contains("renderer Pump material Steel alpha 1 scale (1, 1, 1)", Session.Run("found", "frames 1", "show"));
		// Dragging down the screen while tracked shrinks the Pump uniformly from 1 to 0.69, and
		// the next found keeps that scale.
		Assert.Contains("renderer Pump material Steel alpha 1 scale (0.69, 0.69, 0.69)", Session.Run("drag 760 60 760 300", "show"));
		Assert.DoesNotContain("renderer", Session.Run("lost", "frames 1", "show"));
		Assert.Contains("renderer Pump material Steel alpha 1 scale (0.69, 0.69, 0.69)", Session.Run("found", "frames 1", "show"));
		Assert.Contains("renderer Core material SkinCopper", Session.Run("tap 30 440", "tap 750 390", "show"));
		Session.Run("tap 750 390");
		Assert.Equal("SkinSteel", core.renderer.material.name);
	}
}
