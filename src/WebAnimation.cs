/*
 * Plays an intro: Start saves where the header, logo, help and each button sit, moves them to
 * off-screen start positions, then tweens them back one after another. From Start the header
 * begins after 0.1 s, the logo after 0.6 s, the first button after 1.1 s, and each later button
 * 0.1 s after the previous one.
 */
using UnityEngine;
using System.Collections;

public class WebAnimation : MonoBehaviour {

	public GameObject			logo;
	public GameObject			help;
	public GameObject			header;
	public GameObject			offsetLeft;
	public GameObject			offsetRight;
	
	public GameObject[]			btn;
	public float[]				btnPos;
	
	private float				logoPos;
	private float				helpPos;
	private float				headerPos;
	
	// Use this for initialization
	IEnumerator Start () {
		logoPos = logo.transform.position.y;
		Vector3 tempLogo = logo.transform.position;
		// The original y is saved before the move so the tween can return the logo to it; header
		// and help follow the same pattern, help along x.
		tempLogo.y = 1.2f;
		logo.transform.position = tempLogo;
		
		headerPos = header.transform.position.y;
		Vector3 tempHeader = header.transform.position;
		tempHeader.y = 1.2f;
		header.transform.position = tempHeader;
		
		helpPos = help.transform.position.x;
		Vector3 tempHelp = help.transform.position;
		tempHelp.x = 1.75f;
		help.transform.position = tempHelp;

		for(int i = 0; i < btn.Length; i++) {
			// btnPos is filled by index and not allocated here, so it must already have at least
			// as many entries as btn.
			btnPos[i] = btn[i].transform.position.x;
			
			Vector3 temp = btn[i].transform.position;
			// Buttons 0 to 4 start at offsetRight's x and the rest at offsetLeft's x.
			if(i < 5) {
				temp.x = offsetRight.transform.position.x;
			}else {
				temp.x = offsetLeft.transform.position.x;
			}
			btn[i].transform.position = temp;
		}
		
		yield return new WaitForSeconds(0.1f);
		LeanTween.moveY(header, headerPos, 1.0f).setEase(LeanTweenType.easeOutQuad);
		yield return new WaitForSeconds(0.5f);
		LeanTween.moveY(logo, logoPos, 2.5f).setEase(LeanTweenType.easeOutElastic);

		yield return new WaitForSeconds(0.5f);
		// The two loops need at least ten buttons: 0 to 4 slide in first, then 9 down to 5; any
		// button from index 10 onward stays at offsetLeft.
		for(int i = 0; i < 5; i++) {
			LeanTween.moveX(btn[i], btnPos[i], 1.0f).setEase(LeanTweenType.easeOutBack);
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.1f);
		for(int i = 9; i >= 5; i--) {
			LeanTween.moveX(btn[i], btnPos[i], 1.0f).setEase(LeanTweenType.easeOutBack);
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.1f);
		LeanTween.moveX(help, helpPos, 1.0f).setEase(LeanTweenType.easeOutBack);
	}
}
