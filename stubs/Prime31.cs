// Stand-in for the Prime31 Etcetera plug-in for Android (the device's own UI): the web view, alerts and
// the e-mail composer print what the device would show; saving to the gallery copies the picture into
// a Gallery folder under the data path. The host's back key closes an open web view and raises
// webViewCancelledEvent. Own code.
using System;
using System.IO;
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		/// <summary>The page the web view shows, or null when it is closed.</summary>
		public static string webViewUrl;

		public static void showWebView(string url)
		{
			webViewUrl = url;
			Debug.Log("[device] web view opens " + url);
		}

		public static void showAlert(string title, string message, string positiveButton)
		{
			Debug.Log("[device] alert \"" + title + "\": " + message + " [" + positiveButton + "]");
		}

		public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML, string attachmentFilePath)
		{
			Debug.Log("[device] e-mail composer to " + (toAddress ?? "(none)") + ", subject \"" + subject + "\", body \"" + text +
				"\", attachment " + (File.Exists(attachmentFilePath) ? attachmentFilePath : "(missing)"));
		}

		public static bool saveImageToGallery(string pathToPhoto, string title)
		{
			if (!File.Exists(pathToPhoto)) { Debug.Log("[device] gallery: no picture at " + pathToPhoto); return false; }
			string gallery = Path.Combine(Application.persistentDataPath, "Gallery");
			Directory.CreateDirectory(gallery);
			string copy = Path.Combine(gallery, title + Path.GetExtension(pathToPhoto));
			File.Copy(pathToPhoto, copy, true);
			Debug.Log("[device] gallery saved " + copy);
			return true;
		}
	}

	public class EtceteraAndroidManager : MonoBehaviour
	{
		public static event Action webViewCancelledEvent;

		/// <summary>Host: the device's back key. Closes an open web view, which reports the cancel.</summary>
		public static void BackKey()
		{
			if (EtceteraAndroid.webViewUrl == null) { Debug.Log("[device] back: no web view open"); return; }
			Debug.Log("[device] web view closed");
			EtceteraAndroid.webViewUrl = null;
			if (webViewCancelledEvent != null) webViewCancelledEvent();
		}
	}
}
