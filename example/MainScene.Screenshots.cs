// Scene "Main", screenshot mode: the shutter, a test shutter, the exit icon and the e-mail/save/exit buttons.
using UnityEngine;
using static Scenes;

public partial class MainScene
{
	partial void Screenshots()
	{
		shutter.AddComponent<CameraButton>().camIcon = camButton.gameObject;
		Obj("ButtonTest", gui).AddComponent<ButtonTest>();
		camExitIcon.AddComponent<CameraExitButton>();
		string[] names = { "EmailButton", "SaveImageButton", "ExitCamButton" };
		MainButtons.Buttons[] kinds = { MainButtons.Buttons.Email, MainButtons.Buttons.SaveImage, MainButtons.Buttons.ExitCam };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject go = Tappable(names[i], camGroup, -0.3f + 0.3f * i, 0);
			go.AddComponent<UIButton>();
			go.AddComponent<MainButtons>().buttons = kinds[i];
		}
	}
}
