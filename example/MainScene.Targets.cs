// Scene "Main", the AR targets: image targets whose children load a model, open web content or start
// a tour when tracked or tapped; the tracking debug text, an external link and the contact/target links.
using UnityEngine;
using Vuforia;
using static Scenes;
using Cat = Analytics.Categories;

public partial class MainScene
{
	/// <summary>An image target (object name = trackable name) whose ClearTitle child clears the title while tracked.</summary>
	static GameObject ImageTarget(string name, float y)
	{
		GameObject go = Obj(name, null, 0, y);
		go.layer = ARLayer;
		go.AddComponent<ImageTargetBehaviour>().mTrackableName = name;
		go.AddComponent<ELLATEC_TrackEventHandler>();
		Obj(name + "Title", go).AddComponent<ClearTitle>();
		return go;
	}

	static void Web(string name, Webview view, string link, Cat cat)
	{
		URLLoader u = Obj(name + "Web", ImageTarget(name, 4f)).AddComponent<URLLoader>();
		u.title = name;
		u.view = view;
		u.link = link;
		u.analyticCategory = cat;
	}

	partial void Targets()
	{
		GameObject slide = ImageTarget("Slide", 2f);
		Placeholder(Tappable("SlideBase", slide, 0, 0), "SlideBase");
		Load3DObject model = Obj("SlideModel", slide).AddComponent<Load3DObject>();
		model.title = "Slide";
		model.prefabName = "SlideModel";
		GameObject prefab = new GameObject("SlideModel");
		Placeholder(prefab, "SlideModel");
		Resources.Add("SlideModel", prefab);

		Web("Video", Webview.youtube, "v1deo1d", Cat.Video);
		Web("Brochure", Webview.page, "brochure", Cat.Webpage);
		Web("Website", Webview.external, "http://www.example.com/playgrounds", Cat.Webpage);

		GameObject catalog = ImageTarget("Catalog", 0f);
		URLLoaderMulti multi = Tappable("CatalogVideo", catalog, -0.5f, 0).AddComponent<URLLoaderMulti>();
		multi.title = "Catalog";
		multi.link = "cat4log";
		multi.analyticCategory = Cat.Video;
		VirtualPlayMulti play = Tappable("CatalogTour", catalog, 0.5f, 0).AddComponent<VirtualPlayMulti>();
		play.title = "Catalog";
		play.scene = "350-1402";
		play.analyticCategory = Cat.VirtualTour;

		InteractiveLoader tour = Obj("TowerTour", ImageTarget("Tower", 6f)).AddComponent<InteractiveLoader>();
		tour.title = "Tower";
		tour.scene = "350-1401";
		tour.analyticCategory = Cat.VirtualTour;

		GameObject debug = Obj("DebugText");
		debug.AddComponent<GUIText>();
		debug.AddComponent<DebugText>();

		GameObject ext = Obj("ExtLink", gui);
		ext.AddComponent<AudioSource>().clip = new AudioClip("click");
		ext.AddComponent<OpenExtURL>().link = "http://www.example.com/";

		// The contact link opens the bar's contact page (it sits outside the GUI, which the page hides);
		// the target link resets to scanning.
		ContactButton contact = Obj("ContactLink").AddComponent<ContactButton>();
		contact.uiButton = contact.gameObject.AddComponent<UIButton>();
		contact.test = contactButton.gameObject;
		GameObject targetLink = Obj("TargetLink", gui);
		targetLink.AddComponent<MainButtons>().buttons = MainButtons.Buttons.Target;
		TargetButton target = targetLink.AddComponent<TargetButton>();
		target.uiButton = targetLink.AddComponent<UIButton>();
		target.test = targetLink;
	}
}
