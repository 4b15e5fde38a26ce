// The program that plays the engine's part: starts a fresh player with the project's scenes, points
// the app's server URLs at the stand-in asset server on this machine, and carries out the commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Vuforia;

public static class Game
{
	/// <summary>Starts the app at scene 0 with its data (saved preferences, screenshots) in dataPath.</summary>
	public static void Start(string dataPath)
	{
		string server = AssetServer.Start();
		Host.Reset(typeof(SysMgr).Assembly, typeof(Host).Assembly);
		Application.persistentDataPath = dataPath;
		Directory.CreateDirectory(dataPath);
		SysMgr.domain = server;
		SysMgr.debugDomain = server + "adhoc/";
		SysMgr.androidURL = server + "getAssetsAndroid.php";
		SysMgr.iosURL = server + "getAssets.php";
		SysMgr.webURL = server + "getAssetsWeb.php";
		Scenes.RegisterAll();
		Host.LoadScene(0);
	}

	/// <summary>Finds a scene object by name, active or not.</summary>
	public static GameObject Find(string name)
	{
		GameObject go = Host.FindAny(name);
		if (go == null) Console.WriteLine("# no object named " + name);
		return go;
	}

	static object Arg(string s)
	{
		float f;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return s.Contains(".") ? (object)f : (int)f;
		return s;
	}

	/// <summary>Carries out one command line; false for an unknown command.</summary>
	public static bool Command(string line)
	{
		string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#")) return true;
		GameObject go;
		switch (a[0])
		{
			case "wait": Host.Run(float.Parse(a[1], CultureInfo.InvariantCulture)); return true;
			case "send":
				if ((go = Find(a[1])) != null)
				{
					if (a.Length > 3) go.SendMessage(a[2], Arg(a[3])); else go.SendMessage(a[2]);
				}
				return true;
			case "track":
				if ((go = Find(a[1])) != null)
					go.GetComponent<TrackableBehaviour>().OnTrackerUpdate(a[2] == "found" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
				return true;
			case "touch":
				Touch(float.Parse(a[1], CultureInfo.InvariantCulture), float.Parse(a[2], CultureInfo.InvariantCulture),
					a.Length > 3 ? float.Parse(a[3], CultureInfo.InvariantCulture) : 0.1f);
				return true;
			case "axis": Input.SetAxis(a[1], float.Parse(a[2], CultureInfo.InvariantCulture)); return true;
			case "orient": Input.deviceOrientation = (DeviceOrientation)Enum.Parse(typeof(DeviceOrientation), a[1]); return true;
			case "back": Prime31.EtceteraAndroidManager.BackKey(); return true;
			case "show": if ((go = Find(a[1])) != null) Console.WriteLine(Describe(go)); return true;
			case "load":
				int index;
				Host.LoadScene(int.TryParse(a[1], out index) ? index : Host.IndexOfScene(a[1]));
				return true;
		}
		Console.WriteLine("# unknown command: " + line);
		return false;
	}

	/// <summary>Presses at a screen point, holds for the time given, and releases.</summary>
	public static void Touch(float x, float y, float seconds)
	{
		Input.Press(new Vector3(x, y, 0));
		Host.Run(seconds);
		Input.Release();
		Host.Frame();
	}

	/// <summary>The object's active state, position and what it shows.</summary>
	public static string Describe(GameObject go)
	{
		StringBuilder s = new StringBuilder(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.position);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is UILabel l) s.Append(" text=\"" + l.text + "\"");
			if (c is UISprite sp) s.Append(" sprite=" + sp.spriteName + " size=" + sp.width + "x" + sp.height);
			if (c is UITexture t) s.Append(" texture=" + (t.mainTexture ? t.mainTexture.name + " " + t.mainTexture.width + "x" + t.mainTexture.height : "none"));
			if (c is UIWidget w && w.alpha != 1f) s.Append(" alpha=" + w.alpha.ToString("F2", CultureInfo.InvariantCulture));
			if (c is Renderer r) s.Append(" material=" + (r.sharedMaterial != null ? r.sharedMaterial.name : "none") + (r.enabled ? "" : " (hidden)")
				+ (r.sharedMaterial != null && r.sharedMaterial.mainTexture ? " texture=" + r.sharedMaterial.mainTexture.name : ""));
			if (c is GUIText g) s.Append(" text=\"" + g.text.Replace("\n", " | ") + "\"");
			if (c is TextMesh m) s.Append(" text=\"" + m.text + "\"");
			if (c is Behaviour b && !(c is UIWidget) && !b.enabled) s.Append(" " + c.GetType().Name + "(disabled)");
		}
		return s.ToString();
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		string data = Environment.GetEnvironmentVariable("APP_DATA") ?? Path.Combine(Path.GetTempPath(), "arapp-data");
		Console.WriteLine("# data folder: " + data);
		Game.Start(data);
		string line;
		while ((line = Console.ReadLine()) != null) Game.Command(line.Trim());
		Host.Quit();
	}
}
