// The tour's loader part: LoadBundle with its playset prefabs, the loader and error panels, the
// progress bar and the UI camera switch; and the scenes of the menu and the older loaders.
using System.Linq;
using UnityEngine;
using static Scenes;

public partial class TourScene
{
	public static readonly string[] Codes = { "350-1401", "350-1402", "350-1403", "350-1404", "350-1405", "350-1406", "350-1407", "PE-1405", "PE-1410", "PE-1415" };

	public LoadBundle loader;

	partial void Loader()
	{
		loader = Obj("LoadBundle").AddComponent<LoadBundle>();
		loader.vtMgr = vtMgr;
		loader.windowObj = new[] { helpOverlay };
		loader.bundleName = Codes[0];
		loader.playset = Playsets();
		vtMgr.panelAssetLoader = Inactive(Obj("AssetLoader", ui));
		vtMgr.progressBar = Obj("ProgressBar", vtMgr.panelAssetLoader).AddComponent<ProgressBar>().transform;
		vtMgr.panelErrorConnection = Inactive(Obj("ErrorConnection", ui));
		uiCam.gameObject.AddComponent<UICamSwitch>().cam = uiCam;
	}

	/// <summary>The local playsets: one prefab a code, named after it.</summary>
	public static GameObject[] Playsets()
	{
		return Codes.Select(c => Host.Asset(Obj("Playset_" + c))).ToArray();
	}
}

public static partial class Scenes
{
	static partial void RegisterTour()
	{
		Host.RegisterScene(2, "AssetBundle", TourScene.Build);
		Host.RegisterScene(3, "VirtualTour", TourScene.Build);
		Host.RegisterScene(20, "Test4C", () => { TourScene.Build(); TourScene.current.loader.isLocal = true; });
		Host.RegisterScene(21, "Sandbox", () => { TourScene.Build(); TourScene.current.loader.isWeb = true; });
		Host.RegisterScene(22, "AssetBundleTest", OldLoader);
		Host.RegisterScene(23, "Menu", Menu);
		Host.RegisterScene(24, "BundleTools", BundleTools);
	}

	/// <summary>LoadBundle_Bkup with its help screen, error window and download dialog.</summary>
	static void OldLoader()
	{
		LoadBundle_Bkup b = Obj("LoadBundle_Bkup").AddComponent<LoadBundle_Bkup>();
		b.windowObj = new[] { Obj("NavigationHelp", null, 0, -3f), Host.Asset(Obj("ErrorWindow")), Host.Asset(Obj("DownloadDialog")) };
	}

	/// <summary>The playset menu (Menu's buttons), a launch button (LoadScene) for 350-1402, and a camera whose
	/// tap router (ClickBasic) sends Up to the tapped CloseToMain.</summary>
	static void Menu()
	{
		GameObject loading = Inactive(Obj("Loading"));
		ClickBasic click = Cam("MenuCamera").gameObject.AddComponent<ClickBasic>();
		click.cam = click.GetComponent<Camera>();
		click.loading = loading;
		Tappable("CloseToMain", null, 0, -0.8f).AddComponent<CloseToMain>();
		Obj("Menu").AddComponent<global::Menu>().loading = loading;
		GameObject launch = Obj("Launch");
		launch.AddComponent<AudioSource>();
		LoadScene l = launch.AddComponent<LoadScene>();
		l.loading = loading;
		l.scene = "350-1402";
	}

	/// <summary>BundleStringCreator (encode and fetch), BackgroundAssetBundleLoader and CachingLoad.</summary>
	static void BundleTools()
	{
		BundleStringCreator enc = Obj("BundleEncoder").AddComponent<BundleStringCreator>();
		enc.encode = true;
		enc.setName = TourScene.Codes;
		enc.bundleName = TourScene.Codes.Select(c => "bundle_" + c).ToArray();
		enc.suffix = "_and";
		Obj("BundleQuery").AddComponent<BundleStringCreator>().url = SysMgr.GetDomain() + "query.php";
		BackgroundAssetBundleLoader bg = Obj("BackgroundLoader").AddComponent<BackgroundAssetBundleLoader>();
		bg.playset = new[] { "350-1401", "350-1402" };
		bg.downloaded = new int[2];
		bg.timeToLoad = 0.5f;
		CachingLoad c = Obj("CachingLoad").AddComponent<CachingLoad>();
		c.AssetName = string.Empty;
		c.BundleURL = SysMgr.GetDomain() + "bundle_350-1402_and.unity3D";
	}
}
