/*
 * Runs one bottom-bar action chosen by the buttons field, mostly by driving shared state and views
 * through SysMgr and the Analytics singleton. Up is the entry point and blocks further presses for
 * half a second through canClick and ResetClick. Camera and tour modes each flip a local flag and,
 * when the last page was AR, hide the paint and combo displays on entry and restore them on exit.
 * The optional panel starts at the offset height and slides between that height and zero.
 */
using UnityEngine;

/* =====================================
 * Script: MainButtons.cs
 * 
 * Handles all the action from the
 * bottom bar buttons.
 *
 * ===================================*/

public class MainButtons : MonoBehaviour {
	public Buttons				buttons;
	public GameObject			camIcon;
	public GameObject			exitIcon;
	public GameObject			folderExitIcon;
	public GameObject			tourExitIcon;
	public GameObject			saveNotifier;
	public GameObject[]			combo;
	public GameObject			paint;
	public GameObject			comboDisplay;
	
	private UIButton			uiButton;
	
	private bool camOn;
	private bool scroll;
	
	private bool canClick = true;
	
	public GameObject			panel;
	public float				offset;
	private bool 				tourOn;
	
	private string				message = "A screenshot from Priviria Systems app.";
	
	/// <summary>
	/// Places the panel at the offset height before any tour is shown, so ShowTour and HideTour
	/// tween between zero and this value.
	/// </summary>
	void Awake() {
		if(panel) {
			panel.transform.position = new Vector3(0, offset, 0);
		}
	}
	
	void Start() {
		uiButton = GetComponent<UIButton>();
	}
	
	void Up() {
		// A press during the half-second lock is dropped entirely, including its button sound.
		if(canClick == true) {
			canClick = false;
			SysMgr.instance.ButtonSound();
			
			switch(buttons) {
				case(Buttons.Contact):
					Contact();
					break;
				case(Buttons.Folder):
					Folder();
					break;
				case(Buttons.Target):
					Target();
					break;
				case(Buttons.Cam):
					Cam();
					break;
				case(Buttons.SaveCombo):
					SaveCombo();
					break;
				case(Buttons.Email):
					Email();
					break;
				case(Buttons.SaveImage):
					SaveImage();
					break;
				case(Buttons.ExitCam):
					ExitCam();
					break;
				case(Buttons.Tour):
					Tour();
					break;
			}
			// The lock is released 0.5 seconds later whichever action ran.
			Invoke("ResetClick", 0.5f);
		}

	}
	
	private void Contact() {
		Analytics.instance.ContactPage();
		SysMgr.instance.ResetTitle();
		SysMgr.instance.ShowWebview(SysMgr.GetDomain() + "query.php?id=pridetia.com/ownership/customer_service&type=page");
	}
	
	private void Folder() {
		SysMgr.instance.Folder();
	}
	
	private void Target() {
		SysMgr.instance.ResetAll();
	}
	
	public void Cam() {
		// If SysMgr already reports camera mode, SysMgr handles the reset and the method returns
		// before camOn is flipped.
		if(SysMgr.modeCam) {
			SysMgr.instance.ResetCam();
			return;
		}
		camOn = !camOn;
		// Entering needs the flipped flag and a hidden camIcon together; if they disagree, for
		// example camOn becomes true while camIcon is already active, neither branch runs and only
		// the flag changes.
		if(camOn && !camIcon.activeSelf) {
			if(SysMgr.lastPageAR) {
				if(paint.activeSelf) {
					paint.SetActive(false);
				}
				if(comboDisplay.activeSelf) {
					comboDisplay.SetActive(false);
				}
			}
			// modePreview is set by ShowTour, so pressing the camera during a tour hides the
			// preview first.
			if(SysMgr.modePreview) {
				SysMgr.instance.HidePreview();
			}
			SysMgr.modeCam = true;
			SysMgr.instance.SetTitle("TAKE A SCREENSHOT");
			SysMgr.instance.DisableScanner();
			camIcon.SetActive(true);
			exitIcon.SetActive(true);
			SysMgr.instance.HideHomeGroup();
		}
		else if(!camOn && camIcon.activeSelf) {
			// Leaving camera mode happens only when the flag is now false and the icon is still
			// shown.
			ResetCam();
		}
	}
	
	/// <summary>
	/// Restores the title, scanner, icons and the AR paint and combo displays; SysMgr.modeCam is
	/// left as it is.
	/// </summary>
	public void ResetCam() {
		camOn = false;
		SysMgr.instance.ResetTitle();
		SysMgr.instance.EnableScanner();
		camIcon.SetActive(false);
		exitIcon.SetActive(false);
		if(SysMgr.lastPageAR) {
			if(!paint.activeSelf) {
				paint.SetActive(true);
			}
			if(!comboDisplay.activeSelf) {
				comboDisplay.SetActive(true);
			}
		}
	}
	
	private void SaveCombo() {
		SysMgr.instance.SoundApply();
		
		// A combo number of 0 is written back as 1, and the number indexes combo one-based:
		// comboNum 3 sends SaveCombo to combo[2].
		if(SysMgr.comboNum == 0) {
			SysMgr.comboNum = 1;
		}
		
		saveNotifier.SendMessage("Show");
		combo[SysMgr.comboNum-1].SendMessage("SaveCombo");
	}
	
	private void Email () {
		// The button is disabled only while the composer call runs and is enabled again as soon as
		// it returns, before the analytics event.
		DisableButton();

		// SysMgr.filePath, the last screenshot path, is passed along with the message.
		Prime31.EtceteraAndroid.showEmailComposer( null, "Priviria Systems", message, false, SysMgr.filePath );
		EnableButton();
		Analytics.instance.EmailedScreenshot();
	}
	
	private void SaveImage() {
		DisableButton();
		SysMgr.instance.SaveToGallery();
		EnableButton();
		Analytics.instance.SavedScreenshot();
	}
	
	private void ExitCam () {
		SysMgr.instance.ResetCam();
		
		SysMgr.instance.HideCamGroup();
		SysMgr.instance.ShowHomeGroup();
	}
	
	private void Tour() {
		// tourOn is flipped here and then set again by ShowTour or HideTour, whose chained
		// assignment also copies it into SysMgr.modeVirtual.
		tourOn = !tourOn;
		if(tourOn) {
			
			ShowTour();
		}
		else {
			HideTour();
		}
	}
	
	private void ShowTour() {
		tourOn = SysMgr.modeVirtual = true;
		SysMgr.instance.SetTitle("VIRTUAL TOUR");
		SysMgr.instance.DisableScanner();
		SysMgr.instance.HideHomeGroup();
		tourExitIcon.SetActive(true);
		SysMgr.modePreview = true;
		
		// Slides the panel from its offset height down to zero over half a second; HideTour slides
		// it back.
		LeanTween.moveY(panel, 0.0f, 0.5f).setEase(LeanTweenType.easeOutQuad);
		if(SysMgr.lastPageAR) {
			if(paint.activeSelf) {
				paint.SetActive(false);
			}
			if(comboDisplay.activeSelf) {
				comboDisplay.SetActive(false);
			}
		}
	}
	
	private void HideTour() {
		tourOn = SysMgr.modeVirtual = false;
		SysMgr.instance.ResetTitle();
		SysMgr.instance.EnableScanner();
		SysMgr.instance.ShowHomeGroup();
		tourExitIcon.SetActive(false);
		SysMgr.modePreview = false;
		
		LeanTween.moveY(panel, offset, 0.5f).setEase(LeanTweenType.easeInOutQuad);
		if(SysMgr.lastPageAR) {
			if(!paint.activeSelf) {
				paint.SetActive(true);
			}
			if(!comboDisplay.activeSelf) {
				comboDisplay.SetActive(true);
			}
		}
	}
	
	private void DisableButton() {
		// uiButton comes from GetComponent in Start and may be missing, in which case both helpers
		// do nothing.
		if(uiButton) {
			uiButton.isEnabled = false;
		}
	}
	
	private void EnableButton() {
		if(uiButton) {
			uiButton.isEnabled = true;
		}
	}
	
	private void ResetClick() {
		canClick = true;
	}
	
	/// <summary>
	/// Each value selects one action in the switch inside Up.
	/// </summary>
	public enum Buttons {
		Contact,
		Folder,
		Target,
		Cam,
		SaveCombo,
		Email,
		SaveImage,
		ExitCam,
		Tour
	}
}
