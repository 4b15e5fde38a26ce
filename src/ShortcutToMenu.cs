/*
 * Toggles a panel between its hidden height offset and zero on each click; Awake puts it at the
 * offset first, showing takes one second and hiding 0.75 seconds.
 */
using UnityEngine;
using System.Collections;

public class ShortcutToMenu : MonoBehaviour {
	public GameObject			panel;
	public float				offset;
	
	private bool				on;
	
	void Awake () {
		panel.transform.position = new Vector3(0, offset, 0);
	}
	
	void OnClick () {
		on = !on;
		if(on) {
			Show();
		}
		else {
			Hide();
		}
	}
	
	void Show () {
		LeanTween.moveY(panel, 0.0f, 1.0f).setEase(LeanTweenType.easeOutQuad);
	}
	
	void Hide () {
		LeanTween.moveY(panel, offset, 0.75f)
				.setEase(LeanTweenType.easeOutQuad);
	}

}
