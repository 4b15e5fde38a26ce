// Scene 1 "Main": the AR scanner screen. The core objects SysMgr reaches through its fields are made
// here; the objects of each job's scripts are added by the partial parts in MainScene.*.cs.
using UnityEngine;
using Vuforia;
using static Scenes;

public partial class MainScene
{
	public static MainScene current;

	public GameObject gui, uiRoot, homeGroup, homeAnchor, camGroup, scrollPanel, comboGroup, comboObj, comboObjAR;
	public GameObject paintGroup, displayGroup, deletePanel, snapshot, loadingPlayset, loadingBG, flash, watermark;
	public GameObject arCamera, scanner, camExitIcon, folderExitIcon, tourExitIcon, shutter, previewPanel, combinationSaved;
	public SysMgr sys;
	public SoundManager sound;
	public UILabel title;
	public Camera uiCam, arCam;
	public MainButtons camButton, folderButton, contactButton, tourButton, saveComboButton, targetButton;
	public HomeButton homeButton;

	public static void Build()
	{
		MainScene s = current = new MainScene();
		s.Core();
		s.Targets();
		s.Palette();
		s.Screenshots();
		s.More();
	}

	partial void Targets();
	partial void Palette();
	partial void Screenshots();
	partial void More();

	MainButtons Bar(string name, MainButtons.Buttons kind, float x, float y)
	{
		GameObject go = Tappable(name, homeGroup, x, y);
		go.AddComponent<UIButton>();
		MainButtons b = go.AddComponent<MainButtons>();
		b.buttons = kind;
		return b;
	}

	void Core()
	{
		// The AR camera: Vuforia's camera behaviours, the orientation script and the tap router for
		// objects on tracked targets (switched on while a target is tracked).
		arCamera = Obj("ARCamera", null, 0, 0, -10);
		arCamera.tag = "MainCamera";
		arCam = arCamera.AddComponent<Camera>();
		VuforiaBehaviour vuforia = arCamera.AddComponent<VuforiaBehaviour>();
		arCamera.AddComponent<ComponentFactoryStarterBehaviour>();
		arCamera.AddComponent<HideExcessAreaBehaviour>();
		arCamera.AddComponent<DigitalEyewearBehaviour>();
		arCamera.AddComponent<DeviceTrackerBehaviour>();
		Obj("BackgroundPlane", arCamera).AddComponent<BackgroundPlaneBehaviour>();
		arCamera.AddComponent<ReOrient>();
		// "Activate" sent to the AR camera turns it back on through this receiver.
		arCamera.AddComponent<ButtonResetOrientation>();
		ClickObjMain arClick = arCamera.AddComponent<ClickObjMain>();
		arClick.cam = arCam;
		arClick.mask = 1 << ARLayer;
		arClick.enabled = false;
		scanner = Inactive(Obj("Scanner"));
		CloudRecoBehaviour reco = scanner.AddComponent<CloudRecoBehaviour>();

		// The user interface, seen by its own camera whose tap router is always on.
		gui = Obj("GUI");
		gui.layer = UILayer;
		uiCam = Cam("UICamera", gui);
		ClickObjMain uiClick = uiCam.gameObject.AddComponent<ClickObjMain>();
		uiClick.cam = uiCam;
		uiClick.mask = 1 << UILayer;
		uiClick.adjustSize = true;
		title = Label("Title", gui);
		title.transform.localPosition = new Vector3(0, 0.9f, 0);
		flash = Obj("Flash", gui);
		flash.AddComponent<UISprite>().alpha = 0f;
		// The watermark sits outside the GUI, which SysMgr hides while it captures.
		watermark = Inactive(Obj("Watermark"));
		loadingBG = Inactive(Obj("LoadingBG", gui));
		loadingPlayset = Inactive(Obj("LoadingPlayset", gui));
		GameObject loadingGroup = Obj("LoadingGroup", gui);

		// The bottom bar: the home button collapses the bar's buttons onto itself.
		homeAnchor = Obj("HomeAnchor", gui);
		homeGroup = Obj("HomeGroup", homeAnchor, 0, -0.8f);
		folderButton = Bar("FolderButton", MainButtons.Buttons.Folder, -0.6f, 0.25f);
		saveComboButton = Bar("SaveComboButton", MainButtons.Buttons.SaveCombo, -0.3f, 0.25f);
		camButton = Bar("CamButton", MainButtons.Buttons.Cam, 0f, 0.25f);
		contactButton = Bar("ContactButton", MainButtons.Buttons.Contact, 0.3f, 0.25f);
		targetButton = Bar("TargetButton", MainButtons.Buttons.Target, 0.6f, 0.25f);
		saveComboButton.gameObject.SetActive(false);
		targetButton.gameObject.SetActive(false);
		GameObject home = Tappable("HomeButton", homeGroup, 0.8f, 0f);
		homeButton = home.AddComponent<HomeButton>();
		homeButton.homeParent = gui;
		homeButton.anchor = homeAnchor;
		homeButton.btn = new[] { folderButton.gameObject, saveComboButton.gameObject, camButton.gameObject, contactButton.gameObject, targetButton.gameObject };
		homeButton.btnIcons = System.Array.ConvertAll(homeButton.btn, b => b.transform);
		tourButton = Bar("TourButton", MainButtons.Buttons.Tour, -0.8f, 0f);

		// Camera mode: the shutter and exit icons, the e-mail/save group.
		shutter = Inactive(Tappable("Shutter", gui, 0, -0.5f));
		camExitIcon = Inactive(Tappable("CamExitIcon", gui, 0.6f, 0.8f));
		camGroup = Obj("CamGroup", gui, 0, -0.5f);
		camButton.camIcon = shutter;
		camButton.exitIcon = camExitIcon;

		// Folder of saved palettes and the panels that slide in.
		folderExitIcon = Inactive(Tappable("FolderExitIcon", gui, 0.6f, 0.8f));
		folderExitIcon.AddComponent<FolderExitButton>().folderIcon = folderButton.gameObject;
		scrollPanel = Obj("ScrollPanel", gui);
		deletePanel = Inactive(Obj("DeletePanel", gui));
		previewPanel = Obj("PreviewPanel", gui);
		tourButton.panel = previewPanel;
		tourButton.offset = -2f;
		tourExitIcon = Inactive(Tappable("TourExitIcon", gui, 0.6f, 0.8f));
		tourExitIcon.AddComponent<TourExitButton>();
		combinationSaved = Obj("CombinationSaved", gui);
		combinationSaved.AddComponent<CombinationSaved>().msg = Label("CombinationSavedText", combinationSaved);
		saveComboButton.saveNotifier = combinationSaved;

		// The paint UI of the palette target and the combo previews.
		paintGroup = Obj("PaintGroup", gui);
		displayGroup = Obj("DisplayGroup", gui);
		comboGroup = Inactive(Obj("ComboGroup", gui));
		comboObj = Obj("ComboObj", comboGroup);
		comboObjAR = Obj("ComboObjAR");
		foreach (MainButtons b in new[] { camButton, folderButton, contactButton, tourButton, saveComboButton, targetButton })
		{
			b.paint = paintGroup;
			b.comboDisplay = displayGroup;
			b.camIcon = b.camIcon ?? shutter;
			b.exitIcon = b.exitIcon ?? camExitIcon;
			b.tourExitIcon = tourExitIcon;
			b.folderExitIcon = folderExitIcon;
		}

		// The screenshot preview.
		snapshot = Obj("Snapshot", gui);
		CreateMeshCam meshCam = snapshot.AddComponent<CreateMeshCam>();
		meshCam.status = Label("SnapshotStatus", snapshot);
		meshCam.preview = Inactive(Obj("SnapshotPreview", snapshot)).AddComponent<UITexture>();

		GameObject soundObj = Obj("SoundManager");
		soundObj.AddComponent<AudioSource>();
		sound = soundObj.AddComponent<SoundManager>();
		sound.shutter = new AudioClip("shutter");
		sound.click = new AudioClip("click");
		sound.apply = new AudioClip("apply");

		GameObject sysObj = Obj("SysMgr");
		sys = sysObj.AddComponent<SysMgr>();
		sys.soundMgr = sound;
		sys.ARcam = arCamera;
		sys.vuforia = vuforia;
		sys.clickobjmain = arClick;
		sys.gui = gui;
		sys.scanner = reco;
		sys.createSnapshot = snapshot;
		sys.homeButton = home;
		sys.title = title;
		sys.camGroup = camGroup;
		sys.homeGroup = homeGroup;
		sys.camExitIcon = camExitIcon;
		sys.folderExitIcon = folderExitIcon;
		sys.camIcon = camButton;
		sys.flash = flash;
		sys.scrollPanel = scrollPanel;
		sys.comboGroup = comboGroup;
		sys.comboObj = comboObj;
		sys.comboObjAR = comboObjAR;
		sys.watermark = watermark;
		sys.paintGroup = paintGroup;
		sys.previewButton = tourButton.gameObject;
		sys.loadingPlayset = loadingPlayset;
		sys.deletePanel = deletePanel;
		sys.loadingGroup = loadingGroup;
		sys.loadingBGicon = loadingBG;
		Obj("EtcListener").AddComponent<EtcListener>();

		// The instruction panel of the first start; a tap on it turns the scanner on.
		GameObject splash = Tappable("Splash", gui, 0, 0, 2f);
		SplashButton splashButton = splash.AddComponent<SplashButton>();
		splashButton.obj = splash;
		splashButton.scanner = scanner;
		splashButton.ARcam = arCamera;
		SplashAnimation intro = splash.AddComponent<SplashAnimation>();
		intro.logo = Obj("SplashLogo", splash, 0, 0.5f);
		intro.iphone = Obj("SplashPhone", splash, 0, 0);
		intro.instructions = Obj("SplashInstructions", splash, 0, -0.3f);
		intro.tap = Obj("SplashTap", splash, 0, -0.6f);
		Obj("MainInitialize").AddComponent<MainInitialize>();

		// The Analytics prefab SysMgr loads from Resources when none was carried over.
		GameObject analytics = new GameObject("Analytics");
		analytics.AddComponent<Analytics>();
		Resources.Add("Analytics", analytics);
	}
}
