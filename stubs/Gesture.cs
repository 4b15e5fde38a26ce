// Stand-in for the touch-gesture package: onDraggingE reports the drag's delta in every frame the
// finger is held and has moved; onRotateE reports a two-finger turn, which the host raises. Own code.
using System;
using UnityEngine;

public class DragInfo
{
	public Vector2 delta;
	public Vector2 pos;
}

public class RotateInfo
{
	public float magnitude;
}

public static class Gesture
{
	static Action<DragInfo> dragging;
	static Action<RotateInfo> rotating;
	static bool hooked, wasHeld;
	static Vector3 last;

	public static event Action<DragInfo> onDraggingE { add { Hook(); dragging += value; } remove { dragging -= value; } }
	public static event Action<RotateInfo> onRotateE { add { Hook(); rotating += value; } remove { rotating -= value; } }

	static void Hook()
	{
		if (hooked) return;
		hooked = true;
		Host.FrameStarted += Watch;
	}

	static void Watch()
	{
		bool held = Input.GetMouseButton(0);
		Vector3 now = Input.mousePosition;
		if (held && wasHeld && now != last && dragging != null) dragging(new DragInfo { delta = now - last, pos = now });
		wasHeld = held;
		last = now;
	}

	/// <summary>Host: two fingers turn by the given angle.</summary>
	public static void Rotate(float magnitude)
	{
		if (rotating != null) rotating(new RotateInfo { magnitude = magnitude });
	}
}
