using UnityEngine;
using System.Collections;
using System.Text;

/* =====================================
 * Script: BundleStringCreator.cs
 * 
 * This script creates a custom URL
 * string for accessing the asset bundle
 * on the server and encodes it into
 * Base64.
 *
 * ===================================*/

public class BundleStringCreator : MonoBehaviour {
	public string suffix;
	
	public string[] setName;
	public string[] bundleName;
	
	public string url;
	
	public bool encode;
	
	private string bundleString;
	
	// Use this for initialization
	IEnumerator Start () {
		// When encode is set, the pairs are joined and printed as Base64; otherwise url is only
		// fetched and any error is printed.
		if(encode) {
			for(int i = 0; i < setName.Length; i++) {
				// Each pair becomes "set#bundle+suffix,", for example "a#b_x,". bundleName is
				// indexed by setName's position, so it must be at least as long.
				bundleString += setName[i]+ "#" + bundleName[i] + suffix + ",";
			}
			byte[] encodedBytes = System.Text.Encoding.UTF8.GetBytes(bundleString);
			string newString = System.Convert.ToBase64String(encodedBytes);
			print(newString);
		}else {
			WWW w = new WWW(url);
			yield return w;
			
			if(w.error != null) {
				print ("Error: " + w.error);
			}
		}
	}
}
