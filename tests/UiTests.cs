/*
 * Drives the app's UI scripts end to end: each fact calls Start, then feeds Run scripts of
 * newline-separated orient, send, load and wait commands and checks screen orientation, object
 * positions, the loaded level, played sounds and logged output. Y, X and Title read state back
 * from live objects by name. Many checks sit just before and just after a wait boundary to pin
 * down when an effect lands. Most facts end with NoErrors, while the button fact counts
 * Host.Errors because its targets log errors on purpose.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using S = UnityEngine.ScreenOrientation;

public class UiTests : AppTest
{
	/// <summary>
	/// Looks the object up by name on every call, so repeated checks see movement between waits.
	/// </summary>
	float Y(string name) { return Obj(name).transform.position.y; }
	float X(string name) { return Obj(name).transform.position.x; }
	/// <summary>
	/// Text of the current main scene's title label.
	/// </summary>
	string Title { get { return MainScene.current.title.text; } }

	[Fact]
	public void OrientationFollowsTheDeviceThroughResetManagerOutputAndOrientationScenes()
	{
		Start();
		Run("orient LandscapeLeft\nsend ResetOrientation OnClick");
		// The reset has not applied yet right after the click; the title and orientation change
		// only once 0.1 of waiting has passed.
		Assert.Equal("", Title);
		Run("wait 0.1");
		Assert.Equal(S.LandscapeLeft, Screen.orientation);
		Assert.Equal("SCANNING...", Title);
		Assert.False(SysMgr.portraitMode);
		// An unrecognised orientation name makes the command return false and log the bad-value
		// line checked next.
		Assert.False(Game.Command("orient Sideways"));
		Assert.Contains("# bad or missing value: orient Sideways", Output);
		Run("orient PortraitUpsideDown\nsend ResetOrientation OnClick\nwait 0.1");
		// An upside-down device still resolves to plain Portrait.
		Assert.Equal(S.Portrait, Screen.orientation);
		Assert.True(SysMgr.portraitMode);

		Run("load OrientationTest\norient LandscapeRight\nwait 1");
		Assert.Equal(5, Count("### ORIENTATION MGR"));
		Assert.Equal(S.LandscapeRight, Screen.orientation);
		// FaceUp is neither portrait nor landscape, so the output reports the device as Portrait
		// while the screen stays landscape.
		Run("orient FaceUp\nwait 0.1");
		Assert.Contains("Device: Portrait | Screen: Landscape", Shown("OrientationOutput"));

		Run("orient Portrait\nload ForceOrientation\nwait 0.1");
		// ForceOrientation hands off to NewOrientationTest at once, which locks landscape with
		// portrait auto-rotation off.
		Assert.Equal("NewOrientationTest", Application.loadedLevelName);
		Assert.Equal(S.LandscapeLeft, Screen.orientation);
		Assert.False(Screen.autorotateToPortrait);
		Run("wait 3");
		Assert.Equal("Segway", Application.loadedLevelName);
		Run("wait 1.1");
		// After Segway, Init has been logged as loaded a second time.
		Assert.Equal(2, Count("# scene 0 \"Init\" loaded"));
		NoErrors();
	}

	[Fact]
	public void ReOrientAndManualOrientMapEachDeviceOrientationAndLandscapeLocksHold()
	{
		Start();
		// Each row is the device orientation, the screen before, and the screen expected after.
		// Before differs from after in every row but Unknown, so a no-op would fail; Unknown must
		// leave the screen as it was, for example LandscapeRight stays LandscapeRight.
		var cases = new (string device, S before, S after)[] {
			("Portrait", S.LandscapeLeft, S.Portrait), ("PortraitUpsideDown", S.LandscapeLeft, S.Portrait),
			("LandscapeLeft", S.Portrait, S.LandscapeLeft), ("LandscapeRight", S.Portrait, S.LandscapeLeft),
			("FaceUp", S.LandscapeRight, S.LandscapeLeft), ("FaceDown", S.PortraitUpsideDown, S.Portrait),
			("Unknown", S.LandscapeRight, S.LandscapeRight) };
		// Both the camera activation and the manual command must apply the same mapping table.
		foreach (string send in new[] { "send ARCamera Activate", "send SysMgr ManualOrient" })
			foreach (var c in cases)
			{
				Screen.orientation = c.before;
				Run("orient " + c.device + "\n" + send);
				Assert.Equal(c.after, Screen.orientation);
			}

		// ReOrient, once enabled, maps the device on every sixth frame until deactivated.
		Screen.orientation = S.Portrait;
		Get<ReOrient>("ARCamera").enabled = true;
		Run("orient LandscapeRight\nwait 0.08");
		// At 0.08 the first mapping frame has not come yet; 0.01 later it has.
		Assert.Equal(S.Portrait, Screen.orientation);
		Run("wait 0.01");
		Assert.Equal(S.LandscapeLeft, Screen.orientation);
		Run("send ARCamera Deactivate\norient Portrait\nwait 0.2");
		// After Deactivate, the Portrait device value is no longer applied.
		Assert.Equal(S.LandscapeLeft, Screen.orientation);

		// UICamSwitch (as LoadBundle) locks landscape: auto-rotation no longer reaches portrait.
		Camera cam = null;
		// The camera is captured so its size can be checked after the switch runs.
		Host.Build(() => { cam = Scenes.Cam("TourCam"); cam.gameObject.AddComponent<UICamSwitch>().cam = cam; });
		Run("send SysMgr AllowAutoOrient\nwait 0.1");
		Assert.Equal(S.LandscapeLeft, Screen.orientation);
		// Allowing auto-orientation still leaves the screen in LandscapeLeft, and the camera's
		// orthographic size is set to 1.33.
		Assert.Equal(1.33f, cam.orthographicSize);
		Run("orient LandscapeRight");
		// Landscape-to-landscape changes still go through under the lock.
		Assert.Equal(S.LandscapeRight, Screen.orientation);
		NoErrors();
	}

	[Fact]
	public void SplashBringsItsFourElementsInAndATapClosesItAndTurnsTheScannerOn()
	{
		Start();
		// The elements start off-screen, the logo above and the other three below.
		Assert.Equal(new[] { 2f, -2f, -2f, -2f }, new[] { "SplashLogo", "SplashPhone", "SplashInstructions", "SplashTap" }.Select(Y));
		Run("wait 2.5");
		// Tweened positions are rounded to three places because they need not land exactly on
		// their targets.
		Assert.Equal(new[] { 0.5f, 0f, -0.3f, -0.6f }, new[] { "SplashLogo", "SplashPhone", "SplashInstructions", "SplashTap" }.Select(n => (float)System.Math.Round(Y(n), 3)));
		Run("send Splash OnClick\nwait 0.4");
		Assert.False(SysMgr.instructionPanel);
		// 0.4 after the tap, the instruction panel is off but the scanner is not on yet; both
		// finish by 0.5.
		Assert.False(Obj("Scanner").activeSelf);
		Run("wait 0.1");
		Assert.Null(Obj("Splash"));
		Assert.True(Obj("Scanner").activeSelf);
		// Closing the splash plays the "apply" clip.
		Assert.Contains("apply", Get<AudioSource>("SoundManager").played);
		NoErrors();
	}

	[Fact]
	public void SplashIsSkippedAfterTheFirstVisit()
	{
		Start();
		// A nonzero instructions count makes the reloaded Main skip the splash.
		SysMgr.instructions = 1;
		Run("load Main\nwait 0.1");
		Assert.Null(Obj("Splash"));
		Assert.True(Obj("Scanner").activeSelf);
		Assert.False(SysMgr.instructionPanel);
		NoErrors();
	}

	[Fact]
	public void HomeButtonShortcutAndSceneButtonsOpenSlideAndLoad()
	{
		Start();
		Assert.Equal(-0.8f, Y("FolderButton"), 3);
		// While closed, the folder button sits at -0.8 and is turned 180 degrees; opening raises
		// it to -0.55 and turns it upright.
		Assert.Equal(180f, Obj("FolderButton").transform.eulerAngles.z, 3);
		Run("send HomeButton OnClick\nwait 0.6");
		Assert.True(SysMgr.menuOpen);
		Assert.Equal(-0.55f, Y("FolderButton"), 3);
		Assert.Equal(0f, Obj("FolderButton").transform.eulerAngles.z, 3);
		// Opening the menu does not move the save-combo button.
		Assert.Equal(-0.8f, Y("SaveComboButton"), 3);
		Run("send HomeButton OnClick\nwait 0.6\nsend SysMgr HideHomeGroup\nwait 0.1");
		Assert.Equal(-0.8f, Y("FolderButton"), 3);
		// Hiding the home group moves its anchor out to x 2; showing it returns it to 0.
		Assert.Equal(2f, X("HomeAnchor"));
		Run("send SysMgr ShowHomeGroup\nwait 0.1");
		Assert.Equal(0f, X("HomeAnchor"));

		Assert.Equal(-2f, Y("MenuPanel"));
		// The panel takes longer to slide up than down, hence waits of 1.1 and 0.8.
		Run("send MenuShortcut OnClick\nwait 1.1");
		Assert.Equal(0f, Y("MenuPanel"));
		Run("send MenuShortcut OnClick\nwait 0.8");
		Assert.Equal(-2f, Y("MenuPanel"));

		Run("load Web\nsend StartButton OnClick\nwait 0.7");
		// Start moves the web menu far away, shows loading text and plays "click", and by 0.8 Main
		// has loaded.
		Assert.Equal(1000f, Y("WebMenu"));
		Assert.True(Obj("LoadingText").activeSelf);
		Assert.Equal(new[] { "click" }, Get<AudioSource>("StartButton").played);
		Run("wait 0.1");
		Assert.Equal("Main", Application.loadedLevelName);
		Run("load ResetPrefs\nsend Restart OnClick\nwait 0.1");
		// Restart reloads Init, so a second Init load has been logged.
		Assert.Equal(2, Count("# scene 0 \"Init\" loaded"));
		NoErrors();
	}

	[Fact]
	public void ContactAndTargetButtonsBlockRepeatTaps()
	{
		Start();
		Host.Build(() =>
		{
			Scenes.Obj("Contact").AddComponent<ContactButton>().test = Scenes.Obj("Page");
			Scenes.Obj("Target").AddComponent<TargetButton>().test = Scenes.Obj("Alert");
		});
		// The page and alert objects have no receiver: each message sent logs one error.
		Run("send Contact OnClick\nsend Target OnClick\nwait 0.1\nsend Contact OnClick\nsend Target OnClick\nwait 0.1");
		// The repeat taps, 0.1 after the first, are blocked, giving two errors instead of four.
		Assert.Equal(2, Host.Errors.Count);
		Run("wait 0.4\nsend Contact OnClick\nwait 0.1");
		// Once the block has passed, Contact reacts again and adds a third error.
		Assert.Equal(3, Host.Errors.Count);
	}

	[Fact]
	public void AnimationsMoveFadeAndRemoveTheirObjectsOverGameTime()
	{
		Start();
		Run("send CombinationSaved Show\nwait 0.6");
		Assert.Equal(0f, Y("CombinationSaved"));
		Assert.Equal("Combo 0 Saved", Get<UILabel>("CombinationSavedText").text);
		Run("wait 1.5");
		// The saved banner slides in to 0, then on to 0.35.
		Assert.Equal(0.35f, Y("CombinationSaved"));

		Run("load Web\nwait 0.02");
		Assert.Equal(1.2f, Y("Header"));
		// The first and last web buttons start off-screen on opposite sides.
		Assert.Equal(2f, X("WebButton0"));
		Assert.Equal(-2f, X("WebButton9"));
		Run("wait 1.1");
		Assert.Equal(-0.8f, Y("Footer"));
		Assert.NotEqual(0f, Y("ErrorWindow"));
		Assert.Equal(0f, Get<UISprite>("WebFlash").alpha);
		Assert.True(Get<UILabel>("TapHint").alpha < 0.5f);
		Assert.True(Get<UITexture>("PulseIcon").alpha < 0.6f);
		Assert.NotNull(Obj("Intro"));
		Run("wait 1.1");
		// Intro is removed between about 1.1 and 2.2 seconds after Web loads.
		Assert.Null(Obj("Intro"));
		Assert.Equal(new Color(0.913f, 0.317f, 0f, 1f), Get<UILabel>("TapHint").color);
		Assert.Equal(0.6f, Y("PriviriaTitle"));
		Assert.Equal(0f, X("StartButton"));
		Assert.True(Get<UITexture>("PulseIcon").alpha > 0.9f);
		Run("send PulseIcon StopPulse");
		float pulse = Get<UITexture>("PulseIcon").alpha;
		Run("wait 1.6");
		// StopPulse freezes the icon's alpha at whatever value it had.
		Assert.Equal(pulse, Get<UITexture>("PulseIcon").alpha);
		Assert.Equal(0f, Y("ErrorWindow"));
		// Resting positions once every intro animation has finished.
		Assert.Equal(new[] { 0.8f, 0.5f, 0.8f, 0.4f, -0.4f }, new[] { Y("Header"), Y("Logo"), X("Help"), X("WebButton0"), X("WebButton9") });
		NoErrors();
	}

	[Fact]
	public void SinglePurposeScriptsDoTheirOneJob()
	{
		Start();
		Assert.Equal(new Rect(0.359375f, 0.25f, 0.28125f, 0.5f), Get<Camera>("ViewportCamera").rect);
		Assert.Equal(0.5f, Get<Camera>("ViewportCamera").orthographicSize);
		// The billboard is turned to face negative x.
		Assert.Equal(new Vector3(-1, 0, 0), Obj("Billboard").transform.forward);

		Run("load CamFeed\nwait 0.55");
		Assert.Contains("WebCam access: granted", Output);
		// For the first 0.55 the feed shows the Blank texture, and the playground is already
		// active.
		Assert.Equal("Blank", Get<Renderer>("CamFeed").material.mainTexture.name);
		Assert.True(Obj("Playground").activeSelf);
		Run("wait 0.4");
		Assert.Equal("WebCam Camera 0", Get<Renderer>("CamFeed").material.mainTexture.name);
		Host.Quit();
		// Quitting stops the camera and puts the Blank texture back.
		Assert.Equal("Blank", Get<Renderer>("CamFeed").material.mainTexture.name);
		Assert.Contains("camera Camera 0 stopped", Output);
		// With no devices, the playground still activates and the feed stays Blank.
		WebCamTexture.devices = new WebCamDevice[0];
		Run("load CamFeed\nwait 1");
		Assert.True(Obj("Playground").activeSelf);
		Assert.Equal("Blank", Get<Renderer>("CamFeed").material.mainTexture.name);
		Host.Quit();
		NoErrors();

		Run("load Web\nwait 0.1\nsend WebButton0 OnClick");
		// Two "Video" lines are logged along with a flurry event for the tour.
		Assert.Equal(2, Count("Video\n"));
		Assert.Contains("[flurry] Virtual Tour {VirtualTour: Playground tour}", Output);
		Assert.Equal("RetinaFont", Get<TextMesh>("WebText").font.name);
		Assert.Equal("RetinaFontMaterial", Get<Renderer>("WebText").sharedMaterial.name);
		Assert.False(Get<Renderer>("Backdrop").enabled);
		Assert.True(Get<Renderer>("Frame").enabled);

		Assert.True(PlayerPrefs.HasKey("CameraAccessGranted"));
		Run("load ResetPrefs\nwait 0.1");
		// ResetPrefs removes the stored camera-access key.
		Assert.False(PlayerPrefs.HasKey("CameraAccessGranted"));
		NoErrors();
	}
}
