/*
 * Loads the tour-side scenes directly by name after the app has started. The tests cover the
 * bundle loader with its progress bar and help, the local and web tour scenes, the older
 * list-based loader, the bundle tools, the curtain and UI camera, the menu buttons and the error
 * paths. Which playset bundle is instantiated depends on the target preference and on the platform
 * set by the device command: with the default device the names end in _and, and after switching to
 * iPhone they end in _ios.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TourLoaderTests : AppTest
{
	float BarX { get { return Obj("ProgressBar").transform.localScale.x; } }

	[Fact]
	public void TourDownloadsThePlaysetBehindTheLoaderAndShowsTheHelp()
	{
		Start();
		Run("wait 1\nload AssetBundle\nwait 0.1");
		Assert.True(Obj("AssetLoader").activeSelf);
		Assert.Equal(0f, BarX);
		// SysMgr.progressAmount is set directly to show that the bar's x scale follows it within
		// 0.1 s.
		SysMgr.progressAmount = 0.4f;
		Run("wait 0.1");
		Assert.Equal(0.4f, BarX, 3);
		Run("wait 1");
		Assert.NotNull(Obj("2017_350-1401_and(Clone)"));
		Assert.Equal(1f, BarX);
		Assert.False(Obj("AssetLoader").activeSelf);
		Assert.False(Obj("ErrorConnection").activeSelf);
		Assert.Equal(Vector3.zero, Obj("NavigationHelp").transform.position);
		Assert.True(SysMgr.helpIsOn && SysMgr.levelLoaded);
		// Switching the device to iPhone and reloading through Init makes the loader instantiate
		// the _ios bundle.
		Run("device IPhonePlayer 1280 720\nload Init\nwait 0.1\nload AssetBundle\nwait 1.1");
		Assert.NotNull(Obj("2017_350-1401_ios(Clone)"));
		NoErrors();
	}

	[Fact]
	public void VersionIsRecordedOnFirstSightOnly()
	{
		Start();
		Run("load AssetBundle\nwait 1");
		// On first sight, the version 3 is stored. An existing value is left as it is, even though
		// the log reports version 3 on both loads.
		Assert.Equal(3, PlayerPrefs.GetInt("2017_350-1401_and"));
		PlayerPrefs.SetInt("2017_350-1401_and", 2);
		Run("load AssetBundle\nwait 1");
		Assert.Equal(2, PlayerPrefs.GetInt("2017_350-1401_and"));
		Assert.Equal(2, Count("2017_350-1401_and.unity3D Version: 3"));
	}

	[Fact]
	public void LocalTourShowsThePlaysetOfItsCodeAndWebTourOnlyTheHelp()
	{
		Start();
		// The target preference decides which local playset the Test4C scene shows.
		PlayerPrefs.SetString("target", "PE-1410");
		Run("load Test4C\nwait 0.5");
		Assert.NotNull(Obj("Playset_PE-1410(Clone)"));
		Assert.Null(Obj("Playset_350-1401(Clone)"));
		Assert.True(SysMgr.canTap && SysMgr.canInteract);
		Start();
		Run("load Sandbox\nwait 0.5");
		Assert.Equal(Vector3.zero, Obj("NavigationHelp").transform.position);
		Assert.True(SysMgr.canTap && SysMgr.helpIsOn);
		Assert.Null(Obj("Playset_350-1401(Clone)"));
		// Sandbox shows only the help and never logs a version URL.
		Assert.DoesNotContain("Version URL", Output);
		NoErrors();
	}

	[Fact]
	public void OldLoaderStoresTheListAndLoadsTheTargetsFile()
	{
		Start();
		// The old loader stores each list entry as a preference keyed by its code, then loads the
		// target's bundle without a download dialog.
		PlayerPrefs.SetString("target", "350-1402");
		Run("load AssetBundleTest\nwait 1");
		Assert.Equal("bundle_PE-1415_and", PlayerPrefs.GetString("PE-1415"));
		Assert.NotNull(Obj("bundle_350-1402_and(Clone)"));
		Assert.Null(Obj("DownloadDialog(Clone)"));
		Assert.Equal(Vector3.zero, Obj("NavigationHelp").transform.position);
		NoErrors();
	}

	[Fact]
	public void BundleToolsEncodeTheListCacheABundleAndPrecacheOnSmallIosScreensOnly()
	{
		Start();
		Run("load BundleTools\nwait 2");
		// The tools print the contents of the Android list file kept in AssetServer's data folder.
		Assert.Contains(File.ReadAllText(Path.Combine(AssetServer.DataFolder, "getAssetsAndroid.php")), Output);
		Assert.NotNull(Obj("bundle_350-1402_and(Clone)"));
		Assert.False(Get<BackgroundAssetBundleLoader>("BackgroundLoader").enabled);
		Assert.DoesNotContain("Downloading:", Output);
		// On a 1136 by 640 iPhone screen, the background loader downloads both listed bundles once
		// and then disables itself, while the default device downloads nothing.
		Run("device IPhonePlayer 1136 640\nload Init\nwait 0.1\nload BundleTools\nwait 3");
		BackgroundAssetBundleLoader bg = Get<BackgroundAssetBundleLoader>("BackgroundLoader");
		Assert.Equal(new[] { 1, 1 }, bg.downloaded);
		Assert.False(bg.enabled);
		Assert.Contains("Downloading: 350-1402 Value: bundle_350-1402_and", Output);
		NoErrors();
	}

	[Fact]
	public void CurtainLiftsAfterStartAndTheUiCameraFitsTheScreen()
	{
		Start();
		Run("load AssetBundle\nwait 1");
		Camera cam = TourScene.current.uiCam;
		// The UI camera gets an orthographic size of 1.33 and a far plane of 10; the curtain is
		// fully opaque at 1 s and clear by 3 s.
		Assert.Equal(1.33f, cam.orthographicSize);
		Assert.Equal(10f, cam.farClipPlane);
		Assert.Equal(1f, Get<UISprite>("Curtain").alpha);
		Run("wait 2");
		Assert.Equal(0f, Get<UISprite>("Curtain").alpha);
	}

	[Fact]
	public void MenuAndLaunchButtonStoreTheTargetAndLoadTheirScenes()
	{
		Start();
		// Launch plays its sound and shows Loading, but the scene changes only after the longer
		// wait.
		Run("load Menu\nsend Launch OnClick\nwait 0.5");
		Assert.True(Get<AudioSource>("Launch").isPlaying);
		Assert.True(Obj("Loading").activeSelf);
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("wait 1.5");
		Assert.Equal("VirtualTour", Application.loadedLevelName);
		Assert.NotNull(Obj("2017_350-1402_and(Clone)"));
		// Menu touches pick targets by position: 690,630 stores 350-1405 and opens Test4C, 690,480
		// opens Sandbox, and a short 0.02 s touch at 640,72 returns to Main with instructions set
		// to 1.
		Run("load Menu\nwait 0.1\ntouch 690 630");
		Assert.Equal("350-1405", PlayerPrefs.GetString("target"));
		Assert.Equal("Test4C", Application.loadedLevelName);
		Run("load Menu\nwait 0.1\ntouch 690 480");
		Assert.Equal("Sandbox", Application.loadedLevelName);
		Run("load Menu\nwait 0.1\ntouch 640 72 0.02");
		Assert.True(Obj("Loading").activeSelf);
		Run("wait 0.1");
		Assert.Equal(1, SysMgr.instructions);
		Assert.Equal("Main", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void ServerDownMissingBundleAndShortListShowTheErrors()
	{
		Start();
		PlayerPrefs.SetString("target", "350-1403");
		// Target 350-1403 produces ErrorConnection in the new loader, while the old loader logs a
		// 404 and opens ErrorWindow.
		Run("load AssetBundle\nwait 1");
		Assert.True(Obj("ErrorConnection").activeSelf);
		Run("load AssetBundleTest\nwait 1");
		Assert.Contains("Exception: 404", Output);
		Assert.NotNull(Obj("ErrorWindow(Clone)"));
		// With androidURL pointed at the plain query page, the list is short, so the error window
		// appears and 350-1403 is never loaded.
		SysMgr.androidURL = SysMgr.domain + "query.php";
		ClearOutput();
		Run("load AssetBundleTest\nwait 1");
		Assert.NotNull(Obj("ErrorWindow(Clone)"));
		Assert.DoesNotContain("Loading: 350-1403", Output);
		// A closed local port makes the server unreachable, so no bundle is instantiated.
		SysMgr.domain = "http://127.0.0.1:1/";
		PlayerPrefs.SetString("target", "350-1401");
		Run("load AssetBundle\nwait 1");
		Assert.True(Obj("ErrorConnection").activeSelf);
		Assert.Null(Obj("2017_350-1401_and(Clone)"));
		NoErrors();
	}
}
