/*
 * Checks level 6's rocket: gyroscope heading, thrust from a held touch or the up arrow, the speed
 * cap of 10, drag that slows it to rest, the motor sound, sliding along a wall, turning back past
 * the maximum distance and the menu button.
 */
using UnityEngine;
using Xunit;

public class RocketTests
{
	static Raketa Rocket { get { return Session.Find<Raketa>(); } }

	[Fact]
	public void GyroscopeTurnsTheHeadingThatThrustUses()
	{
		Session.Play(6, "gyro 0 90 0", "frames 1");
		// A 90 degree yaw turns the forward heading from +z to +x, and thrust then moves along x
		// only.
		Assert.Equal(new Vector3(1, 0, 0), Rocket.GyroCam.transform.forward);
		Session.Run("hold 780 240 30");
		Vector3 position = Rocket.GyroCam.transform.position;
		Assert.True(position.x > 1);
		Assert.Equal(0, position.z, 3);
	}

	[Fact]
	public void ThrustIsCappedAndDragStopsIt()
	{
		Assert.Contains("sound Motor playing", Session.Play(6, "gyro 0 180 0", "key UpArrow 30", "show"));
		Assert.InRange(Rocket.CurrSpeed.magnitude, 1, 9.9f);
		Assert.True(Rocket.CurrSpeed.z < 0);
		Session.Run("key UpArrow 60");
		Assert.Equal(10, Rocket.CurrSpeed.magnitude, 3);
		Assert.DoesNotContain("sound", Session.Run("frames 1", "show"));
		Assert.InRange(Rocket.CurrSpeed.magnitude, 9, 9.99f);
		// With thrust released the sound stops and drag brings the speed to exactly 0 within 300
		// frames.
		Session.Run("frames 300");
		Assert.Equal(0, Rocket.CurrSpeed.magnitude);
	}

	[Fact]
	public void WallMakesItSlide()
	{
		Session.Play(6, "gyro 0 30 0", "key UpArrow 150", "frames 5");
		Assert.InRange(Rocket.GyroCam.transform.position.z, 27.9f, 28.01f);
		Assert.Equal(0, Rocket.CurrSpeed.z, 3);
		Assert.True(Rocket.CurrSpeed.x > 0);
	}

	[Fact]
	public void PastMaxDistanceItTurnsBack()
	{
		Session.Play(6, "gyro 0 180 0", "key UpArrow 330", "frames 60");
		Assert.InRange(Rocket.GyroCam.transform.position.magnitude, 75, 80);
		Assert.InRange(Rocket.CurrSpeed.z, 0.5f, 3);
	}

	[Fact]
	public void MenuButtonShowsTheMenu()
	{
		Assert.DoesNotContain("rocket_menu", Session.Play(6, "frames 1", "show"));
		Assert.Contains("guitexture RocketMenu texture rocket_menu", Session.Run("tap 50 10", "show"));
	}
}
