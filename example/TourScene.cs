// The tour scene ("AssetBundle", "VirtualTour"): the cameras, the tour manager with its curtain and the
// help overlays are made here; the loader's objects (TourScene.Loader.cs) and the playset, swatch wheel
// and player (TourScene.Paint.cs) are added by the partial parts.
using UnityEngine;
using static Scenes;

public partial class TourScene
{
	public static TourScene current;

	public GameObject ui, curtain, helpOverlay, swatchHelp;
	public Camera mainCam, uiCam;
	public VirtualTourManager vtMgr;

	public static void Build()
	{
		TourScene s = current = new TourScene();
		s.Core();
		s.Loader();
		s.Paint();
	}

	partial void Loader();
	partial void Paint();

	void Core()
	{
		mainCam = Cam("MainCamera");
		mainCam.gameObject.tag = "MainCamera";
		ui = Obj("TourUI");
		ui.layer = UILayer;
		uiCam = Cam("TourUICamera", ui);
		vtMgr = Obj("VirtualTourManager").AddComponent<VirtualTourManager>();
		curtain = Obj("Curtain", ui);
		curtain.AddComponent<UISprite>();
		vtMgr.panelCurtain = curtain;
		// Parked below the screen until LoadBundle or the help icon moves one to the origin.
		helpOverlay = Obj("NavigationHelp", ui, 0, -3f);
		swatchHelp = Obj("SwatchHelp", ui, 0, -3f);
	}
}
