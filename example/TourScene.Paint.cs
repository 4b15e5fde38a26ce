// The tour scene's paint and walk part: the tap routers of both cameras, MatMgr, the swatch wheel with
// its swatch groups and buttons, a placeholder playset whose parts carry Highlight, the player with its
// trigger zones, the home and help icons, and the small panels and exits of the tour.
using System.Linq;
using UnityEngine;
using static Scenes;

public partial class TourScene
{
	public MatMgr matMgr;
	public GameObject wheelGroup;

	// The swatch groups: name, material prefix, cleaned colour names in swatch order.
	static readonly string[][] groups = {
		new[] { "Metals", "m", "Silver", "Cherry", "Copper" },
		new[] { "Plastics", "pr", "Red", "Green", "Forest Green", "Bottle Green", "Cobalt Blue" },
		new[] { "TwoColors", "2", "Beige-Gray", "Green-Beige", "Red-Yellow" },
		new[] { "EcoArmors", "e", "Red", "Hunter Green", "Brown" },
		new[] { "Ropes", "r", "Red", "Green", "Black" },
		new[] { "Boulders", "b", "Desert Sand", "Slate" },
		new[] { "Canopy", "c", "Blue", "Beige", "Bronze", "Forest Green" } };

	// The playset's parts: name, group, prefix, colour index; five a row on screen.
	static readonly (string name, int group, string prefix, int colour)[] parts = {
		("monkey_bars", 0, "m", 0), ("swing_frame", 0, "m", 2), ("slide", 1, "pr", 1), ("deck", 1, "ps", 0), ("twin_rail", 2, "2", 1),
		("eco_wall", 3, "e", 0), ("net_rope", 4, "r", 2), ("boulder", 5, "b", 1), ("canopy_canvas", 6, "c", 0), ("tent_roof", 6, "c", 1) };

	static Material[] Mats(string prefix, string[] g)
	{
		return g.Skip(2).Select(n => new Material(prefix + "_" + n.Replace(" ", "").Replace("-", ""))).ToArray();
	}

	static Texture Tex(string name) { return new Texture(name, 64, 64); }

	/// <summary>A recolourable part: Highlight for large screens and Highlight_i4 for small ones.</summary>
	static GameObject Part(string name, GameObject parent, float x, float y, Material[] mats, int colour)
	{
		GameObject go = Obj(name, parent, x, y);
		Placeholder(go, mats[colour].name);
		Highlight h = go.AddComponent<Highlight>();
		Highlight_i4 h4 = go.AddComponent<Highlight_i4>();
		h.defaultMaterial = h4.defaultMaterial = mats[colour];
		h.mat = h4.mat = mats;
		h.childMesh = h4.childMesh = new GameObject[0];
		h4.iPhone4 = true;
		return go;
	}

	partial void Paint()
	{
		GameObject tour = Obj("Tour");
		matMgr = Obj("MatMgr", tour).AddComponent<MatMgr>();
		matMgr.gameObject.AddComponent<AudioSource>();
		matMgr.whiteMaterial = new Material("White");
		matMgr.sfx = new AudioClip("swatch");
		matMgr.selectSound = new AudioClip("select");

		// The wheel group sits at its shown place until WheelGroup hides it a second after start.
		wheelGroup = Obj("WheelGroup", ui, 1.65729f, 0);
		WheelGroup wg = wheelGroup.AddComponent<WheelGroup>();
		wg.cam = uiCam;
		wg.wheel = Tappable("Wheel", wheelGroup, 0.12f, -1f, 0.8f);
		wg.wheel.tag = "UI";
		wg.wheel.AddComponent<SpinWheel>();
		wg.icons = Obj("Icons", ui);
		wg.logo = Obj("Logo", ui);
		wg.border = new[] { "BorderTop", "BorderBottom", "BorderLeft", "BorderRight" }.Select(n => Obj(n, ui).transform).ToArray();
		matMgr.swatch = Obj("Swatch", wheelGroup, -0.9f, 0.4f);
		Placeholder(matMgr.swatch, "swatch");
		matMgr.matTxtName = Obj("MatName", wheelGroup, -0.9f, 0.7f).AddComponent<TextMesh>();
		TextMesh title = Obj("SwatchTitle", wheelGroup, -0.9f, 0.85f).AddComponent<TextMesh>();
		string[] buttons = { "Apply_Btn", "Cancel_Btn", "Reset_Btn" };
		for (int i = 0; i < 3; i++)
		{
			GameObject btn = Tappable(buttons[i], wheelGroup, -0.9f + 0.3f * i, -0.4f);
			btn.tag = "UI";
			ApplyCancel_Btn b = btn.AddComponent<ApplyCancel_Btn>();
			b.matMgr = matMgr.gameObject;
			b.wheel = wheelGroup;
			b.isApply = i == 0; b.isClose = i == 1; b.isReset = i == 2;
		}

		// The swatch groups with their ColorSwatch children, and MatMgr's names and swatch textures.
		GameObject[] g = new GameObject[groups.Length];
		for (int k = 0; k < groups.Length; k++)
		{
			g[k] = Inactive(Obj(groups[k][0], wheelGroup, -0.45f, 0.1f));
			Placeholder(g[k], "ring_" + groups[k][0]);
			string[] names = groups[k].Skip(2).ToArray();
			for (int i = 0; i < names.Length; i++)
			{
				GameObject sw = Tappable(groups[k][0] + "_" + names[i].Replace(" ", ""), g[k], 0, 0.25f * i);
				sw.tag = "UI";
				ColorSwatch s = sw.AddComponent<ColorSwatch>();
				s.matMgr = matMgr.gameObject;
				s.title = title;
				s.swatchName = names[i];
				s.num = i;
				s.mType = (ColorSwatch.MatType)k;
			}
			Texture[] tex = names.Select(n => Tex("sw_" + n)).ToArray();
			string field = "metal plastic two eco rope boulder canopy".Split(' ')[k];
			typeof(MatMgr).GetField(field + "Names").SetValue(matMgr, names);
			typeof(MatMgr).GetField("mpterbc"[k] + "_Swatch").SetValue(matMgr, tex);
		}
		Transform[] Sw(int k, params int[] i) { return i.Select(n => g[k].transform.GetChild(n)).ToArray(); }
		SwitchMetal sm = g[0].AddComponent<SwitchMetal>();
		sm.allMetal = Tex("metal_all"); sm.noCherry = Tex("metal_noCherry"); sm.swatches = Sw(0, 1);
		SwitchPlasticSwatch sp = g[1].AddComponent<SwitchPlasticSwatch>();
		sp.roto = Tex("plastic_roto"); sp.sheet = Tex("plastic_sheet"); sp.swatches = Sw(1, 2, 3);
		SwitchCanopy sc = g[6].AddComponent<SwitchCanopy>();
		sc.all = Tex("canopy_all"); sc.noBronze = Tex("canopy_noBronze"); sc.swatches = Sw(6, 2);

		// A tap router on each camera: the main one selects parts, the UI one reaches the wheel.
		foreach (Camera c in new[] { mainCam, uiCam })
		{
			ClickObj co = c.gameObject.AddComponent<ClickObj>();
			co.matMgr = matMgr.gameObject;
			co.cam = c;
			co.UICam = c == uiCam;
			co.mask = 1 << (co.UICam ? UILayer : 0);
			co.wheel = wheelGroup;
			co.metals = co.metalSwatches = g[0];
			co.plastics = co.plasticSwatches = g[1];
			co.twoColors = g[2]; co.ecoArmors = g[3]; co.ropes = g[4]; co.boulders = g[5];
			co.canopy = co.canopySwatches = g[6];
		}

		// The placeholder playset: each part's collider is a child of the part, as ClickObj expects.
		GameObject playset = Obj("Playset");
		for (int i = 0; i < parts.Length; i++)
		{
			var p = parts[i];
			GameObject part = Part(p.name, playset, -1.5f + 0.5f * (i % 5), i < 5 ? 0.5f : -0.5f, Mats(p.prefix, groups[p.group]), p.colour);
			Tappable(p.name + "_hit", part, 0, 0, 0.3f);
			if (p.name == "slide")
				part.GetComponent<Highlight>().child = part.GetComponent<Highlight_i4>().child = Part("slide_rim", part, 0, 0, Mats(p.prefix, groups[p.group]), p.colour);
		}

		// The player walks on the ground (y 0) through the zones tagged for each way of moving.
		GameObject player = Obj("Player", null, 0, 1, 5);
		player.AddComponent<CharacterController>();
		player.AddComponent<FPSWalker>();
		CrouchControl cc = player.AddComponent<CrouchControl>();
		cc.anim = player.AddComponent<Animation>();
		cc.transitionSpeed = 0.3f;
		string[] zones = { "Crouch", "Crawl", "Slide", "Ladder", "Walk" };
		for (int i = 0; i < zones.Length; i++)
		{
			GameObject z = Obj(zones[i] + "Zone", null, 3 + 2 * i, 1, 5);
			z.tag = zones[i];
			z.layer = 2;
			BoxCollider box = z.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(1, 4, 4);
		}
		Obj("Mover").AddComponent<Move>().moveForce = 2f;
		GameObject status = Obj("Status");
		status.AddComponent<StatusDebug>().status = status.AddComponent<GUIText>();

		// The home and help icons (NGUI, pixel units under the anchor) and their frame counter.
		GameObject sound = Obj("SoundManager");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundManager>().apply = new AudioClip("apply");
		GameObject fps = Obj("FPS", ui);
		fps.AddComponent<GUIText>();
		MSPFps ms = fps.AddComponent<MSPFps>();
		GameObject anchor = Obj("IconAnchor", ui);
		anchor.transform.localScale = Vector3.one * (2f / Screen.height);
		foreach (VirtualMenu m in new[] { VirtualMenu.Home, VirtualMenu.Help })
		{
			HomeIcon h = Sprite(m.ToString(), anchor).gameObject.AddComponent<HomeIcon>();
			h.menu = m;
			h.home = m == VirtualMenu.Home;
			h.help = !h.home;
			h.mspfps = ms;
			h.nav = helpOverlay;
			h.picker = swatchHelp;
			h.cam = uiCam;
		}
		foreach (GameObject o in new[] { helpOverlay, swatchHelp })
		{
			o.AddComponent<AudioSource>();
			NavigationButton nb = o.AddComponent<NavigationButton>();
			nb.mParent = o;
			nb.yPos = -3f;
			nb.cam = uiCam.gameObject;
			nb.sfx = new AudioClip("help");
		}

		// The other exits and panels of the tour: reached by `send`.
		HomeIconSales sales = Obj("HomeSales", ui).AddComponent<HomeIconSales>();
		HomeIcon_bkup bkup = Obj("HomeBkup", ui).AddComponent<HomeIcon_bkup>();
		sales.blackScreen = bkup.blackScreen = Inactive(Obj("BlackScreen", ui));
		sales.matMgr = bkup.matMgr = matMgr.gameObject;
		sales.home = bkup.home = true;
		sales.nav = bkup.nav = helpOverlay;
		sales.picker = bkup.picker = swatchHelp;
		bkup.mspfps = ms;
		Obj("CloseToMain", ui).AddComponent<CloseToMain>();
		Sprite("CloseToMainNGUI", ui).gameObject.AddComponent<CloseToMainNGUI>();
		GameObject info = Obj("InfoPanel", ui);
		Obj("InfoClose", info).AddComponent<CloseWindow>().parent = info;
		Navigation nav = Obj("Intro", ui).AddComponent<Navigation>();
		nav.targetPos = -3f;
		nav.seconds = 0.5f;
	}
}

public static partial class Scenes
{
	static partial void RegisterPaint()
	{
		Host.RegisterScene(9, "MenuSales", () => Label("MenuSales", null, "MENU SALES"));
	}
}
