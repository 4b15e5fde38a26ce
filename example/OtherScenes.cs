// The small scenes of the orientation, intro and single-purpose scripts (indexes 10 and up): the
// orientation test and its chain back to scene 0, the web intro menu, the camera feed and the reset.
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterMore()
	{
		Host.RegisterScene(10, "OrientationTest", () =>
		{
			Obj("OrientationMgr").AddComponent<OrientationMgr>();
			GameObject output = Obj("OrientationOutput");
			output.AddComponent<GUIText>();
			output.AddComponent<OrientationOutput>();
		});
		// Scenes 11 to 13 each name the next scene by its registered name, so renaming a
		// registration breaks the chain: 11 names 12, and 12 names 13.
		Host.RegisterScene(11, "ForceOrientation", () => Obj("ForceOrientation").AddComponent<ForceOrientation>().scene = "NewOrientationTest");
		Host.RegisterScene(12, "NewOrientationTest", () => Obj("NewOrientationTest").AddComponent<NewOrientationTest>().scene = "Segway");
		Host.RegisterScene(13, "Segway", () => Obj("Segway").AddComponent<SegwayToMainScene>());
		Host.RegisterScene(14, "Web", WebScene);
		// Scene 15 gets a camera feed on a placeholder, with an inactive Playground and a 4x4
		// blank texture.
		Host.RegisterScene(15, "CamFeed", () =>
		{
			GameObject feed = Obj("CamFeed");
			Placeholder(feed, "Feed");
			CamFeed cam = feed.AddComponent<CamFeed>();
			cam.playground = Inactive(Obj("Playground"));
			cam.blankTexture = new Texture("Blank", 4, 4);
			cam.isFacing = false;
		});
		// Scene 16 pairs the prefs reset with a tappable restart button at the origin.
		Host.RegisterScene(16, "ResetPrefs", () =>
		{
			Obj("ResetPlayerPrefs").AddComponent<ResetPlayerPrefs>();
			Tappable("Restart", null, 0, 0).AddComponent<ButtonRestartToMain>();
		});
	}

	/// <summary>The web intro: header, logo, help and ten buttons fly in; the title drops; the start button loads Main.</summary>
	static void WebScene()
	{
		WebAnimation web = Obj("WebAnimation").AddComponent<WebAnimation>();
		web.header = Obj("Header", null, 0, 0.8f);
		web.logo = Obj("Logo", null, 0, 0.5f);
		web.help = Obj("Help", null, 0.8f, 0.8f);
		web.offsetLeft = Obj("OffsetLeft", null, -2f);
		web.offsetRight = Obj("OffsetRight", null, 2f);
		// btn and btnPos are both sized for ten entries; btnPos stays all zeros here.
		web.btn = new GameObject[10];
		web.btnPos = new float[10];
		// Multiplication binds tighter than subtraction, so y = 0.4 - (i % 5) * 0.2. Buttons 0 to
		// 4 sit at x 0.4 with y from 0.4 down to -0.4, and buttons 5 to 9 repeat those heights at
		// x -0.4.
		for (int i = 0; i < 10; i++) web.btn[i] = Tappable("WebButton" + i, null, i < 5 ? 0.4f : -0.4f, 0.4f - i % 5 * 0.2f);
		// Only the first button gets FlurryTest.
		FlurryTest flurry = web.btn[0].AddComponent<FlurryTest>();
		flurry.ftest = FTest.Virtual;
		flurry.title = "Playground";
		flurry.link = "tour";
		flurry.analyticCategory = Analytics.Categories.VirtualTour;
		Obj("EnumTest").AddComponent<EnumTest>().analyticCategory = Analytics.Categories.Video;

		// The title starts at y 2 with a target of 0.6. It uses the same one-second time and
		// half-second delay as the start button below.
		AnimatePriviriaTitle title = Obj("PriviriaTitle", null, 0, 2f).AddComponent<AnimatePriviriaTitle>();
		title.targetY = 0.6f;
		title.seconds = 1f;
		title.delay = 0.5f;
		GameObject menu = Obj("WebMenu");
		GameObject start = Tappable("StartButton", menu, -2f, -0.6f);
		AnimateButtons slide = start.AddComponent<AnimateButtons>();
		slide.seconds = 1f;
		slide.delay = 0.5f;
		start.AddComponent<AudioSource>();
		ButtonLoadScene load = start.AddComponent<ButtonLoadScene>();
		// "Main" is the name registered for scene 1 in RegisterAll.
		load.sceneName = "Main";
		load.group = menu;
		load.loadingText = Inactive(Label("LoadingText", null).gameObject);
		load.click = new AudioClip("click");

		// The footer starts at y -2 with a target of -0.8.
		TweenY footer = Obj("Footer", null, 0, -2f).AddComponent<TweenY>();
		footer.targetPos = -0.8f;
		footer.seconds = 1f;
		ErrorAnimation error = Obj("ErrorWindow").AddComponent<ErrorAnimation>();
		error.val = 0.2f;
		error.seconds = 2f;
		Sprite("WebFlash", null).gameObject.AddComponent<FadeOut>();
		Label("TapHint", null, "Tap a button").gameObject.AddComponent<FadeText>();
		Obj("PulseIcon").AddComponent<UITexture>().gameObject.AddComponent<PulseIcon>();
		Obj("Intro").AddComponent<DeleteAfterInitialize>().seconds = 2f;

		GameObject text = Obj("WebText");
		text.AddComponent<TextMesh>().text = "Playgrounds";
		Placeholder(text, "RegularFontMaterial");
		FontSwitch font = text.AddComponent<FontSwitch>();
		font.retina = new Font("RetinaFont");
		font.retinaMat = new Material("RetinaFontMaterial");
		// Placeholder returns the renderer, so .gameObject reaches the object itself. Backdrop
		// leaves disable at its default, while Frame sets it to true.
		Placeholder(Obj("Backdrop"), "Backdrop").gameObject.AddComponent<DisableRender>();
		Placeholder(Obj("Frame"), "Frame").gameObject.AddComponent<DisableRender>().disable = true;
	}
}
