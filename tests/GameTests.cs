/*
 * Drives the game through one-line text commands passed to Game.Run, then checks the lines printed
 * to standard output (sounds, scene loads, opened pages) and the state of the scene's components.
 * The constructor builds a new scene for each test, and Run returns only what its own commands
 * printed. The Input, Time, GameManager and LevelManager fields are static and shared by every
 * test, so the tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The world is static: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// The middle left wheel is sampled as a driven wheel; ThePedalsDriveAndBrake shows the middle
	/// right wheel getting the same torque.
	/// </summary>
	readonly WheelCollider driven;

	public GameTests()
	{
		// Set before Build so nothing the scene prints goes to the real console.
		Console.SetOut(output);
		Game.Build();
		driven = Game.Get<WheelCollider>("MiddleLeftWheel");
	}

	// Runs the command lines through the host; what they printed.
	string Run(params string[] lines)
	{
		// Clearing first makes each call return only the lines its own commands printed.
		output.GetStringBuilder().Clear();
		foreach (string line in lines)
			Game.Run(line);
		return output.ToString();
	}

	/// <summary>
	/// Each line is trimmed, which drops the '\r' a Windows newline leaves, and must match in full,
	/// so two identical OpenURL lines count as 2.
	/// </summary>
	static int Count(string printed, string line) => printed.Split('\n').Count(l => l.Trim() == line);

	[Fact]
	public void LevelSelectLoadsTheLevelAfterOneSecond()
	{
		// After 0.9 seconds the click sound has played but no scene has loaded; the extra 0.2
		// seconds passes the one-second mark.
		Assert.Contains("Play SonClick", Run("click 2", "wait 0.9"));
		Assert.Equal("", Application.loadedLevelName);
		Assert.Contains("LoadLevel loading", Run("wait 0.2"));
		Assert.Equal("level2", GameManager.levelToLoad);
		Assert.Equal(2, GameManager.currentLevel);
	}

	[Fact]
	public void AClickBesideTheLevelButtonsLoadsNothing()
	{
		// The suffix after the colon moves the click off the level button, so no load follows even
		// after 1.5 seconds.
		Assert.DoesNotContain("LoadLevel", Run("click 2:60,0", "wait 1.5"));
		Assert.Null(GameManager.levelToLoad);
	}

	[Fact]
	public void RateOpensTheStorePageOnceInTwoSeconds()
	{
		string store = "OpenURL market://details?id=com.studioexample.monstertruck";
		// A second click at once opens nothing; after a 2-second wait one click opens the page
		// again.
		Assert.Equal(1, Count(Run("click RateGGPlay", "click RateGGPlay"), store));
		Assert.Equal(1, Count(Run("wait 2", "click RateGGPlay"), store));
	}

	[Fact]
	public void TwitterOpensItsPageOnATouch()
	{
		string printed = Run("platform android", "click BtTwitter", "click BtTwitter");
		Assert.Equal(1, Count(printed, "OpenURL https://twitter.com/studio_example"));
	}

	[Fact]
	public void MoreGamesOpensTheStudioPageOnceOnly()
	{
		string printed = Run("click MoreGames", "wait 3", "click MoreGames");
		Assert.Equal(1, Count(printed, "OpenURL http://www.studio.example/?g=monstertruck"));
	}

	[Fact]
	public void ChoosingTheGyroHidesTheChoiceAndTiltSteers()
	{
		Run("click BtGyro", "tilt 0.5", "wait 0.1");
		Assert.False(Game.Find("ControlPanel").activeSelf);
		// The expected 15 and -22.5 both equal minus a quarter of RotableGui's angle: tilt 0.5
		// gives -0.5 × 120 = -60, and a press 50 pixels left of centre gives atan2(50, 0) = 90
		// degrees.
		Assert.Equal(15, Game.Get<WheelCollider>("FrontRightWheel").steerAngle);
	}

	[Fact]
	public void ChoosingTheWheelHidesTheChoiceAndTheWheelSteersWhileThePedalIsHeld()
	{
		Run("platform android", "click BtWheel", "hold Acelerador Volante:-50,0 0.5");
		Assert.False(Game.Find("ControlPanel").activeSelf);
		Assert.Equal(-22.5f, Game.Get<WheelCollider>("FrontLeftWheel").steerAngle, 3);
		Assert.Equal(230 / 4.31f, driven.motorTorque, 3);
	}

	[Fact]
	public void ThePedalsDriveAndBrake()
	{
		Run("hold Acelerador 0.5");
		Assert.Equal(230 / 4.31f, Game.Get<WheelCollider>("MiddleRightWheel").motorTorque, 3);
		Assert.Equal(0, driven.brakeTorque);
		Run("hold Freno 0.5");
		Assert.Equal(1000, Game.Get<WheelCollider>("MiddleRightWheel").brakeTorque);
	}

	[Fact]
	public void WithNoPedalTheIdleBrakeHolds()
	{
		// Once the 0.2-second hold has ended, the torque falls to zero and a brake of 50 holds the
		// truck.
		Run("hold Acelerador 0.2", "wait 0.1");
		Assert.Equal(0, driven.motorTorque);
		Assert.Equal(50, driven.brakeTorque);
	}

	[Fact]
	public void TheLeverReversesWithTheBeepAndBack()
	{
		AudioSource beep = Game.Get<AudioSource>("ReverseBeep");
		Assert.Contains("Play ReverseBeep", Run("click Palanca", "hold Acelerador 0.2"));
		Assert.Equal(-230 / 4.31f, driven.motorTorque, 3);
		Assert.True(beep.isPlaying);
		Run("click Palanca");
		Assert.False(beep.isPlaying);
	}

	/// <summary>
	/// The forward cap lies between 5.5 and 6.5, the reverse cap between 2.5 and 3.5; "wait 0"
	/// leaves the gear forward.
	/// </summary>
	[Theory]
	[InlineData("wait 0", 6.5f, 5.5f)]
	[InlineData("click Palanca", 3.5f, 2.5f)]
	public void TheSpeedCapCutsTheTorque(string gear, float over, float under)
	{
		Run(gear, "speed " + over, "hold Acelerador 0.2");
		Assert.Equal(0, driven.motorTorque);
		Run("speed " + under, "hold Acelerador 0.2");
		Assert.NotEqual(0, driven.motorTorque);
	}

	[Fact]
	public void HighWheelRpmShiftsUpAndRaisesThePitch()
	{
		Run("rpm 800", "wait 0.1");
		Assert.Equal(1, Game.Get<CamionManejo>("Truck").CurrentGear);
		// 800 × 2.71 / 3000 + 1 ≈ 1.723.
		Assert.Equal(800 * 2.71f / 3000 + 1, Game.Get<AudioSource>("Truck").pitch, 3);
	}

	[Fact]
	public void TheHitchButtonShowsNearTheTrailerAndHitchesAndUnhitches()
	{
		GUITexture button = Game.Get<GUITexture>("BtEnganche");
		ConfigurableJoint joint = Game.Get<ConfigurableJoint>("Acoplado");
		// Touching only the wall neither shows the button nor connects the joint.
		Run("stay Wall", "click BtEnganche");
		Assert.False(button.enabled);
		Assert.Null(joint.connectedBody);
		Run("stay EngancheAcoplado");
		Assert.True(button.enabled);
		Run("click BtEnganche");
		Assert.Same(Game.Get<Rigidbody>("Truck"), joint.connectedBody);
		Run("click BtEnganche");
		Assert.Null(joint.connectedBody);
		Run("exit EngancheAcoplado");
		Assert.False(button.enabled);
	}

	[Fact]
	public void ACrashEndsTheGameWithFullBrakesAndTheGameOverPanel()
	{
		Assert.Contains("PlayOneShot Truck crash", Run("collide Wall", "wait 0.1"));
		Assert.True(LevelManager.gameEnded);
		Assert.Equal("Crash !", Game.Get<GUIText>("Message").text);
		Assert.Equal(1000, driven.brakeTorque);
		Assert.Equal(10, Game.Get<SmoothFollow>("CameraA").target.position.z);
		// After 1.9 seconds in all the panel is still hidden; at 2.1 seconds it is shown.
		Run("wait 1.8");
		Assert.False(Game.Find("GameOverPanel").activeSelf);
		Run("wait 0.2");
		Assert.True(Game.Find("GameOverPanel").activeSelf);
	}

	[Fact]
	public void HittingTheGroundOrTheTrailerIsNoCrash()
	{
		// Neither the ground nor the trailer triggers the crash sound or the full brake.
		Assert.DoesNotContain("PlayOneShot", Run("collide Ground", "collide Acoplado", "wait 0.1"));
		Assert.False(LevelManager.gameEnded);
		Assert.Equal(50, driven.brakeTorque);
	}

	[Fact]
	public void TheCameraFollowsTheTruckAndAButtonEnablesItsCameraOnly()
	{
		Run("move Truck 20 0 0", "wait 2");
		// After 2 seconds the camera is within one unit of the truck at x = 20.
		Assert.InRange(Game.Find("CameraA").transform.position.x, 19, 20);
		Run("click BtCamB");
		Assert.True(Game.Get<Camera>("CameraB").enabled);
		Assert.False(Game.Get<Camera>("CameraA").enabled);
	}

	[Fact]
	public void TheArrowPointsAtTheParkingZone()
	{
		Run("move ZoneParking -10 3 0", "wait 0.02");
		Vector3 forward = Game.Find("Arrow").transform.forward;
		// The zone is 3 units higher, yet the arrow is expected to point straight along -x.
		Assert.Equal(-1, forward.x, 3);
		Assert.Equal(0, forward.z, 3);
	}

	[Theory]
	[InlineData("Resume")]
	[InlineData("ClosePause")]
	public void PauseShowsThePanelAndEitherButtonResumes(string button)
	{
		Run("key Escape");
		Assert.True(Game.Find("PausePanel").activeSelf);
		// Pausing sets the time scale to 0; each theory case checks that its button sets it back
		// to 1.
		Assert.Equal(0, Time.timeScale);
		Run("click " + button);
		Assert.False(Game.Find("PausePanel").activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void HomeAfterTheGameOverGoesBackToTheMenu()
	{
		Run("collide Wall", "wait 2.5");
		Assert.Contains("LoadLevel loading", Run("click BtHome"));
		Assert.False(LevelManager.gameEnded);
		Assert.Equal("main_menu", GameManager.levelToLoad);
	}

	[Fact]
	public void BackHomeFromThePauseLoadsHome()
	{
		// The Menu key opens the pause panel too; BackHome loads HOME directly yet still sets
		// levelToLoad to main_menu.
		string printed = Run("key Menu", "click BackHome");
		Assert.Contains("Play SonClick", printed);
		Assert.Contains("LoadLevel HOME", printed);
		Assert.Equal("main_menu", GameManager.levelToLoad);
	}
}
