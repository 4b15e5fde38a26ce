/*
 * Spins this object about its z axis while a UI touch is active, at a speed taken from the last
 * Gesture drag delta.
 */
using UnityEngine;

public class SpinWheel : MonoBehaviour {

	Vector2 orbitSpeed;
	float rotateSpeed;
	public float orbitSpeedModifier = 1f;
	public float rotateSpeedModifier = 1f;
	
	/// <summary>
	/// Handlers are added on enable and removed on disable, so a disabled wheel receives no
	/// gestures.
	/// </summary>
	void OnEnable () {
		Gesture.onDraggingE += OnDragging;		
		Gesture.onRotateE += OnRotate;		
	}

	void OnDisable () {
		Gesture.onDraggingE -= OnDragging;
		Gesture.onRotateE -= OnRotate;
	}
	
	void Update () {
	
		// For GUI elements
        if (SysMgr.isTouchingUI)
        {
            // The direction depends on whether the touch's world y is above or below the wheel's
            // centre.
            if (SysMgr.UImousePosition.y >= transform.position.y)
            {
                transform.rotation *= Quaternion.Euler(0, 0, -orbitSpeed.x);
            }
            else
            {
                transform.rotation *= Quaternion.Euler(0, 0, orbitSpeed.x);
            }
        }

		// Both speeds decay each frame: at 60 fps orbitSpeed keeps 1 - 3/60, 95 percent, so after
		// one second about 5 percent is left.
		orbitSpeed *= 1f -Time.deltaTime * 3f;
		rotateSpeed *= 1f -Time.deltaTime * 4f;
	}
	
	void OnDragging (DragInfo dragInfo){
		orbitSpeed = dragInfo.delta * orbitSpeedModifier;
	}

	void OnRotate (RotateInfo rinfo) {
		rotateSpeed = Mathf.Lerp(rotateSpeed, rinfo.magnitude * rotateSpeedModifier, 0.75f);
	}
}
