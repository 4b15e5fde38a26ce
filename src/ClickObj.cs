/*
 * Turns mouse or touch presses into taps on scene objects and shares the result through static
 * SysMgr flags. Update watches the left button: while the button is held on a UI camera it marks
 * UI-tagged hits, on press Run records the start position and starts the hold timer, and on
 * release the Up coroutine decides whether the press was a tap. A tap must be short enough and
 * move little vertically. A tap on the main camera selects the hit object's parent renderer, hands
 * its material and object to matMgr, and shows the option group named by the material-name prefix.
 * A tap on empty space hides the colour wheel instead.
 */
using UnityEngine;
using System.Collections;

public class ClickObj : MonoBehaviour {
	public GameObject matMgr;
	public Camera cam;
	public LayerMask mask;
public GameObject wheel;
public bool UICam;
// Vechile
public GameObject metals;
public GameObject plastics;
public GameObject twoColors;
public GameObject ecoArmors;
// Groomer
public GameObject ropes;
public GameObject boulders;
// Tent
public GameObject canopy;

public GameObject plasticSwatches;
public GameObject metalSwatches;
public GameObject canopySwatches;
	public float tapTime = 0.15f;
	public float tapDist = 15f;
	private float tempTime;
	private GameObject tempObj;
	float rayDist = 1500f;
	private bool startTime;
	private float touchTimer;
	/// <summary>
	/// Longest hold, in seconds, that Up still treats as a tap; it is compared with touchTimer,
	/// which Update grows while startTime is set.
	/// </summary>
	float pressTime = 0.5f;
    private Vector3 tapStartPos, tapEndPos;
	
	void Start () {
		// Replaces the inspector value with a sixteenth of the screen height, so on a
		// 1080-pixel-high screen a release counts as a tap only if it moved less than 67.5 pixels
		// vertically.
		tapDist = Screen.height / 16f;
	}
	
	void Update () {
	
		// Handle UI click
		if (UICam) {
			// Runs on every frame the button is held, not only on press, so the UI flags follow
			// the pointer while dragging.
			if (Input.GetMouseButton(0)) {
				// Mouse button down
				Ray ray = cam.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(ray, out hit, rayDist, mask)) {
					if (hit.collider.gameObject.tag == "UI") {
						SysMgr.isTouchingUI = true;
						SysMgr.disableCamRotate = true;						
						// Kept in this camera's world space; SpinWheel compares its y with the
						// wheel's position to choose the spin direction.
						SysMgr.UImousePosition = cam.ScreenToWorldPoint(Input.mousePosition);
					} else {
						// A hit on an object not tagged UI lets the camera rotate again, while a
						// miss leaves both flags as they were.
						SysMgr.disableCamRotate = false;
					}
				}
			}
		}
		
		if (Input.GetMouseButtonDown(0)) {
			Run();
		}
		
		if (Input.GetMouseButtonUp(0)) {
			// Release handling is a coroutine because the main-camera path waits frames before
			// reading SysMgr.tappedUI.
			StartCoroutine(Up());
		}
		
		// touchTimer grows only between a press and the release that clears startTime; ResetTimer
		// sets it back to zero.
		if (startTime) {
			touchTimer += Time.deltaTime;
		}
		
	}
	
	void Run() {
		// Records where the press began, for the drag-distance test in Up.
		tapStartPos = Input.mousePosition;
		
		if (!startTime) {
			startTime = true;
		}
        // Click/tap object
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(ray, out hit, rayDist, mask)) {
		    if (UICam && hit.collider.gameObject.tag == "UI") {
					SysMgr.isTouchingUI = true;
	                SysMgr.UImousePosition = cam.ScreenToWorldPoint(Input.mousePosition);
            }

		} else {
			// A miss on the UI camera clears a UI-touch flag left by an earlier press.
			if (UICam && SysMgr.isTouchingUI) {
				SysMgr.isTouchingUI = false;
			}
		}
	}
	
	IEnumerator Up() {
		// Touch release
		tapEndPos = Input.mousePosition;
		// Only vertical movement counts: a press at y 100 released at y 160 gives dist 60, a tap
		// under a 67.5 threshold however far it moved sideways.
		float dist = tapStartPos.y > tapEndPos.y ? tapStartPos.y - tapEndPos.y : tapEndPos.y - tapStartPos.y;
		
		if (startTime) {
			startTime = false;
		}
		
		// A 0.3 s press with pressTime 0.5 is a tap; a 0.6 s press is not and skips all hit
		// handling below.
		SysMgr.isTap = touchTimer <= pressTime;
		
		if(SysMgr.isTap) {
			// Click/tap object
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// A hit that moved tapDist or more goes to the nothing-hit branch, like a miss.
			if (Physics.Raycast(ray, out hit, rayDist, mask) && dist < tapDist) {
				if (UICam) {
					SysMgr.camUITouchedObj = hit.collider.gameObject;
									
				} else {
										
					// Waiting two frames gives a swatch's Up handler, which sets SysMgr.tappedUI,
					// the chance to run first, so a tap taken by the UI does not also select a
					// scene object.
					yield return null;
					yield return null;
					if (!SysMgr.tappedUI && SysMgr.canTap) {					
						SysMgr.camMainTouchedObj = hit.collider.gameObject;
					}
				}
				
				// Update material info for highlight update
				if (!UICam && !SysMgr.tappedUI && SysMgr.canTap && !SysMgr.isHighlighting) {
					string tempName = hit.collider.gameObject.transform.parent.GetComponent<Renderer>().material.name;
					SysMgr.selObjName = hit.collider.gameObject.transform.parent.gameObject.name;
					matMgr.SendMessage("SetMat", hit.collider.gameObject.transform.parent.GetComponent<Renderer>().material);
					matMgr.SendMessage("SetObj", hit.collider.gameObject.transform.parent.gameObject);
					matMgr.SendMessage("SetSwatch", tempName);
					
					// The name is split on underscores: for 'm_Red' the prefix 'm' picks the
					// option group and 'Red' is kept in tempName.
					string[] tArr = tempName.Split("_"[0]);
					tempName = tArr.Length > 1 ? tArr[1] : tempName;
					SysMgr.prefix = tArr[0];
					
					if (tArr.Length < 2) {
						// A name with no underscore loses its last 11 characters, the length of
						// the ' (Instance)' suffix Unity adds to copied material names.
						tempName = tempName.Substring(0, tempName.Length - 11);
					}
					
					// Each prefix first hides every group through ResetAllChildren, then shows one
					// group and all its children; 'ps' and 'pr' share plastics, only metals,
					// plastics and canopy also send CheckSwatch, and an unknown prefix changes no
					// group.
					if (tArr[0] == "m") {
						ResetAllChildren();
						metals.SetActive(true);
						foreach (Transform child in metals.transform) {
							child.gameObject.SetActive(true);
						}
						
						metalSwatches.SendMessage("CheckSwatch");
					} else if (tArr[0] == "ps" || tArr[0] == "pr") {
						ResetAllChildren();
						plastics.SetActive(true);
						foreach (Transform child in plastics.transform) {
							child.gameObject.SetActive(true);
						}
						plasticSwatches.SendMessage("CheckSwatch");
					} else if (tArr[0] == "2") {
						ResetAllChildren();
						twoColors.SetActive(true);
						foreach (Transform child in twoColors.transform) 
							child.gameObject.SetActive(true);
						
					} else if (tArr[0] == "e") {
						ResetAllChildren();
						ecoArmors.SetActive(true);
						foreach (Transform child in ecoArmors.transform) 
							child.gameObject.SetActive(true);
						
					} else if (tArr[0] == "r") {
						ResetAllChildren();
						ropes.SetActive(true);
						foreach (Transform child in ropes.transform) 
							child.gameObject.SetActive(true);
						
					} else if (tArr[0] == "b") {
						ResetAllChildren();
						boulders.SetActive(true);
						foreach (Transform child in boulders.transform) 
							child.gameObject.SetActive(true);
						
					} else if (tArr[0] == "c") {
						ResetAllChildren();
						canopy.SetActive(true);
						foreach (Transform child in canopy.transform) 
							child.gameObject.SetActive(true);
						canopySwatches.SendMessage("CheckSwatch");
					}

				}
				// Sent to the hit object on every tap that hit, on either camera; objects without
				// an Up method ignore it.
				hit.collider.gameObject.SendMessage("Up", SendMessageOptions.DontRequireReceiver);
				
				// If wheel is hidden, bring it back
				if (wheel && !SysMgr.swatchIsActive && SysMgr.canTap && !SysMgr.isTouchingUI) {
					wheel.SendMessage("Show");
					SysMgr.swatchIsActive = true;
				}
				
			} else { // Nothing hit
				if (UICam) {
					SysMgr.camUITouchedObj = null;
				} else {
					SysMgr.camMainTouchedObj = null;
				}
				
				// Hide color wheel
				yield return null;
				// Hiding needs a miss on both cameras and a move under tapDist, so a drag across
				// empty space keeps the wheel open; matMgr then reverts the material and removes
				// the highlight.
				if (wheel && SysMgr.swatchIsActive && SysMgr.camUITouchedObj == null && SysMgr.camMainTouchedObj == null && dist < tapDist) {
					wheel.SendMessage("Hide");
					SysMgr.swatchIsActive = false;
					matMgr.SendMessage("RevertMaterial");
					matMgr.SendMessage("HideHighlight");				
					if (SysMgr.isTouchingUI) {
						SysMgr.isTouchingUI = false;
					}
				}
			}
			
		}
		
		// Reached on every release, tap or not, so camera rotation blocked by a UI press is
		// re-enabled.
		SysMgr.disableCamRotate = false;
		
		ResetTimer();
		yield return null;		
	}
	
	void ResetTimer () {
		touchTimer = 0f;
		SysMgr.isTap = false;
	}
	
	/// <summary>
	/// Deactivates each group's children and then the group itself; all seven group fields must be
	/// assigned.
	/// </summary>
	void ResetAllChildren() {
		// Vechile
		foreach (Transform child in metals.transform) 		
			child.gameObject.SetActive(false);
		metals.SetActive(false);
		foreach (Transform child in plastics.transform) 	
			child.gameObject.SetActive(false);
		plastics.SetActive(false);
		foreach (Transform child in twoColors.transform) 	
			child.gameObject.SetActive(false);
		twoColors.SetActive(false);
		foreach (Transform child in ecoArmors.transform) 	
			child.gameObject.SetActive(false);
		ecoArmors.SetActive(false);
			
		// Groomer
		foreach (Transform child in ropes.transform) 	
			child.gameObject.SetActive(false);
		ropes.SetActive(false);
		foreach (Transform child in boulders.transform) 	
			child.gameObject.SetActive(false);
		boulders.SetActive(false);
			
		// Tent
		foreach (Transform child in canopy.transform) 	
			child.gameObject.SetActive(false);
		canopy.SetActive(false);
	}
}
