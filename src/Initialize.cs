/*
 * Sets up process-wide settings at Awake: it records the OS name in SysMgr.os and picks the frame
 * rate from screen width. Start then polls a web request in a coroutine until it completes without
 * an error. Each failed attempt waits two seconds and starts a new request with a fresh coroutine.
 */
using UnityEngine;
using System.Collections;

public class Initialize : MonoBehaviour {
    WWW w;
    
    void Awake()
    {
        // Every platform other than iPhone is recorded as "android".
        SysMgr.os = Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : "android";
        // Screens up to 960 pixels wide run at 30 fps and wider ones at 60, so 960 gives 30 and
        // 1280 gives 60.
        Application.targetFrameRate = Screen.width <= 960 ? 30 : 60;
    }

    void Start ()
    {
        w = new WWW("www.google.com");
        StartCoroutine(checkConnection());
    }
    
    /// <summary>
    /// Yielding the WWW object resumes the coroutine once the request finishes. A non-null error
    /// counts as offline and triggers another attempt, so the coroutine keeps retrying with no
    /// limit until a request succeeds.
    /// </summary>
    IEnumerator checkConnection()
    {
        yield return w;
        if (w.error != null) {
            print("No Internet connection. Retrying in 2 seconds");
            yield return new WaitForSeconds(2);
            w = new WWW("www.google.com");
            StartCoroutine(checkConnection());
        }
        else {
            print("Internet Connection found");
        }
    }
    
}
