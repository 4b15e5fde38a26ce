/*
 * Runs the AR scene and keeps most shared app state in static fields, reached by other components
 * through SysMgr.instance, which Awake assigns. TrackingFound and TrackingLost maintain a count of
 * tracked targets that drives the tracking flag, the tap handler and the title. A capture starts
 * in Screenshot, which runs Capturing to hide the GUI and save the image, then CloseCamAndroid to
 * restore the GUI. The save-finished event then leads to ProcessAndroidScreenshot, which opens the
 * email/save step. Folder toggles a scroll panel of saved combos, whose ids are kept in
 * comboString and persisted in PlayerPrefs. Orientation helpers lock screen rotation or release
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Vuforia;

public enum Platform {PC, iOS, Android, WebGL}

public class SysMgr : MonoBehaviour
{
	#region Vars

	/// <summary>
	/// When true, Awake replaces the static domain with debugDomain, which GetDomain then returns.
	/// </summary>
	public bool debugMode = false;

	public string status = "default";
	public string vuforialDevKey = "YOUR_VUFORIA_DEV_LICENSE_KEY";
	public string vuforialOfficialKey = "YOUR_VUFORIA_LICENSE_KEY";

	public static string iosURL = "http://data.example/app/getAssets.php";
	public static string androidURL = "http://data.example/app/getAssetsAndroid.php";
	public static string webURL = "http://data.example/app/getAssetsWeb.php";
	public static string domain = "http://data.example/app/";

	public static string debugDomain = "http://dev.example/adhoc/app/";
	public static string assetBundlePrefix = "2017_";
	public static int bundleCount = 10;
	public static string mainScene = "Main";

	private static string albumName = "Priviria Systems";

	/// <summary>
	/// Read by Reorient: when false, Vuforia is switched on and straight off again before the
	/// delayed re-enable.
	/// </summary>
	public static bool instructionPanel = true;

	public static float delay = 1f;
	
	public static int instructions = 0;
	
	/// <summary>
	/// Number whose decimal text DeleteRebuildScrollView strips from comboString. For example, 3
	/// removes every '3'.
	/// </summary>
	public static int deleteNum;
	
	/// <summary>
	/// Set by WebCall when it opens the web view. While it is true, later WebCall requests open
	/// nothing.
	/// </summary>
	public static bool isWebviewOn;
	public static bool menuOpen;
	/// <summary>
	/// True while trackCount is above zero. ResetTitle shows "SCANNING..." only while it is false.
	/// </summary>
	public static bool tracking;
	public static string os;

	public static bool canInteract;
	public static string device;
	public static float xControlMove;
	public static float yControlMove;
	public static Platform platform;
	public static float moveX;
	public static float moveY;
	public static float xControlRotate;
	public static float yControlRotate;
	public static bool isMoving;
	public static bool isRotating;
	public static int materialType;
	public static string selObjName;
	public static bool downloadDone;
	public static bool canTap;
	public static bool isTap;
	public static bool isDrag;
	public static bool swatchIsActive;
	public static bool isTouchingUI;
	/// <summary>
	/// ApplyCancel_Btn sets this true on each tap and clears it half a second later.
	/// </summary>
	public static bool tappedUI;
	public static bool disableCamRotate;
	public static bool disableMovement;
	public static bool disableGravity;
	public static bool helpIsOn;
	public static GameObject camMainTouchedObj;
	public static GameObject camUITouchedObj;
	public static float topPos;
	public static float bottomPos;
	public static float leftPos;
	public static float rightPos;
	public static float progressAmount;
	public static bool isWalking;
	public static bool isCrouching;
	public static bool isCrawling;
	public static bool isSliding;
	public static bool isClimbing;
	/// <summary>
	/// While this is true, ApplyCancel_Btn ignores apply and reset taps.
	/// </summary>
	public static bool isHighlighting;
	public static Vector3 UImousePosition;
	public static string prefix;
	public static Vector2 finger;
	public static bool isFacing;

    public SoundManager soundMgr;
    public GameObject ARcam;
    public VuforiaBehaviour vuforia;
    public ClickObjMain clickobjmain;
	public GameObject gui;
    public CloudRecoBehaviour scanner;
    public GameObject createSnapshot;
    public GameObject homeButton;

    public UILabel title;
    public GameObject camGroup;
    public GameObject homeGroup;
    public GameObject camExitIcon;
    public GameObject folderExitIcon;
    public MainButtons camIcon;
	public GameObject flash;
    public GameObject scrollPanel;
    public GameObject comboGroup;
	public GameObject comboObj;
	public GameObject comboObjAR;
	public GameObject watermark;
    public GameObject scrollViewBuilder;
    public GameObject paintGroup;
    public GameObject previewButton;
    public GameObject loadingPlayset;
    public GameObject deletePanel;

	public GameObject analyticsTracker;
	public GameObject[] inits; // not used
	public GameObject loadingGroup;

	public GameObject loadingBGicon;

	void Awake ()
	{
		if (debugMode) 
		{
			domain = debugDomain;
		}

		// Other scripts reach this object through instance, which is null until this Awake runs.
		instance = this;
		StartTrackCount ();
		
		ResetTitle ();

		HideCamGroup ();
		
		// A 0.01 s tween snaps scrollPanel to scrollOffset, the same closed y that HideScrollView
		// tweens to.
		LeanTween.moveY (scrollPanel, scrollOffset, 0.01f);

		//load combo string from prefs
		if (PlayerPrefs.HasKey("comboString"))
		{
			// Restores the combo ids last saved by DeleteRebuildScrollView.
			comboString = PlayerPrefs.GetString("comboString");
		}
	}

	IEnumerator Start ()
	{
		analyticsTracker = GameObject.Find ("Analytics");

		yield return null;

		// The clone is renamed from Unity's "(Clone)" suffix so that a later
		// GameObject.Find("Analytics") matches it.
		if (!analyticsTracker) {
			analyticsTracker = Instantiate (Resources.Load ("Analytics", typeof(GameObject))) as GameObject;
			analyticsTracker.name = "Analytics";
		}
	}
	
	/// <summary>
	/// Paired with OnDisable, so FinishedSaving receives save events only while this component is
	/// enabled.
	/// </summary>
	void OnEnable ()
	{
		// listen for the ScreenshotManager.ScreenshotFinishedSaving event
		ScreenshotManager.ScreenshotFinishedSaving += FinishedSaving;
	}
	void OnDisable ()
	{
		// remove the listener. Good housekeeping.
		ScreenshotManager.ScreenshotFinishedSaving -= FinishedSaving;
	}
	
	/// <summary>
	/// The count goes up for every target found; tracking and tapping stay on until the last
	/// tracked target is lost.
	/// </summary>
	public void TrackingFound ()
	{
		trackCount++;
		
		if (clickobjmain) 
		{
			clickobjmain.enabled = true;
		}
				
		tracking = true;
		
		print ("### Total trackables found: " + trackCount);
	}
	
	public void TrackingLost ()
	{
		trackCount--;

		// Clamps at zero. One find followed by two losses leaves 0, not -1, so the next find
		// brings the count back to 1.
		if (trackCount < 0) {
			trackCount = 0;		
		}

		if (clickobjmain && trackCount == 0)
		{
			clickobjmain.enabled = false;
		}
		
		tracking = trackCount > 0;
	}
	
	public void Screenshot ()
	{
		// screenshotCalled blocks repeat captures until ResetCam clears it.
		if (screenshotCalled == false) 
		{
			screenshotCalled = true;
			SetFilename ();
			StartCoroutine (Capturing ());
		}
	}

	public static string trackingName;

	public void TrackingName(string str)
	{
		trackingName = str;
	}

	/// <summary>
	/// Builds the capture name from the current local date-time text and strips '/', ':', '-' and
	/// spaces. The exact digits depend on the culture's date format.
	/// </summary>
	void SetFilename ()
	{
		fileName = "Priviria" + System.DateTime.Now.ToString ();
		fileName = fileName.Replace ("/", string.Empty); 
		fileName = fileName.Replace (":", string.Empty); 
		fileName = fileName.Replace ("-", string.Empty); 
		fileName = fileName.Replace (" ", string.Empty); 
	}
	
	IEnumerator Capturing ()
	{
		Analytics.instance.TookScreenshot ();

		// Hides the title, scanner and GUI and shows the watermark, so the saved image holds only
		// the scene and the watermark.
		ClearTitle ();
		DisableScanner ();
		gui.SetActive (false);
		watermark.SetActive (true);
		
		// Save runs as its own coroutine. After 0.25 s, CloseCamAndroid restores the GUI without
		// waiting for the save, whose end arrives later through FinishedSaving.
		StartCoroutine(ScreenshotManager.Save (fileName, albumName, true));
		
		yield return new WaitForSeconds(0.25f);
		
		CloseCamAndroid ();
	}

	void CloseCamAndroid ()
	{
		SoundShutter ();
		watermark.SetActive (false);
		gui.SetActive (true);
		
		// With NGUI's Begin(object, duration, alpha), the first call sets flash to full alpha at
		// once and the second fades it to zero over one second.
		TweenAlpha.Begin (flash, 0f, 1f);
		TweenAlpha.Begin (flash, 1f, 0f);
		
		ARcam.SendMessage ("Deactivate");
		
		HideHomeGroup ();
		
		// Leaves combo mode if the capture was taken from it.
		if (comboGroup.activeSelf) 
		{
			DeactivateCombo ();
		}
	}

	/// <summary>
	/// Lets only the first save event of each capture start processing. ResetCam clears it for the
	/// next capture.
	/// </summary>
	bool isFinishedCalled = false;

	void FinishedSaving ()
	{
		if (!isFinishedCalled) 
		{
			isFinishedCalled = true;
			StartCoroutine (ProcessAndroidScreenshot ());
		}
	}
	
	IEnumerator ProcessAndroidScreenshot ()
	{
		yield return null;

		// Reads the saved image path from the PlayerPrefs key FilePath, one frame after the save
		// event.
		filePath = PlayerPrefs.GetString ("FilePath");
		
		yield return new WaitForSeconds (0.5f);
		
		// After half a second, sends Click2 to createSnapshot, then switches the title and the
		// camera group to the email/save step.
		doneCapture = false;
		createSnapshot.SendMessage ("Click2");
		SetTitle ("EMAIL / SAVE SCREENSHOT");
		ShowCamGroup ();
	}

	public void EnableScanner ()
	{
		scanner.enabled = true;
	}
	
	public void DisableScanner ()
	{
		scanner.enabled = false;
	}
	
	public void ShowWebview (string URL)
	{
		StartCoroutine (WebCall (URL));
	}
	
	IEnumerator WebCall (string url)
	{
		print ("### Opening WebView: " + url);
		
		// Waits for one frame end before checking isWebviewOn and hiding the GUI and camera, and
		// for another before opening the native web view.
		yield return new WaitForEndOfFrame ();
		
		if (!isWebviewOn) 
		{
			gui.SetActive (false);
			isWebviewOn = true;
			DeactivateARcam ();
			
			yield return new WaitForEndOfFrame ();
			
			Prime31.EtceteraAndroid.showWebView (url);
		}
	}
	
	public void ShowPrompt (string title, string message, string btn)
	{
		Prime31.EtceteraAndroid.showAlert (title, message, btn);
	}
	
	/// <summary>
	/// Only shows a fixed confirmation alert and saves nothing itself.
	/// </summary>
	public void SaveToGallery ()
	{
		Prime31.EtceteraAndroid.showAlert ("Saved Photo", "Screenshot was saved to your photo album.", "OK");
	}
	
	/// <summary>
	/// Returns from the capture flow to live AR. It clears both capture guards and modeCam,
	/// reactivates the AR camera, snapshot and scanner, and restores the title and the home group.
	/// </summary>
	public void ResetCam ()
	{
		CreateMeshCam.instance.Reset ();
		
		screenshotCalled = false;
		isFinishedCalled = false;
		// Cleared before the ResetTitle call below, which returns early while modeCam is true.
		modeCam = false;
		camExitIcon.SetActive (false);
		camIcon.ResetCam ();
		
		ARcam.SendMessage ("Activate");
		createSnapshot.SendMessage ("Reset");
		
		EnableScanner ();
		ResetTitle ();
		ShowHomeGroup ();
	}

	public void HomeOpen ()
	{
		homeButton.SendMessage ("Open");
	}

	public void HomeClose ()
	{
		homeButton.SendMessage ("Close");
	}
    public void SetTitle(string t)
    {
        title.text = t;
    }
    public void ResetTitle()
    {
		// Preview, folder and camera modes keep whatever title they set. For example, while
		// modeFolder is true, "MY SAVED PALETTE" stays. Otherwise the title shows "SCANNING..."
		// until a target is tracked, then goes blank.
		if (modePreview || modeFolder) {
			return;
		}

		if (modeCam) {
			return;
		}

		title.text = tracking ? string.Empty : "SCANNING...";
    }
    public void ClearTitle()
    {
        title.text = string.Empty;
    }
    public void HideCamGroup()
    {
        camGroup.SetActive(false);
    }
    public void ShowCamGroup()
    {
        camGroup.SetActive(true);
    }
    public void ShowHomeGroup()
    {
        homeButton.SendMessage("ShowHome");
	}
	public void HideHomeGroup()
	{
		homeButton.SendMessage("HideHome");
	}
	public static bool scroll;
	public static bool modeFolder;

	public void ShowScrollView()
	{
		if (paintGroup.activeSelf) {
			paintGroup.SetActive(false);
		}

		// Vuforia is switched off 0.5 s later, when the slide-in tween of the same length ends.
		LeanTween.moveY (scrollPanel, 0f, 0.5f).setEase(LeanTweenType.easeOutQuad);
		Invoke("DeactivateARcam", 0.5f);
	}
	public void ActivateARcam()
	{
		vuforia.enabled = true;
	}
	public void DeactivateARcam()
	{
		vuforia.enabled = false;
	}
	/// <summary>
	/// Closed y of scrollPanel, used by Awake and HideScrollView. ShowScrollView opens the panel at
	/// y 0.
	/// </summary>
	float scrollOffset = -2f;

	public void HideScrollView()
	{
		// The AR camera is reactivated at once while the panel slides out.
		ARcam.SendMessage ("Activate");
		LeanTween.moveY (scrollPanel, scrollOffset, 0.5f).setEase(LeanTweenType.easeInQuad);
		ResetTitle ();
	}
	public void RebuildScrollView()
	{
		scrollViewBuilder.SendMessage("Rebuild");
	}
	public void DeleteRebuildScrollView()
	{
		// Removes every occurrence of deleteNum's digits as a substring. With comboString "31213",
		// deleteNum 1 gives "323" and deleteNum 12 gives "313".
		comboString = comboString.Replace(deleteNum.ToString(), string.Empty);
		
		//save to prefs
		PlayerPrefs.SetString ("comboString", comboString);
		
		
		print ("Combo: " + comboString);


		scrollViewBuilder.SendMessage("DeleteRebuild");
	}

	public void ShowDeletePanel ()
	{
		if (!deletePanel.activeSelf) 
		{
			deletePanel.SetActive (true);
		}
	}

	/// <summary>
	/// Closes the folder as if its exit icon were clicked, by sending the icon OnClick.
	/// </summary>
	public void ExitFolderIcon ()
	{
		folderExitIcon.SendMessage ("OnClick");
	}

	public static int camCount;
	#region cam vars
	public static bool frontCam;
	public static string fileName;
	public static string filePath;
	#endregion Cam
	public static bool portraitMode;                // true = portrait; false = landscape
	public static bool modeCam;
    public static string comboString;                       // capture combo
    public static int comboNum;
    public static bool lastPageAR;
    public static bool paintOpen;
	public static bool modePreview;
	public static bool modeVirtual;
	/// <summary>
	/// Number of targets currently tracked, zeroed in Awake and never left below zero by
	/// TrackingLost.
	/// </summary>
	public static int trackCount = 0;

	public static SysMgr instance;

	public static float Yvalue;
	bool screenshotCalled = false;
	bool doneCapture = false;

    /// <summary>
    /// Enters combo mode for combo i. It closes the folder through its exit icon, turns on the AR
    /// camera and the combo group, and tells comboObj to Change only if it is active at that
    /// moment.
    /// </summary>
    public void ActivateCombo(int i)
    {
		Analytics.instance.CameraOn ();

        comboNum = i;

		ExitFolderIcon ();
		ARcam.SendMessage("Activate");
        comboGroup.SetActive(true);

		// camIcon.Cam runs half a second after the folder closes and the AR camera activates.
		Invoke ("ActivateCam", 0.5f);

        if (comboObj.activeSelf)
        {
            comboObj.BroadcastMessage("Change", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            print("comboObj is NOT active");
        }
    }

	public void ActivateCam ()
	{
		camIcon.Cam ();
	}

    public void DeactivateCombo()
    {
        comboGroup.SetActive(false);
    }

    public void ResetCombo()
    {
		soundMgr.PlayApply();

        comboString = string.Empty;

		// Clears both the in-memory ids and their saved copy before the scroll view is rebuilt
		// from them.
		PlayerPrefs.DeleteKey ("comboString");

        RebuildScrollView();
    }
    /// <summary>
    /// Restores the title unless a mode holds it, closes combo mode, then forces a garbage
    /// collection.
    /// </summary>
    public void ResetAll()
    {
        ResetTitle();
        if (comboGroup.activeSelf)
        {
            comboGroup.SetActive(false);
        }
        System.GC.Collect();
    }

	

public void HidePreview ()
{
	previewButton.SendMessage ("HideTour");
}

#region 	11 19 16
	public static bool levelLoaded;

	public void ShowLoadingPlayset ()
	{
		loadingPlayset.SetActive (true);
	}

	#endregion 	11 19 16

	#region Sound effects

	public void SoundShutter ()
	{
		soundMgr.PlayShutter();
	}

	public void SoundApply ()
	{
		soundMgr.PlayApply();
	}

	public void ButtonSound ()
	{
		soundMgr.PlayClick();
	}

	#endregion Sound Effects

	#region Orientation

	/// <summary>
	/// Locks the screen to the device's posture, using LandscapeLeft for either landscape reading
	/// and Portrait for either portrait reading. A face-up or face-down reading keeps the current
	/// landscape or portrait family. Unknown changes nothing, and neither does a flat device under
	/// AutoRotation.
	/// </summary>
	public void ManualOrient ()
	{
		DeviceOrientation currentOrientation = Input.deviceOrientation;

		switch (currentOrientation) 
		{
			case DeviceOrientation.LandscapeLeft:
				Screen.orientation = ScreenOrientation.LandscapeLeft;
				break;
			case DeviceOrientation.LandscapeRight:
				Screen.orientation = ScreenOrientation.LandscapeLeft;
				break;
			case DeviceOrientation.Portrait:
				Screen.orientation = ScreenOrientation.Portrait;
				break;
			case DeviceOrientation.PortraitUpsideDown:
				Screen.orientation = ScreenOrientation.Portrait;
				break;
			case DeviceOrientation.FaceUp:
			case DeviceOrientation.FaceDown:
				if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight) {
					Screen.orientation = ScreenOrientation.LandscapeLeft;
				} 
				else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown) {
					Screen.orientation = ScreenOrientation.Portrait;
				}
				break;
		}
	}

	/// <summary>
	/// Clears the title, re-enables Vuforia after 0.5 s, and two frame ends later hands rotation
	/// back through AllowAutoOrient. When instructionPanel is false, Vuforia is switched on and
	/// straight off first, so it stays off until the delayed enable.
	/// </summary>
	public void Reorient ()
	{
		if (!instructionPanel) {
			ActivateARcam();
			DeactivateARcam();
		}

		this.ClearTitle ();
		Invoke ("ActivateARcam", 0.5f);
		StartCoroutine (NewOrient ());
	}

	IEnumerator NewOrient ()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		AllowAutoOrient ();
	}
	
	public void AllowAutoOrient ()
	{
		// Upside-down portrait is locked to Portrait. Any other posture restores automatic
		// rotation.
		if (Input.deviceOrientation == DeviceOrientation.PortraitUpsideDown) 
		{
			Screen.orientation = ScreenOrientation.Portrait;
		}
		else 
		{	
			Screen.orientation = ScreenOrientation.AutoRotation;
		}

		ResetTitle();
	
		// Shows the GUI again if something, such as WebCall, hid it.
		if (!gui.activeSelf) 
		{
			gui.SetActive(true);
		}
	}
	#endregion Orientation

	#region buttons

	/// <summary>
	/// Each call flips scroll. The first call opens the saved-palette panel and hides the home
	/// group, and the next closes the panel and shows the home group again. The title is set before
	/// the flip. On close, HideScrollView's ResetTitle replaces the title unless preview or camera
	/// mode is set, because modeFolder is already false.
	/// </summary>
	public void Folder ()
	{
		if (modePreview) {
			HidePreview();
		}

		SetTitle ("MY SAVED PALETTE");
		scroll = !scroll;

		if (scroll) {
			modeFolder = true;
			folderExitIcon.SetActive(true);
			HideHomeGroup();
			ShowScrollView();
			Analytics.instance.Folder ();
		} else {
			modeFolder = false;
			folderExitIcon.SetActive(false);
			ShowHomeGroup();
			HideScrollView();
		}
	}

	#endregion 	buttons

	#region inits

	/// <summary>
	/// Removes the loading group object by destroying it.
	/// </summary>
	public void ActivateInits ()
	{
		Destroy (loadingGroup);
	}

	public void ActivateTargets ()
	{
	}

	void StartTrackCount ()
	{
		trackCount = 0;
	}

	#endregion  inits
	#region Loading backgrounds
	
	public void ActivateLoadingBG ()
	{
		loadingBGicon.SetActive (true);
	}
	
	public void DeactivateLoadingBG ()
	{
		loadingBGicon.SetActive (false);
	}

	#endregion Loading backgrounds

	public static int colorNumber;

	public static string materialName;

	public static string colorName;

	#endregion

	#region Debug Mode

	/// <summary>
	/// Returns domain, which becomes debugDomain once Awake has run with debugMode on.
	/// </summary>
	public static string GetDomain ()
	{
		return domain;
	}




	#endregion Debug Mode
}
