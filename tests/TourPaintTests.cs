/*
 * Plays the tour scene through screen touches and axis input to check part colouring, the swatch
 * wheel, help overlays, exits and player movement. Tour loads AssetBundle and, when the level is
 * loaded, dismisses the help with a low touch. Screen projects an object into pixels through the
 * camera that draws it, and Tap touches that point for a given hold and then waits half a second,
 * so tests name parts and swatches rather than coordinates. The wheel group rests at x 5 while
 * closed and near 1.657 while a part is selected.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TourPaintTests : AppTest
{
	/// <summary>The tour scene, a second in: LoadBundle has downloaded the playset and shown the help, and a
	/// press dismisses the help, which unlocks tapping. With the server down the level never loads.</summary>
	void Tour(bool loaded = true)
	{
		Start();
		if (!loaded) SysMgr.domain = "http://127.0.0.1:1/";
		Run("load AssetBundle\nwait 1.1");
		if (loaded) Run("touch 640 700\nwait 0.2");
	}

	/// <summary>
	/// This is half the UI camera's visible height in world units; the tests multiply it by 16/9 to
	/// get half the width.
	/// </summary>
	float Size { get { return TourScene.current.uiCam.orthographicSize; } }

	Vector3 Screen(string name)
	{
		GameObject go = Obj(name);
		return (go.layer == Scenes.UILayer ? TourScene.current.uiCam : TourScene.current.mainCam).WorldToScreenPoint(go.transform.position);
	}

	void Tap(string name, float hold = 0.1f)
	{
		Vector3 p = Screen(name);
		// Invariant formatting keeps the decimal point a dot in any culture, so the touch command
		// can parse the coordinates.
		Run(FormattableString.Invariant($"touch {p.x} {p.y} {hold}\nwait 0.5"));
	}

	string Mat(string name) { return Get<Renderer>(name).sharedMaterial.name; }
	string Text(string name) { return Get<TextMesh>(name).text; }
	string Tex(string name) { return Get<Renderer>(name).sharedMaterial.mainTexture.name; }
	float X(string name) { return Obj(name).transform.position.x; }

	[Fact]
	public void TapOnAPartBlinksItAndOpensItsSwatchGroup()
	{
		Tour();
		Assert.Equal(5f, X("WheelGroup"), 3);
		Vector3 p = Screen("slide");
		// Pressing by hand lets the test step single frames after the release.
		Input.Press(p);
		Host.Run(0.1f);
		Input.Release();
		// Twelve frames are sampled and duplicates dropped, which leaves the materials in the
		// order seen: green, then White, then an instance copy of green.
		var seen = Enumerable.Range(0, 12).Select(i => { Host.Frame(); return Mat("slide"); }).Distinct().ToList();
		Assert.Equal(new[] { "pr_Green", "White", "pr_Green (Instance)" }, seen);
		Run("wait 0.5");
		Assert.Contains("select", Get<AudioSource>("MatMgr").played);
		Assert.True(Obj("Plastics").activeSelf && Obj("Plastics_Red").activeSelf);
		Assert.False(Obj("Metals").activeSelf);
		Assert.Equal("GREEN", Text("MatName"));
		Assert.Equal("sw_Green", Tex("Swatch"));
		// Opening the swatch group slides the wheel from x 5 to about 1.657.
		Assert.Equal(1.657f, X("WheelGroup"), 3);
		Assert.True(SysMgr.swatchIsActive);
		NoErrors();
	}

	[Fact]
	public void SwatchColoursThePartAndApplyCancelResetEndIt()
	{
		Tour();
		Tap("slide");
		// A swatch colours both the part and its rim, and its camel-case name is shown with
		// spaces.
		Tap("Plastics_ForestGreen");
		Assert.Equal("pr_ForestGreen", Mat("slide"));
		Assert.Equal("pr_ForestGreen", Mat("slide_rim"));
		Assert.Equal("FOREST GREEN", Text("SwatchTitle"));
		Assert.Equal("FOREST GREEN", Text("MatName"));
		Assert.Equal("sw_Forest Green", Tex("Swatch"));
		Assert.Contains("swatch", Get<AudioSource>("MatMgr").played);
		// Apply keeps the new material and sends the wheel back to x 5.
		Tap("Apply_Btn");
		Assert.Equal("pr_ForestGreen", Mat("slide"));
		Assert.Equal(5f, X("WheelGroup"), 3);

		Tap("slide");
		Tap("Plastics_Red");
		Assert.Equal("pr_Red", Mat("slide"));
		// Cancel restores green on both the part and the rim and ends the swatch state.
		Tap("Cancel_Btn");
		Assert.Equal("pr_Green", Mat("slide"));
		Assert.Equal("pr_Green", Mat("slide_rim"));
		Assert.False(SysMgr.swatchIsActive);

		Tap("deck");
		Tap("Plastics_Green");
		// Reset returns the deck to its starting ps_Red, not to the swatch's colour.
		Tap("Reset_Btn");
		Assert.Equal("ps_Red", Mat("deck"));
		Assert.Equal(5f, X("WheelGroup"), 3);
		NoErrors();
	}

	[Fact]
	public void WheelGoesToTheCornersAndSpinsWhileDragged()
	{
		Tour(false);
		// Even without a loaded level, the edges follow the UI camera: top is Size, bottom is
		// -Size and left is -16/9 Size, with Icons at the top left and Logo at the top right.
		Assert.Equal(Size, SysMgr.topPos, 3);
		Assert.Equal(-Size, SysMgr.bottomPos, 3);
		Assert.Equal(-16f / 9 * Size, SysMgr.leftPos, 3);
		Assert.Equal(new Vector3(-16f / 9 * Size, Size, 0), Obj("Icons").transform.position);
		Assert.Equal(new Vector3(16f / 9 * Size, Size, 0), Obj("Logo").transform.position);
		// While hidden, the wheel lies to the right of its shown x by 5 minus 1.65729; Show moves
		// it to the right edge at 16/9 Size.
		Assert.Equal(5f + 16f / 9 * Size - 1.65729f, X("Wheel"), 3);
		Run("send WheelGroup Show\nwait 0.4");
		Assert.Equal(16f / 9 * Size, X("Wheel"), 3);

		SpinWheel spin = Get<SpinWheel>("Wheel");
		// A quick 30-pixel drag near the top right gives an orbit speed of 25 to 30 and turns the
		// wheel about z only.
		Run("drag 1230 60 1260 60 0.02");
		float speed = Scenes.Field<Vector2>(spin, "orbitSpeed").x;
		Assert.InRange(speed, 25f, 30f);
		Assert.Contains(" rotation=(0.0, 0.0, ", Shown("Wheel"));
		Run("wait 0.5");
		// Half a second later, the speed has fallen below a third of its start but is still above
		// 0.1.
		Assert.InRange(Scenes.Field<Vector2>(spin, "orbitSpeed").x, 0.1f, speed / 3);
		Run("send WheelGroup Hide\nwait 0.5");
		Assert.Equal(5f, X("WheelGroup"), 3);
		NoErrors();
	}

	[Fact]
	public void PlayerWalksJumpsAndFalls()
	{
		Tour();
		// Half a second of full right input moves the player to about 0.5, while Mover is at x 1.
		Run("axis Horizontal 1\nwait 0.5");
		float x = X("Player");
		Assert.InRange(x, 0.4f, 0.6f);
		Assert.Equal(1f, X("Mover"), 1);
		// Once the input stops and a second passes, the player no longer moves; a jump lifts it
		// above 2, and it lands back at 1.
		Run("axis Horizontal 0\nwait 1");
		x = X("Player");
		Run("wait 0.2");
		Assert.Equal(x, X("Player"));
		Run("axis Jump 1\nwait 0.05\naxis Jump 0\nwait 0.2");
		Assert.True(Obj("Player").transform.position.y > 2);
		Run("wait 2");
		Assert.Equal(1f, Obj("Player").transform.position.y, 3);
		NoErrors();
	}

	[Fact]
	public void HelpShowsTheRightOverlayAndHomeLeavesForScene0()
	{
		Tour();
		// Home is 90 wide. Home and Help sit 67/360 and 165/360 in from the left edge.
		Assert.Equal(90, Get<UISprite>("Home").width);
		Assert.Equal(-16f / 9 * Size + 67f / 360, X("Home"), 3);
		Assert.Equal(-16f / 9 * Size + 165f / 360, X("Help"), 3);
		// With no part selected, Help shows the navigation overlay and blocks taps. A Home click
		// while it is up enables FPS instead of leaving.
		Run("send Help OnClick");
		Assert.Equal(Vector3.zero, Obj("NavigationHelp").transform.position);
		Assert.False(SysMgr.canTap);
		Run("send Home OnClick");
		Assert.True(Get<MSPFps>("FPS").enabled);
		Run("touch 640 700\nwait 0.2");
		Assert.Equal(-3f, Obj("NavigationHelp").transform.position.y, 3);
		Assert.True(SysMgr.canTap && !SysMgr.helpIsOn);
		Assert.Contains("help", Get<AudioSource>("NavigationHelp").played);
		// With a part selected, Help shows the swatch overlay instead.
		Tap("slide");
		Run("send Help OnClick");
		Assert.Equal(Vector3.zero, Obj("SwatchHelp").transform.position);
		Run("touch 640 700\nwait 0.2");

		// Home lowers the curtain, disables FPS and clears canTap and levelLoaded. Some frames
		// later it prints Group 1 and loads Init, keeping the LandscapeRight orientation.
		Run("orient LandscapeRight\nsend Home OnClick\nwait 0.1");
		Assert.Contains("apply", Get<AudioSource>("SoundManager").played);
		Assert.Equal(1f, Get<UISprite>("Curtain").alpha);
		Assert.False(Get<MSPFps>("FPS").enabled);
		Assert.False(SysMgr.canTap || SysMgr.levelLoaded);
		// Frames are stepped one at a time, up to 60, until the line appears, so the test does not
		// depend on an exact frame count.
		for (int i = 0; i < 60 && Count("### Group 1 called") == 0; i++) Host.Frame();
		Assert.Contains("### Group 1 called", Output);
		Assert.Equal(ScreenOrientation.LandscapeRight, UnityEngine.Screen.orientation);
		Assert.Equal(1, SysMgr.instructions);
		Assert.Contains("# scene 0 \"Init\" loaded", Output);
		NoErrors();
	}

	[Fact]
	public void HelpWaitsForTheLevel()
	{
		Tour(false);
		// Before the level loads, Help and the dismiss touch leave the help off and taps locked,
		// so the tap on the slide changes nothing.
		Run("send Help OnClick\ntouch 640 700\nwait 0.2");
		Assert.Equal(-3f, Obj("NavigationHelp").transform.position.y, 3);
		Assert.False(SysMgr.helpIsOn || SysMgr.canTap);
		Tap("slide");
		Assert.Equal("pr_Green", Mat("slide"));
		Assert.Equal(5f, X("WheelGroup"), 3);
	}

	[Fact]
	public void OtherExitsAndPanels()
	{
		Tour();
		Run("send InfoClose Up\nwait 0.1");
		// InfoClose slides the panel to -2.3. After 0.2 s more it has been destroyed and taps are
		// unlocked, even though canTap was set to false.
		Assert.Equal(-2.3f, Obj("InfoPanel").transform.position.y, 3);
		SysMgr.canTap = false;
		Run("wait 0.2");
		Assert.Null(Obj("InfoPanel"));
		Assert.True(SysMgr.canTap);
		Assert.Equal(-3f, Obj("Intro").transform.position.y, 3);
		SysMgr.canTap = false;
		// Intro's Delete message destroys it and also unlocks taps.
		Run("send Intro Delete\nwait 0.1");
		Assert.Null(Obj("Intro"));
		Assert.True(SysMgr.canTap);
		// HomeBkup shows BlackScreen and disables FPS, then prints Group 2 and loads Init, keeping
		// the PortraitUpsideDown orientation.
		Run("orient PortraitUpsideDown\nsend HomeBkup Up\nwait 0.1");
		Assert.True(Obj("BlackScreen").activeSelf);
		Assert.False(Get<MSPFps>("FPS").enabled);
		for (int i = 0; i < 60 && Count("### Group 2 called") == 0; i++) Host.Frame();
		Assert.Contains("### Group 2 called", Output);
		Assert.Equal(ScreenOrientation.PortraitUpsideDown, UnityEngine.Screen.orientation);
		Assert.Contains("# scene 0 \"Init\" loaded", Output);

		// The remaining exits load MenuSales, Main and Init; ClearOutput before the last one
		// ensures the Init line found comes from it.
		Tour();
		Run("send HomeSales Up\nwait 0.6");
		Assert.Contains("# scene 9 \"MenuSales\" loaded", Output);
		Tour();
		Run("send CloseToMainNGUI OnClick\nwait 0.05");
		Assert.Contains("# scene 1 \"Main\" loaded", Output);
		ClearOutput();
		Tour();
		Run("send CloseToMain Up\nwait 0.05");
		Assert.Contains("# scene 0 \"Init\" loaded", Output);
		Assert.Equal(1, SysMgr.instructions);
		NoErrors();
	}

	[Fact]
	public void OnlyAShortStillPressIsATap()
	{
		Tour();
		// A 0.6 s hold is not a tap, so the wheel stays at 5.
		Tap("slide", 0.6f);
		Assert.Equal(5f, X("WheelGroup"), 3);
		Vector3 p = Screen("slide");
		foreach (Vector3 drift in new[] { new Vector3(0, 50), new Vector3(50, 0) })
			Run(FormattableString.Invariant($"drag {p.x} {p.y} {p.x + drift.x} {p.y + drift.y} 0.1\nwait 0.5"));
		// After these presses, exactly one select sound has played and the wheel is open. The low
		// touch then closes it with the slide still green.
		Assert.Single(Get<AudioSource>("MatMgr").played);
		Assert.Equal(1.657f, X("WheelGroup"), 3);
		Run("touch 640 700\nwait 0.6");
		Assert.Equal(5f, X("WheelGroup"), 3);
		Assert.Equal("pr_Green", Mat("slide"));
	}

	[Fact]
	public void EachPrefixOpensItsGroup()
	{
		Tour();
		(string part, string group, string name, string ring)[] cases = {
			("monkey_bars", "Metals", "SILVER", "metal_noCherry"), ("swing_frame", "Metals", "COPPER", "metal_all"),
			("slide", "Plastics", "GREEN", "plastic_roto"), ("deck", "Plastics", "RED", "plastic_sheet"),
			("twin_rail", "TwoColors", "GREEN-BEIGE", null), ("eco_wall", "EcoArmors", "RED", null),
			("net_rope", "Ropes", "BLACK", null), ("boulder", "Boulders", "SLATE", null),
			("canopy_canvas", "Canopy", "BLUE", "canopy_noBronze"), ("tent_roof", "Canopy", "BEIGE", "canopy_all") };
		// Each case gives a part, the only group that may open for it, the colour name shown and,
		// where given, the texture on the group's ring; null skips the ring check.
		foreach (var c in cases)
		{
			Tap(c.part);
			// Filtering the seven group names by activeSelf proves that the expected group is the
			// only one open.
			Assert.Equal(new[] { c.group }, new[] { "Metals", "Plastics", "TwoColors", "EcoArmors", "Ropes", "Boulders", "Canopy" }.Where(g => Obj(g).activeSelf));
			Assert.Equal(c.name, Text("MatName"));
			if (c.ring != null) Assert.Equal(c.ring, Tex(c.group));
		}
		// Swatches the part's kind lacks take no colour.
		Tap("tent_roof");
		Tap("Canopy_Bronze");
		Assert.Equal("c_Bronze", Mat("tent_roof"));
		Tap("Apply_Btn");
		Tap("canopy_canvas");
		Tap("Canopy_Bronze");
		Assert.StartsWith("c_Blue", Mat("canopy_canvas"));
		NoErrors();
	}

	[Fact]
	public void CleanNamePutsLongerNamesFirst()
	{
		Tour();
		Tap("slide");
		// Names that contain a shorter swatch name, as BottleGreen contains Green, still come out
		// whole, and camel case gains a space.
		foreach (var c in new[] { ("Plastics_BottleGreen", "BOTTLE GREEN"), ("Plastics_ForestGreen", "FOREST GREEN"), ("Plastics_Green", "GREEN"), ("Plastics_CobaltBlue", "COBALT BLUE") })
		{
			Tap(c.Item1);
			Assert.Equal(c.Item2, Text("MatName"));
		}
		Assert.Equal("sw_Cobalt Blue", Tex("Swatch"));
		Tap("Apply_Btn");
		Tap("eco_wall");
		Tap("EcoArmors_HunterGreen");
		Tap("Apply_Btn");
		Assert.Equal("HUNTER GREEN", Text("MatName"));
		Tap("twin_rail");
		Tap("TwoColors_Red-Yellow");
		// Two-colour names keep their hyphen.
		Assert.Equal("RED-YELLOW", Text("MatName"));
	}

	[Fact]
	public void HighlightingLocksSwatchesApplyAndReset()
	{
		Tour();
		Tap("slide");
		// Setting isHighlighting directly blocks the swatch, Apply and Reset, leaving the blinking
		// instance in place; Cancel still works and clears the flag.
		SysMgr.isHighlighting = true;
		Run("send Plastics_Red Up\nwait 0.3\nsend Apply_Btn Up\nsend Reset_Btn Up\nwait 0.6");
		Assert.Equal("pr_Green (Instance)", Mat("slide"));
		Assert.True(SysMgr.swatchIsActive);
		Run("send Cancel_Btn Up\nwait 0.6");
		Assert.False(SysMgr.swatchIsActive);
		Assert.False(SysMgr.isHighlighting);
		Assert.Equal("pr_Green", Mat("slide"));

		// A cancel before the swatch's colour is applied leaves the part as it was.
		Tap("slide");
		// A Cancel sent right after the swatch press clears highlighting within 0.15 s, and the
		// slide ends green.
		Run("send Plastics_Red Up\nsend Cancel_Btn Up\nwait 0.15");
		Assert.False(SysMgr.isHighlighting);
		Run("wait 0.5");
		Assert.Equal("pr_Green", Mat("slide"));
		NoErrors();
	}

	[Fact]
	public void SmallScreensColourThroughHighlightI4()
	{
		Start();
		// On a 960 by 640 iPhone the frame rate is 30 and the slide's Highlight component is off,
		// yet swatches still colour both the part and the rim.
		Run("device IPhonePlayer 960 640\nload Init\nwait 0.1");
		Assert.Equal(30, Application.targetFrameRate);
		Run("load AssetBundle\nwait 1.1");
		// canTap is set directly because this test never dismisses the help.
		SysMgr.canTap = true;
		Assert.False(Get<Highlight>("slide").enabled);
		Tap("slide");
		Tap("Plastics_Red");
		Assert.Equal("pr_Red", Mat("slide"));
		Assert.Equal("pr_Red", Mat("slide_rim"));
		NoErrors();
	}

	[Fact]
	public void JumpsAtMostTwiceBeforeLanding()
	{
		Tour();
		FPSWalker w = Get<FPSWalker>("Player");
		// Three jump presses within 0.3 s leave the count at 2, and after landing it is 0 again.
		for (int i = 0; i < 3; i++) Run("axis Jump 1\nwait 0.05\naxis Jump 0\nwait 0.05");
		Assert.Equal(2, Scenes.Field<int>(w, "jumps"));
		Run("wait 3");
		Assert.Equal(0, Scenes.Field<int>(w, "jumps"));
	}

	[Fact]
	public void ZonesSetTheWayOfMoving()
	{
		Tour();
		Animation anim = Get<Animation>("Player");
		Assert.Equal("WalkControl", anim.current);
		Run("axis Horizontal 1");
		// To steps frames while the player walks right until it reaches x. Passing 3, 5, 7, 9 and
		// 9.6 switches the movement flags and the animation.
		void To(float x) { while (X("Player") < x) Host.Frame(); }
		To(3);
		Assert.True(SysMgr.isCrouching && !SysMgr.isWalking);
		Assert.Equal("CrouchControl", anim.current);
		To(5);
		Assert.True(SysMgr.isCrawling && !SysMgr.isCrouching);
		Assert.Equal("CrawlControl", anim.current);
		To(7);
		Assert.True(SysMgr.isSliding && !SysMgr.isCrawling);
		To(9);
		Assert.True(SysMgr.isClimbing && SysMgr.disableGravity);
		To(9.6f);
		Assert.False(SysMgr.isClimbing || SysMgr.disableGravity);
		To(11);
		Assert.True(SysMgr.isWalking);
		Assert.Equal("WalkControl", anim.current);
		NoErrors();
	}
}
