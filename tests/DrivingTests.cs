// Driving a level: the truck, both pedal sets, the steering wheels, the wheel models and the
// camera with its timer.
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
	static JControlledCar Car => GameObject.Find("truck").GetComponent<JControlledCar>();
	static GameObject Controls => GameObject.Find("Controls");

	[Fact]
	public void ArrowsDriveAndSteerTheTruckInTheLevelNamed()
	{
		Open("Level7", 0.1f);
		game.Hold(KeyCode.UpArrow, 0.1f);
		// Rear torque is 250 / 4 × 0.25 / 2 = 7.8125, half of what the front would get at 250 / 4
		// × 0.25.
		Assert.Equal(0.25f, Car.frontleft.motorTorque);
		Assert.Equal(250f / 4 * 0.25f / 2, Car.rearright.motorTorque);
		// The level number comes from the name "Level7".
		Assert.Equal(7, JControlledCar.currentlevel);
		game.Hold(KeyCode.DownArrow, 0.1f);
		Assert.InRange(Car.frontleft.motorTorque, 0.1f, 0.2f);
		Assert.Equal(250f / 4 * Car.frontleft.motorTorque / 2, Car.rearleft.motorTorque, 4);
		game.Hold(KeyCode.LeftArrow, 0.1f);
		Assert.Equal(-30, Car.frontright.steerAngle);
		game.Hold(KeyCode.RightArrow, 0.1f);
		Assert.Equal(30, Car.frontleft.steerAngle);
	}

	[Fact]
	public void TheReverseFlagDrivesBackward()
	{
		Open("level1", 0.1f);
		multitouch.gearG = true;
		game.Hold(KeyCode.UpArrow, 0.1f);
		// With the flag set, the front gets 250 / 4 × -0.1 = -6.25 and the rear half of that,
		// -3.125.
		Assert.Equal(250f / 4 * -0.1f, Car.frontleft.motorTorque);
		Assert.Equal(250f / 4 * -0.1f / 2, Car.rearleft.motorTorque);
	}

	/// <summary>
	/// The gear changes depend on both the current gear and the rpm: from gear 0, 800 goes to 1 and
	/// 1600 to 3, but 700 and 4000 stay at 0.
	/// </summary>
	[Theory]
	[InlineData(0, 700, 0)]
	[InlineData(0, 800, 1)]
	[InlineData(0, 1600, 3)]
	[InlineData(0, 4000, 0)]
	[InlineData(3, 500, 1)]
	[InlineData(3, 100, 3)]
	public void GearsShiftWithTheWheelsRpm(int gear, float rpm, int shifted)
	{
		Open("level1", 0.1f);
		Car.currentgear = gear;
		game.Rpm(rpm);
		game.Frame();
		Assert.Equal(shifted, Car.currentgear);
	}

	[Theory]
	[InlineData(null, 0)]
	[InlineData(KeyCode.DownArrow, 5)]
	public void NoInputStopsTheTruckButBrakingDoesNot(KeyCode? key, float speed)
	{
		Open("level1", 0.1f);
		void Run(float seconds)
		{
			if (key is KeyCode k) game.Hold(k, seconds);
			else game.Wait(seconds);
		}
		// The short first run lets the level start before the velocity is set, so the next run
		// alone decides the result.
		Run(0.02f);
		Car.rigidbody.velocity = new Vector3(0, 0, 5);
		Run(0.1f);
		// With no input the z speed drops from 5 to 0, while holding the down arrow leaves it at
		// 5.
		Assert.Equal(speed, Car.rigidbody.velocity.z);
	}

	[Fact]
	public void TheCameraButtonCyclesTheViewsAndShowsIt()
	{
		Open("level1", 0.1f);
		// Select is lazy, so the four clicks happen only when string.Join enumerates views, one
		// after another in order.
		var views = Enumerable.Range(0, 4).Select(_ =>
		{
			game.Click(new Vector2(160, 630));
			// GUI.drawn is cleared at the start of each frame, so the last label is the one the
			// click's frame drew.
			return JControlledCar.camview + "/" + GUI.drawn.Last(d => d.kind == "label").content;
		});
		Assert.Equal("2/2 3/3 1/1 2/2", string.Join(" ", views));
	}

	[Fact]
	public void PedalsSetTheirFlagsOnlyWhileShownAndTheArrowsAlways()
	{
		Open("level1", 0.1f);
		var drive = Controls.GetComponent<multitouch>().GDrivee.GetScreenRect().center;
		// With the controls hidden, a drag on the pedal must not set the flag.
		game.Drag(drive, drive);
		Assert.False(multitouch.accelG);
		multitouch.controls.SetActive(true);
		game.Drag(drive, drive);
		Assert.True(multitouch.accelG);
		// With no touch for a frame, the flag clears again.
		game.Frame();
		Assert.False(multitouch.accelG);
		game.Hold(KeyCode.DownArrow, 0.1f);
		Assert.True(multitouch.deAccelG);
	}

	[Fact]
	public void OtherPedalsSetTheirFlagsAndTheGearButtonToggles()
	{
		Open("level1", 0.1f);
		var brake = Texture("footbrake").GetScreenRect().center;
		game.Drag(brake, brake);
		Assert.True(multitouch1.deAccelG);
		game.Hold(KeyCode.UpArrow, 0.1f);
		Assert.True(multitouch1.accelG);
		// Each click toggles the flag, but holding the press over the button for 0.2 s leaves it
		// set.
		game.Click("gear");
		Assert.True(multitouch1.gearG);
		game.Click("gear");
		Assert.False(multitouch1.gearG);
		Input.mousePosition = Texture("gear").GetScreenRect().center;
		Input.mouseHeld = true;
		game.Wait(0.2f);
		Assert.True(multitouch1.gearG);
	}

	// The wheel's centre is at (222.2, 217.8) on the screen; a drag from its top to its right is a
	// quarter turn clockwise.
	[Fact]
	public void TheWheelTurnsWithATouchAndSpringsBackWhenReleased()
	{
		Open("level1", 0.1f);
		game.Drag(new Vector2(222, 330), new Vector2(330, 218));
		float turned = steerworking.wheelAngle;
		Assert.InRange(turned, -91, -89);
		// The wheel image is not drawn while the controls are hidden.
		Assert.DoesNotContain(GUI.drawn, d => d.content == "Hondawheel");
		multitouch.controls.SetActive(true);
		game.Wait(0.1f);
		// After release the wheel springs back at 220 degrees per second, which gives 22 degrees
		// over 0.1 s.
		Assert.Equal(turned + 220 * 0.1f, steerworking.wheelAngle, 2);
		// The GUI is rotated by the negated wheel angle.
		Assert.Equal(-steerworking.wheelAngle, GUI.drawn.Single(d => d.content == "Hondawheel").angle, 2);
		float angle = steerworking.wheelAngle;
		game.Frame();
		// Front steering is -angle × 30 / 400, so a full 400-degree turn gives 30 degrees at the
		// wheels.
		Assert.Equal(-angle * 30 / 400, Car.frontleft.steerAngle, 3);
	}

	[Theory]
	[InlineData(-399, 330, -400)]
	[InlineData(399, 114, 400)]
	public void TheWheelStopsAt400Degrees(float start, float toX, float clamped)
	{
		Open("level1", 0.1f);
		steerworking.wheelAngle = start;
		// A quarter turn from -399 clockwise, or from 399 anticlockwise (dragging left to x 114),
		// would pass the limit, so the angle clamps to ±400.
		game.Drag(new Vector2(222, 330), new Vector2(toX, 218));
		Assert.Equal(clamped, steerworking.wheelAngle);
	}

	// The image is centred at (700, 200) in GUI space, y from the top: (700, 520) on the screen.
	[Fact]
	public void TheWheelImageFollowsADragAndReleaseSetsAlmostStraight()
	{
		Open("level1", 0.1f);
		float before = steering.angle;
		// The press starts 40 pixels above the centre (700, 520) and ends 40 pixels to its right,
		// which is a 90-degree turn.
		Input.mousePosition = new Vector3(700, 560, 0);
		Input.mouseHeld = true;
		game.Frame();
		Input.mousePosition = new Vector3(740, 520, 0);
		game.Frame();
		Assert.Equal(before + 90, steering.angle, 2);
		Assert.Equal(steering.angle, GUI.drawn.Single(d => d.content == "steeringwheel").angle, 2);
		Input.mouseHeld = false;
		game.Frame();
		// Releasing sets the angle to 0.1, not 0.
		Assert.Equal(0.1f, steering.angle);
	}

	[Fact]
	public void WheelModelsSitOnTheGroundOrHangAndSpinWithTheRpm()
	{
		Open("level1", 0.1f);
		var model = GameObject.Find("FrontLeftModel").transform;
		Assert.Equal(0.5f, model.position.y, 3);
		var truck = GameObject.Find("truck").transform;
		// Raising the truck by 5 leaves the wheel hanging at its lowest point, 0.3 (the suspension
		// distance) below its resting height of 5.5.
		truck.position = truck.position + Vector3.up * 5;
		game.Rpm(100);
		game.Wait(0.1f);
		Assert.Equal(5.5f - 0.3f, model.position.y, 3);
		// 100 rpm is 600 degrees per second, because each revolution per minute is 6 degrees per
		// second, so 0.1 s turns the wheel 60 degrees.
		Assert.Equal(100 * 6 * 0.1f, model.rotation.eulerAngles.x, 1);
	}

	[Fact]
	public void TheCameraSpawnsTheSelectedTruckFollowsItAndTimesTheLevel()
	{
		selectedBikeData.selectedbike = "truck4";
		Open("level1", 4.5f);
		Assert.NotNull(GameObject.Find("truck4"));
		Assert.Equal(0.5f, GameObject.Find("truck").transform.position.y);
		Assert.Equal(1, Texture("HelpPop").color.a);
		game.Wait(5);
		Assert.Equal(0, Texture("HelpPop").color.a);
		// The waits add 15.6 s to the 4.5 s passed to Open, so the timer shows 00:20.
		game.Wait(10.6f);
		Assert.Contains(GUI.drawn, d => d.kind == "label" && d.content == "00:20");
		var offset = Camera.main.transform.position - GameObject.Find("truck").transform.position;
		Assert.Equal(0, (offset - new Vector3(2.5f, 12.5f, 24)).magnitude, 1);
	}

	[Fact]
	public void WithoutASelectedTruckTruck2IsSpawned()
	{
		Open("level1", 0.1f);
		Assert.NotNull(GameObject.Find("truck2"));
	}

	[Fact]
	public void ViewTwoIsTheDriverSeatAndViewThreeFollowsBehindAndAbove()
	{
		Open("level1", 0.1f);
		var camera = Camera.main;
		JControlledCar.camview = 2;
		game.Frame();
		Assert.Equal(70, camera.fieldOfView);
		Assert.NotNull(GameObject.Find("driver"));
		Assert.Equal(0, (camera.transform.position - GameObject.Find("Driverpositionnew").transform.position).magnitude, 3);
		JControlledCar.camview = 3;
		game.Wait(5);
		Assert.Equal(60, camera.fieldOfView);
		Assert.Null(GameObject.Find("driver"));
		var offset = camera.transform.position - GameObject.Find("truck").transform.position;
		// View three keeps the camera 21 units from the truck horizontally and 18 units above it.
		Assert.Equal(21, new Vector2(offset.x, offset.z).magnitude, 2);
		Assert.Equal(18, offset.y, 1);
	}
}
