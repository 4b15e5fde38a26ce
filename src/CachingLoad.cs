using UnityEngine;
using System.Collections;
using System;

public class CachingLoad : MonoBehaviour {
	public string AssetName;
    public string BundleURL = "http://evtarix.com/AssetBundle/Cube.unity3d";
    /// <summary>
    /// A different version makes LoadFromCacheOrDownload fetch the bundle again instead of reusing
    /// the cached copy.
    /// </summary>
    public int version;

    void Start()
    {
        StartCoroutine(DownloadAndCache());
    }

    private IEnumerator DownloadAndCache()
    {
        // Wait for the Caching system to be ready
        while (!Caching.ready)
            yield return null;

        // Load the AssetBundle file from Cache if it exists with the same version or download and store it in the cache
        using (var www = WWW.LoadFromCacheOrDownload(BundleURL, version))
        {
            yield return www;
            // A failed download throws here, so nothing is instantiated.
            if (www.error != null)
                throw new Exception("WWW download had an error:" + www.error);
            AssetBundle bundle = www.assetBundle;
			// An empty AssetName instantiates the bundle's main asset; any other value is loaded
			// by that name.
			if(AssetName == string.Empty)
				Instantiate(bundle.mainAsset);
			else
            	Instantiate(bundle.LoadAsset(AssetName));
            // Unload the AssetBundles compressed contents to conserve memory
            bundle.Unload(false);
        } // memory is freed from the web stream (www.Dispose() gets called implicitly)
    }
}
