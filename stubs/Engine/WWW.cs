// Stand-in for the Unity engine's WWW, Caching, AssetBundle and AssetBundleRequest. WWW makes a real
// GET (http to this machine, or a file:// read); the answer is there from the frame after the request,
// so a coroutine sees it on its next step. A bundle file is UTF-8 text, one asset name a line, the
// first being the main asset; each asset comes out as a blank placeholder object of that name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public readonly string url;
		readonly int startFrame;
		Task<HttpResponseMessage> request;
		byte[] body;
		string failure;
		bool finished;
		(string url, int version)? cacheKey;

		public WWW(string url)
		{
			this.url = url;
			startFrame = Time.frameCount;
			if (url.StartsWith("file://")) ReadFile(url.Substring("file://".Length));
			else if (url.StartsWith("http://") || url.StartsWith("https://")) request = client.GetAsync(url);
			else Finish(null, "Malformed URL: " + url);
		}

		WWW(string url, byte[] cached) { this.url = url; startFrame = Time.frameCount; Finish(cached, null); }

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			byte[] cached;
			if (Caching.store.TryGetValue((url, version), out cached)) return new WWW(url, cached);
			return new WWW(url) { cacheKey = (url, version) };
		}

		void ReadFile(string path)
		{
			try { Finish(File.ReadAllBytes(path), null); }
			catch (Exception e) { Finish(null, "Couldn't open file " + path + ": " + e.Message); }
		}

		void Finish(byte[] data, string error)
		{
			body = data; failure = error; finished = true;
			if (error == null && cacheKey.HasValue) Caching.store[cacheKey.Value] = data;
		}

		void Complete()
		{
			if (finished) return;
			try
			{
				HttpResponseMessage r = request.GetAwaiter().GetResult();
				int code = (int)r.StatusCode;
				if (code >= 400) Finish(null, code + " " + r.ReasonPhrase);
				else Finish(r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult(), null);
			}
			catch (Exception e) { Finish(null, (e.InnerException ?? e).Message); }
		}

		/// <summary>False in the frame the request was made; from the next frame on the answer is in.</summary>
		public bool isDone { get { if (Time.frameCount == startFrame) return false; Complete(); return true; } }
		public override bool keepWaiting { get { return !isDone; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone ? failure : null; } }
		public byte[] bytes { get { return isDone && body != null ? body : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public int bytesDownloaded { get { return bytes.Length; } }

		/// <summary>A texture of the picture's size (read from a PNG header).</summary>
		public Texture2D texture
		{
			get
			{
				byte[] b = bytes;
				bool png = b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
				Texture2D t = png ? new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) : new Texture2D(8, 8);
				t.name = Path.GetFileName(url);
				return t;
			}
		}
		static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }

		public AssetBundle assetBundle { get { return AssetBundle.FromBytes(bytes, url); } }
		public void Dispose() { body = null; }
	}

	public static class Caching
	{
		internal static Dictionary<(string, int), byte[]> store = new Dictionary<(string, int), byte[]>();
		/// <summary>Host: whether the cache can be used yet.</summary>
		public static bool ready = true;
	}

	public class AssetBundle : Object
	{
		List<string> names;

		internal static AssetBundle FromBytes(byte[] data, string source)
		{
			List<string> lines = Encoding.UTF8.GetString(data).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
			if (lines.Count == 0) { Debug.LogError("The AssetBundle '" + source + "' could not be loaded: no assets."); return null; }
			return new AssetBundle { name = source, names = lines };
		}

		public Object mainAsset { get { return LoadAsset(names.Count > 0 ? names[0] : null); } }
		public Object LoadAsset(string assetName)
		{
			if (assetName == null || !names.Contains(assetName)) return null;
			return Host.Asset(new GameObject(assetName));
		}
		public Object LoadAsset(string assetName, Type type) { Object o = LoadAsset(assetName); return type.IsInstanceOfType(o) ? o : null; }
		public AssetBundleRequest LoadAssetAsync(string assetName, Type type)
		{
			return new AssetBundleRequest { asset = LoadAsset(assetName, type), isDone = true };
		}
		public void Unload(bool unloadAllLoadedObjects) { names = new List<string>(); }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset;
	}
}
