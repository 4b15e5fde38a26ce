/*
 * Reports a click to the shared Analytics object, choosing the call by ftest and passing the
 * category name plus title and link joined by a space.
 */
using UnityEngine;

using AnalyticCategory = Analytics.Categories;

public enum FTest {AR, Virtual, Video}

public class FlurryTest : MonoBehaviour {
	public FTest			ftest;
	public string 			title;
	public string 			link;
	
	public AnalyticCategory	analyticCategory;
	
	void OnClick () {
		string temp = title + " " +link;
		switch(ftest) {
			case FTest.AR:
				Analytics.instance.Redirect(analyticCategory.ToString(), temp);
				break;
			// Virtual is the only case reported as a tour event; AR and Video both go through
			// Redirect with the same text.
			case FTest.Virtual:
				Analytics.instance.VirtualTour(analyticCategory.ToString(), title + " " + link);
				break;
			case FTest.Video:
				Analytics.instance.Redirect(analyticCategory.ToString(), temp);
				break;
		}
	}
}
