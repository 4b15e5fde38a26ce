/*
 * Sends usage events from the app to Flurry analytics through the Android plugin and echoes each
 * one to the Unity console. Awake keeps the object alive across scene loads, publishes it through
 * the static instance, marks the platform as Android and opens a Flurry session; Start then
 * reports the platform once per install. Every other public method logs one event: most send a
 * one-entry dictionary keyed by the caller's first argument, and the screenshot, menu and mode
 * methods send only a bare event name.
 */
using UnityEngine;
using System.Collections;

public class Analytics : MonoBehaviour{
    public enum Categories {AR, Video, Webpage, VirtualTour}

    /// <summary>
    /// Set by Awake, so callers reach the most recently awakened Analytics through
    /// Analytics.instance.
    /// </summary>
    public static Analytics	instance;
	
	// Flurry API Key
	string flurry_ios = "YOUR_FLURRY_IOS_API_KEY";
	string flurry_and = "YOUR_FLURRY_ANDROID_API_KEY";
	
    /// <summary>
    /// DontDestroyOnLoad keeps the session and the instance alive when scenes change. The session
    /// opens here, before Start, so it is running before any event method is called from another
    /// object's Start.
    /// </summary>
    void Awake (){
        DontDestroyOnLoad(gameObject);
        instance    		= this;
        SetPlatform();
        StartSession();
    }
    
    /// <summary>
    /// Reports the platform only while the SubmittedOS key is absent, after a five-second delay.
    /// SendPlatform then writes the key, so later launches take the else branch and send nothing.
    /// </summary>
    IEnumerator Start() {
        if(!PlayerPrefs.HasKey("SubmittedOS")) {
            yield return new WaitForSeconds(5.0f);
            SendPlatform();
        }
        else {
            yield return null;
        }
    }
    /// <summary>
    /// SysMgr.platform is always set to Android here, so SendPlatform reports "Android" on every
    /// device.
    /// </summary>
    void SetPlatform() {
        FlurryAndroid.setContinueSessionMillis(1);
        SysMgr.platform = Platform.Android;
    }

    void StartSession () {
        FlurryAndroid.onStartSession(flurry_and, false, false);
        print ("### ANALYTICS INITIALIZED");
    }

    /// <summary>
    /// The PlayerPrefs flag is written right after logEvent returns, so the platform event is
    /// requested at most once per install unless the key is deleted.
    /// </summary>
    public void SendPlatform(){
        System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
        dict.Add("Platform", SysMgr.platform.ToString());
        FlurryAndroid.logEvent("OS", dict, false);
        print ("### ANALYTICS_OS: " + SysMgr.platform.ToString());
        PlayerPrefs.SetInt("SubmittedOS", 1);
    }

    /// <summary>
    /// Builds a YouTube watch-page URL from the video id in link and logs it under the caller's def
    /// as the key.
    /// </summary>
    public void Youtube(string def, string link){
        string l = "http://www.youtube.com/watch?v=" + link;
        System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
        dict.Add(def, l);
        FlurryAndroid.logEvent("Video Link", dict, false);
        print ("### ANALYTICS_YOUTUBE: " + def + " | " + l);
    }

    /// <summary>
    /// The title becomes the dictionary key and the asset its value, so each distinct title shows
    /// up as its own parameter of the "Virtual Tour" event.
    /// </summary>
    public void VirtualTour(string title, string asset){
        System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
        dict.Add(title, asset);
        FlurryAndroid.logEvent("Virtual Tour", dict, false);
        print ("### ANALYTICS_VIRTUALTOUR: " + title + " | " + asset);
    }

    public void OpenWebpage(string title, string link){
        System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
        dict.Add(title, link);
        FlurryAndroid.logEvent("Webpage", dict, false);
        print ("### ANALYTICS_OPENWEBPAGE: " + title + " | " + link);
    }

    /// <summary>
    /// Logs under the same "Video Link" event name as Youtube, so both kinds of call share one
    /// event.
    /// </summary>
    public void Redirect(string title, string link){
        System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
        dict.Add(title, link);
        FlurryAndroid.logEvent("Video Link", dict, false);
        print ("### ANALYTICS_REDIRECT: " + title + " | " + link);
    }

    public void LoadAR(string title, string name){
        System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
        dict.Add(title, name);
        FlurryAndroid.logEvent("AR", dict, false);
        print ("### ANALYTICS_AR: " + title + " | " + name);
    }

    public void TookScreenshot()
    {
        FlurryAndroid.logEvent("Took Screenshot", false);
        print ("### ANALYTICS_TOOKSCREENSHOT");
    }
    
    public void EmailedScreenshot()
    {
        FlurryAndroid.logEvent("EMailed Screenshot", false);
        print ("### ANALYTICS_EMAILEDSCREENSHOT");
    }

    public void SavedScreenshot()
    {
        FlurryAndroid.logEvent("Saved Screenshot", false);
        print ("### ANALYTICS_SAVEDSCREENSHOT");
    }

    public void ContactPage()
    {
        FlurryAndroid.logEvent("Contact Page", false);
        print ("### ANALYTICS_CONTACT");
    }
    
    public void Folder() {
        FlurryAndroid.logEvent("Combo Folder Menu", false);
        print ("### ANALYTICS_COMBO_FOLDER");
    }
    
    public void CameraOn() {
        FlurryAndroid.logEvent("Snapshot Mode", false);
        print ("### ANALYTICS_SNAPSHOTMODE");
    }
    
    /// <summary>
    /// Unlike the other keyed events, the key is always "Paint" and the value joins title and asset
    /// with a space, e.g. "Deck Cobalt" for title "Deck" and asset "Cobalt".
    /// </summary>
    public void SaveCombo(string title, string asset) {
        System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
        dict.Add("Paint", title + " " +asset);
        FlurryAndroid.logEvent("Paint Combo", dict, false);
        print ("### ANALYTICS_SAVECOMBO: " + title + " | " + asset);
    }

    public void ColorCombo()
    {
        FlurryAndroid.logEvent("Color Combo Activated", false);
        print("### ANALYTICS_COLORCOMBO_ACTIVATED");
    }
}
