/*
 * Downloads asset bundles one after another in the background, only on iOS when screen width plus
 * height is at most 1776; otherwise the component disables itself at start. Each round waits
 * timeToLoad seconds, fetches a base64 list from the platform URL, stores its key#value pairs in
 * PlayerPrefs, then builds the bundle URL from the value stored under the playset name. Load and
 * DownloadAndCache chain into each other through counter, write 1 or 0 into downloaded for each
 * index, and disable the component after the last entry.
 */
using UnityEngine;
using System.Collections;

public class BackgroundAssetBundleLoader : MonoBehaviour
{
    public float timeToLoad;

    public string[] playset;
    /// <summary>
    /// Indexed like playset, so it must be at least as long, since each result is written at its
    /// playset index.
    /// </summary>
    public int[] downloaded;
	
	private string bundleName;
	private int version;
    private string BundleURL;
    private string assetName;
    private string bundleString;

    private string checkURL;
	
	private WWW w;
    private AssetBundle bundle;
    private bool isDownloading;

    private int counter;
    private int bytesDownloaded;

    // Use this for initialization
    void Start()
    {
    int size = Screen.width + Screen.height;
	if(size > 1776 || SysMgr.os != "ios")
		{
		this.enabled = false;
		}
	else StartCoroutine (Load(playset[counter], counter));
	}
	
    IEnumerator Load(string pSet, int num)
    {
        yield return new WaitForSeconds(timeToLoad);

        checkURL = SysMgr.os == "ios" ? SysMgr.iosURL : SysMgr.androidURL;
		bundleName = pSet;
        w = new WWW(checkURL);
        yield return w;

        // Null text or a reply of 300 characters or fewer counts as failure: nothing is stored,
        // counter does not advance and no later bundle is tried.
        if (w.text != null && w.text.Length > 300)
        {
            bundleString = w.text;

            byte[] decodedBytes = System.Convert.FromBase64String(bundleString);
            string newString = System.Text.Encoding.UTF8.GetString(decodedBytes);
            string[] newStr = newString.Split(',');

            //Set bundles...
            for (int i = 0; i < SysMgr.bundleCount; i++)
            {
                string[] tempBundle = newStr[i].Split('#');
                for (int j = 0; j < 2; j++)
                {
                    PlayerPrefs.SetString(tempBundle[0], tempBundle[1]);
                }
            }

            print("Downloading: " + bundleName + " Value: " + PlayerPrefs.GetString(bundleName));
            BundleURL = SysMgr.GetDomain() + PlayerPrefs.GetString(bundleName) + ".unity3D";
            assetName = bundleName;
            StartCoroutine(DownloadAndCache(num));
        }
        else
        {
            print("Error:" + w.error);

        }
    }

    IEnumerator DownloadAndCache(int num)
    {
        while (!Caching.ready)
            yield return null;

        using (WWW www = WWW.LoadFromCacheOrDownload(BundleURL, version))
        {
            yield return www;
            if (www.error != null)
            {
                print("Exception: " + www.error);
                downloaded[num] = 0;
            }
            else if (assetName == string.Empty)
            {
                downloaded[num] = 0;
            }
            else
            {
                downloaded[num] = 1;
                
            }

            isDownloading = false;
            counter++;

            if (counter < playset.Length)
            {
                StartCoroutine(Load(playset[counter], counter));
            }
            else
            {
                System.GC.Collect();
                this.enabled = false;          
            }
        }
    }
}
