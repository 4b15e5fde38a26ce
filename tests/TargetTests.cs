/*
 * Follows image-target events in scene Main from the track command through SysMgr's tracking state
 * to what each target does: spawning a model, opening a web view for a video, page or external
 * link, or loading the tour scene. Scan starts the app and clicks past the splash. Page builds the
 * query URL from SysMgr.domain. Opened counts logged openings of a URL and matches through the
 * newline, so a longer URL with the same start is not counted. Timed content opens only after a
 * target has been held for about a second, as the 0.9 s and 1.1 s checks show.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Vuforia;
using Xunit;

public class TargetTests : AppTest
{
	void Scan() { Start(); Run("send Splash OnClick\nwait 0.5"); }
	string Page(string id, string type) { return SysMgr.domain + "query.php?id=" + id + "&type=" + type; }
	int Opened(string url) { return Count("### Opening WebView: " + url + "\n"); }
	// The tour scene "AssetBundle" is another part's: its load may fail here.

	[Fact]
	public void TrackingFoundAndLostReachSysMgrAndTheTargetsChildren()
	{
		Scan();
		// Content of targets not yet found is hidden by the tracker's first update and takes no tap.
		Assert.False(Get<Renderer>("SlideBase").enabled || Get<BoxCollider>("CatalogVideo").enabled);
		// Finding Slide twice still gives a count of 1, and the touch does not open any URL.
		Run("track Slide found\ntouch 460 360\ntrack Slide found\nwait 0.1");
		Assert.DoesNotContain("URL: ", Output);
		Assert.Equal(1, SysMgr.trackCount);
		Assert.Equal("Slide", SysMgr.trackingName);
		Assert.True(Get<ClickObjMain>("ARCamera").enabled);
		Assert.Equal("", Get<UILabel>("Title").text);
		// The debug text shows SysMgr's tracked count and the last target name on separate lines.
		Assert.Equal("Count: 1\nName: Slide", Get<GUIText>("DebugText").text);
		Assert.True(Get<Renderer>("SlideBase").enabled);
		Run("track Slide lost\nwait 0.1");
		Assert.Equal(0, SysMgr.trackCount);
		Assert.False(SysMgr.tracking);
		Assert.False(Get<ClickObjMain>("ARCamera").enabled);
		Assert.Equal("SCANNING...", Get<UILabel>("Title").text);
		Assert.False(Get<Renderer>("SlideBase").enabled);
		// Losing the target turns off both its renderer and its collider, so its content can be
		// neither seen nor tapped.
		Assert.False(Get<BoxCollider>("SlideBase").enabled);
		NoErrors();
	}

	[Fact]
	public void ModelSpawnsOnceUnderItsTargetAndLogsTheArEvent()
	{
		Scan();
		// After a loss and a second find there is still a single clone under SlideModel and a
		// single AR analytics event.
		Run("track Slide found\nwait 0.1\ntrack Slide lost\ntrack Slide found\nwait 0.1");
		GameObject model = Obj("SlideModel(Clone)");
		Assert.Equal(Obj("SlideModel").transform, model.transform.parent);
		Assert.Single(Host.FindAll("SlideModel(Clone)"));
		Assert.True(model.GetComponent<Renderer>().enabled);
		Assert.Single(FlurryAndroid.events, e => e.Key == "AR" && e.Value["AR"] == "Slide SlideModel(Clone)");
		NoErrors();
	}

	[Fact]
	public void FoundTargetOpensItsVideoAndTheBackKeyRunsTheFallback()
	{
		Scan();
		// The video is not open 0.9 s after the find, and it is open by 1.1 s.
		Run("track Video found\nwait 0.9");
		Assert.Null(EtceteraAndroid.webViewUrl);
		Run("wait 0.2");
		Assert.Equal(Page("v1deo1d", "youtube"), EtceteraAndroid.webViewUrl);
		Assert.True(SysMgr.isWebviewOn);
		Assert.False(Obj("GUI").activeSelf);
		Assert.False(Get<VuforiaBehaviour>("ARCamera").enabled);
		Assert.Contains("### ANALYTICS_YOUTUBE: Video | http://www.youtube.com/watch?v=Video v1deo1d", Output);
		// The back key shows LoadingBG. Two seconds later the web view is closed and the GUI and
		// AR camera are restored.
		Run("back\nwait 0.1");
		Assert.True(Obj("LoadingBG").activeSelf);
		Run("wait 2");
		Assert.False(Obj("LoadingBG").activeSelf);
		Assert.False(SysMgr.isWebviewOn);
		Assert.True(Obj("GUI").activeSelf);
		Assert.True(Get<VuforiaBehaviour>("ARCamera").enabled);
		Assert.Equal("", Get<UILabel>("Title").text);
		NoErrors();
	}

	[Fact]
	public void TapsContactExternalAndTargetLinksReachTheirJobs()
	{
		Scan();
		// The touch at x 460 hits Catalog's video link, which opens the web view within half a
		// second, without the hold delay.
		Run("track Catalog found\ntouch 460 360\nwait 0.5");
		Assert.Equal(Page("cat4log", "youtube"), EtceteraAndroid.webViewUrl);
		Run("back\nwait 2\nsend ExtLink OnClick\nwait 0.5");
		Assert.Equal(new[] { "http://www.example.com/" }, Application.openedURLs);
		Assert.Equal(new[] { "click" }, Get<AudioSource>("ExtLink").played);
		// ComboGroup is activated directly so that TargetLink can be seen to hide it.
		Obj("ComboGroup").SetActive(true);
		Run("send TargetLink OnClick\nwait 0.1");
		Assert.False(Obj("ComboGroup").activeSelf);
		Run("send ContactLink OnClick\nwait 0.5");
		Assert.Equal(Page("pridetia.com/ownership/customer_service", "page"), EtceteraAndroid.webViewUrl);
		Assert.Contains("### ANALYTICS_CONTACT", Output);
		// After the back key and 2.5 s, a second contact click is accepted again, which raises the
		// count to 2.
		Run("back\nwait 2.5\nsend ContactLink OnClick\nwait 0.5");
		Assert.Equal(2, Count("### ANALYTICS_CONTACT"));
		NoErrors();
	}

	[Fact]
	public void UrlFormsYoutubePageAndExternal()
	{
		Scan();
		// Each target is held for 1.1 s and lost before the next one is found, so only one target
		// is tracked at a time.
		foreach (string t in new[] { "Video", "Brochure", "Website" })
			Run("track " + t + " found\nwait 1.1\ntrack " + t + " lost");
		Assert.Equal(1, Opened(Page("v1deo1d", "youtube")));
		Assert.Equal(1, Opened(Page("brochure", "page")));
		Assert.Equal(1, Opened("http://www.example.com/playgrounds"));
	}

	[Fact]
	public void NoWebContentOrTourInInstructionCameraOrPreviewMode()
	{
		Start();
		// These runs happen before the splash click, then in camera mode, then in the tour
		// preview, and none of them opens web content or loads the tour.
		Run("track Video found\ntrack Tower found\nwait 1.5\ntrack Video lost\ntrack Tower lost\nsend Splash OnClick\nwait 0.5");
		Run("send CamButton Up\ntrack Video found\nwait 1.5\ntrack Video lost\nsend CamButton Up\nwait 0.6");
		Run("send TourButton Up\ntrack Video found\nwait 1.5\ntrack Video lost");
		Assert.DoesNotContain("Opening WebView", Output);
		Assert.DoesNotContain("Found: 350-1401", Output);
		NoErrors();
	}

	[Fact]
	public void OnlyASingleTrackedTargetOpensOrLoads()
	{
		Scan();
		// With three targets tracked at once, none of them opens a page or loads the tour.
		Run("track Slide found\ntrack Video found\ntrack Tower found\nwait 1.5");
		Assert.DoesNotContain("Opening WebView", Output);
		Assert.DoesNotContain("Found: 350-1401", Output);
		NoErrors();
	}

	[Fact]
	public void WebContentOpensOnceUntilTheTargetIsLost()
	{
		Scan();
		// A second touch while Catalog stays tracked opens nothing; only losing and finding it
		// again allows another URL.
		Run("track Catalog found\ntouch 460 360\nwait 0.1\ntouch 460 360\nwait 0.1");
		Assert.Equal(1, Count("URL: "));
		Run("track Catalog lost\ntrack Catalog found\ntouch 460 360\nwait 0.1");
		Assert.Equal(2, Count("URL: "));
		// The timed video works the same way: a Video that is lost and found again opens a second
		// time.
		Run("track Catalog lost\ntrack Video found\nwait 1.1\ntrack Video lost\ntrack Video found\nwait 1.1");
		Assert.Equal(2, Opened(Page("v1deo1d", "youtube")));
	}

	[Fact]
	public void TrackedOrTappedTourTargetLoadsItsPlayground()
	{
		Scan();
		// The touch at x 820 hits Catalog's tour link, which stores 350-1402 as the target.
		Run("track Catalog found\ntouch 820 360\nwait 0.6");
		Assert.Contains("Loading Playset: 350-1402", Output);
		Assert.Equal("350-1402", PlayerPrefs.GetString("target"));
		Start();
		Scan();
		// At 1.1 s after Tower is found, the loading screen is up and scanning has stopped. By 1.6
		// s the target is stored and the tour scene has loaded.
		Run("track Tower found\nwait 1.1");
		Assert.Equal("Loading Playground", Get<UILabel>("Title").text);
		Assert.True(Obj("LoadingPlayset").activeSelf);
		Assert.False(Get<CloudRecoBehaviour>("Scanner").enabled);
		Run("wait 0.5");
		Assert.Contains("Loading Playset: 350-1401", Output);
		Assert.Equal("350-1401", PlayerPrefs.GetString("target"));
		Assert.Contains(FlurryAndroid.events, e => e.Key == "Virtual Tour" && e.Value["VirtualTour"] == "Tower 350-1401");
		Assert.Contains("# scene 2 \"AssetBundle\" loaded", Output);
		NoErrors();
	}

	[Fact]
	public void ScanningStartsAfreshWhenTheTourReturnsToMain()
	{
		Scan();
		// Tower loads the tour, the low touch dismisses its help, and Home returns to Main. The
		// debug text then shows a count of 0 while keeping the last name.
		Run("track Tower found\nwait 3\ntouch 640 700\nwait 0.2\nsend Home OnClick\nwait 3");
		Assert.Equal("Count: 0\nName: Tower", Get<GUIText>("DebugText").text);
		Assert.Equal("SCANNING...", Get<UILabel>("Title").text);
		// After the return, Video opens once and Tower loads again, so the earlier found state
		// blocks neither of them.
		Run("track Video found\nwait 1.1\nback\nwait 2\ntrack Video lost\ntrack Tower found\nwait 1.5");
		Assert.Equal(1, Opened(Page("v1deo1d", "youtube")));
		Assert.Equal(2, Count("Loading Playset: 350-1401"));
		NoErrors();
	}

	[Fact]
	public void TourButtonAndExitSlideThePreviewPanel()
	{
		Scan();
		Run("send TourButton Up\nwait 0.6");
		Assert.Equal("VIRTUAL TOUR", Get<UILabel>("Title").text);
		Assert.True(SysMgr.modePreview && SysMgr.modeVirtual);
		Assert.Equal(0f, Obj("PreviewPanel").transform.position.y);
		Assert.True(Obj("TourExitIcon").activeSelf);
		Run("send TourExitIcon OnClick\nwait 0.6");
		Assert.Equal("SCANNING...", Get<UILabel>("Title").text);
		Assert.False(SysMgr.modePreview || SysMgr.modeVirtual);
		Assert.Equal(-2f, Obj("PreviewPanel").transform.position.y);
		Assert.False(Obj("TourExitIcon").activeSelf);
		NoErrors();
	}
}
