/*
 * Covers the screenshot mode of scene Main: entering and leaving it through the camera button or
 * its exit icons, the shutter sequence that hides the GUI and shows a watermark while capturing,
 * the PNG saved in the data folder with its preview, and the e-mail and save buttons that use it.
 * StartMain waits a second after Start before the splash click. AssertScanning gathers what every
 * return to scanning must restore: the title, the cloud scanner, hidden camera controls and
 * HomeAnchor at x 0.
 */
using System.IO;
using UnityEngine;
using Vuforia;
using Xunit;

public class ScreenshotTests : AppTest
{
	void StartMain() { Start(); Run("wait 1\nsend Splash OnClick\nwait 0.5"); }
	string Title { get { return Get<UILabel>("Title").text; } }
	bool Active(string name) { return Obj(name).activeInHierarchy; }
	float HomeX { get { return Obj("HomeAnchor").transform.position.x; } }

	void AssertScanning()
	{
		Assert.Equal("SCANNING...", Title);
		Assert.True(Get<CloudRecoBehaviour>("Scanner").enabled);
		Assert.False(Active("Shutter") || Active("CamExitIcon") || Active("CamGroup"));
		Assert.Equal(0f, HomeX);
	}

	[Fact]
	public void CamButtonEntersScreenshotModeAndEachExitReturns()
	{
		StartMain();
		// Entering from the tour preview pushes PreviewPanel down to y -2 and stops the cloud
		// scanner.
		Run("send TourButton Up\nwait 0.6\nsend CamButton Up\nwait 0.6");
		Assert.Equal("TAKE A SCREENSHOT", Title);
		Assert.Equal(-2f, Obj("PreviewPanel").transform.position.y);
		Assert.False(Get<CloudRecoBehaviour>("Scanner").enabled);
		Assert.True(Active("Shutter") && Active("CamExitIcon"));
		Assert.Equal(2f, HomeX);

		Run("send CamButton Up\nwait 0.6");
		AssertScanning();
		// Both the camera button and the exit icon lead back to scanning, and each exit prints the
		// reorient line, which gives the count of 2.
		Run("send CamButton Up\nwait 0.6\nsend CamExitIcon OnClick\nwait 0.6");
		AssertScanning();
		Assert.Equal(2, Count("### ReOrient Activated"));
		NoErrors();
	}

	[Fact]
	public void ShutterCapturesWithWatermarkThenPreviewsTheSavedPicture()
	{
		StartMain();
		// At 0.1 s after the shutter the capture is under way: the title is empty, the GUI is
		// hidden and the watermark is showing.
		Run("send CamButton Up\nwait 0.6\nsend Shutter Up\nwait 0.1");
		Assert.Equal("", Title);
		Assert.False(Active("GUI"));
		Assert.True(Active("Watermark"));
		Assert.False(Get<CloudRecoBehaviour>("Scanner").enabled);

		// By 0.3 s the GUI is back and the watermark is hidden again.
		Run("wait 0.2");
		Assert.True(Active("GUI"));
		Assert.False(Obj("Watermark").activeSelf);
		Assert.Contains("shutter", Get<AudioSource>("SoundManager").played);
		Assert.Contains("### ReOrient Deactivated", Output);
		Assert.Equal(2f, HomeX);

		Run("wait 1");
		Assert.Equal(0f, Get<UISprite>("Flash").alpha);
		string path = PlayerPrefs.GetString("FilePath");
		Assert.Equal(Data, Path.GetDirectoryName(path));
		// The file name must begin with the fixed prefix, contain the current year among word
		// characters, and end in .png.
		Assert.Matches(@"^Priviria\w*" + System.DateTime.Now.Year + @"\w*\.png$", Path.GetFileName(path));
		Texture shown = Get<UITexture>("SnapshotPreview").mainTexture;
		Assert.Equal(Path.GetFileName(path), shown.name);
		// The preview texture is named after the saved file and measures 1280 by 720 pixels.
		Assert.Equal(1280, shown.width);
		Assert.Equal(720, shown.height);
		Assert.True(Active("SnapshotPreview") && Active("CamGroup"));
		Assert.Equal("EMAIL / SAVE SCREENSHOT", Title);
		Assert.Equal(1, Count("### ANALYTICS_TOOKSCREENSHOT"));
		NoErrors();
	}

	[Fact]
	public void EmailAndSaveShareTheSavedPicture()
	{
		StartMain();
		// ButtonTest captures without entering camera mode. After 1.5 s the path is stored, and
		// both share buttons act on it and stay enabled.
		Run("send ButtonTest OnClick\nwait 1.5\nsend EmailButton Up\nsend SaveImageButton Up");
		string path = PlayerPrefs.GetString("FilePath");
		Assert.Contains("[device] e-mail composer to (none), subject \"Priviria Systems\", body \"A screenshot from Priviria Systems app.\", attachment " + path, Output);
		Assert.Contains("[device] alert \"Saved Photo\"", Output);
		Assert.Contains("### ANALYTICS_EMAILEDSCREENSHOT", Output);
		Assert.Contains("### ANALYTICS_SAVEDSCREENSHOT", Output);
		Assert.True(Get<UIButton>("EmailButton").isEnabled && Get<UIButton>("SaveImageButton").isEnabled);
		NoErrors();
	}

	[Fact]
	public void CaptureAndSavingReportRunOnceUntilReset()
	{
		StartMain();
		// A second capture request, sent through SysMgr Screenshot while one is already running,
		// adds no analytics event and writes no second file.
		Run("send CamButton Up\nwait 0.6\nsend ButtonTest OnClick\nsend SysMgr Screenshot\nwait 1.5");
		Assert.Equal(1, Count("### ANALYTICS_TOOKSCREENSHOT"));
		Assert.Single(Directory.GetFiles(Data, "*.png"));
		string first = SysMgr.filePath;

		// FilePath is pointed at a copy and FinishedSaving is sent again, yet the first path and
		// preview remain, so the saving report runs only once per capture.
		string other = Path.Combine(Data, "other.png");
		File.Copy(first, other);
		PlayerPrefs.SetString("FilePath", other);
		Run("send SysMgr FinishedSaving\nwait 1");
		Assert.Equal(first, SysMgr.filePath);
		Assert.Equal(Path.GetFileName(first), Get<UITexture>("SnapshotPreview").mainTexture.name);

		// Leaving camera mode clears the preview and resets that once-only state. The next
		// FinishedSaving therefore takes other.png, and a further ButtonTest capture is counted
		// again.
		Run("send ExitCamButton Up\nwait 0.6");
		AssertScanning();
		Assert.Null(Get<UITexture>("SnapshotPreview").mainTexture);
		Run("send SysMgr FinishedSaving\nwait 1");
		Assert.Equal(other, SysMgr.filePath);
		Assert.Equal("other.png", Get<UITexture>("SnapshotPreview").mainTexture.name);
		Assert.True(Active("CamGroup"));
		Run("send ButtonTest OnClick\nwait 0.5");
		Assert.Equal(2, Count("### ANALYTICS_TOOKSCREENSHOT"));
		NoErrors();
	}
}
