// Scene 1 "Main", the parts of the orientation and small UI scripts: the orientation reset button,
// the menu shortcut with its panel, a billboard facing the AR camera and a viewport camera.
using UnityEngine;
using static Scenes;

public partial class MainScene
{
	partial void More()
	{
		Tappable("ResetOrientation", gui, -0.8f, 0.8f).AddComponent<ButtonResetOrientation>();
		ShortcutToMenu menu = Tappable("MenuShortcut", gui, -0.8f, 0.6f).AddComponent<ShortcutToMenu>();
		menu.panel = Obj("MenuPanel", gui);
		menu.offset = -2f;
		Obj("Billboard", null, 2, 0, -10).AddComponent<Billboard>();
		Camera view = Cam("ViewportCamera", gui);
		UIViewport port = view.gameObject.AddComponent<UIViewport>();
		port.sourceCamera = uiCam;
		port.topLeft = Obj("ViewportTopLeft", gui, -0.5f, 0.5f).transform;
		port.bottomRight = Obj("ViewportBottomRight", gui, 0.5f, -0.5f).transform;
	}
}
