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

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>A value of the enum by its name; a number or an unknown name is a bad value.</summary>
	static T Named<T>(string s) where T : struct, Enum
	{
		if (!Enum.IsDefined(typeof(T), s)) throw new FormatException();
		return Enum.Parse<T>(s);
	}

	/// <summary>Carries out one command line; false for an unknown command or a bad or missing value.</summary>
	public static bool Command(string line)
	{
		try { return Carry(line); }
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException)
		{
			Console.WriteLine("# bad or missing value: " + line);
			return false;
		}
	}

	static bool Carry(string line)
	{
		string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#")) return true;
		GameObject go;
		switch (a[0])
		{
			case "wait": Host.Run(F(a[1])); return true;
			case "send":
				if ((go = Find(a[1])) != null)
				{
					if (a.Length > 3) go.SendMessage(a[2], Arg(a[3])); else go.SendMessage(a[2]);
				}
				return true;
			case "track":
				if (a[2] != "found" && a[2] != "lost") throw new FormatException();
				if ((go = Find(a[1])) != null)
					go.GetComponent<TrackableBehaviour>().OnTrackerUpdate(a[2] == "found" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
				return true;
			case "touch": Touch(F(a[1]), F(a[2]), a.Length > 3 ? F(a[3]) : 0.1f); return true;
			case "drag": Drag(new Vector3(F(a[1]), F(a[2]), 0), new Vector3(F(a[3]), F(a[4]), 0), a.Length > 5 ? F(a[5]) : 0.1f); return true;
			case "axis": Input.SetAxis(a[1], F(a[2])); return true;
			case "orient": Input.deviceOrientation = Named<DeviceOrientation>(a[1]); return true;
			case "device":
				RuntimePlatform platform = Named<RuntimePlatform>(a[1]);
				int width = int.Parse(a[2]), height = int.Parse(a[3]);
				Application.platform = platform;
				Screen.width = width;
				Screen.height = height;
				return true;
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

	/// <summary>Presses at one screen point, moves to the other in steps over the time given, and releases.</summary>
	public static void Drag(Vector3 from, Vector3 to, float seconds)
	{
		Input.Press(from);
		Host.Frame();
		int steps = Math.Max(1, (int)Math.Round(seconds / Host.FrameTime));
		for (int i = 1; i <= steps; i++)
		{
			Input.Move(Vector3.Lerp(from, to, i / (float)steps));
			Host.Frame();
		}
		Input.Release();
		Host.Frame();
	}

	/// <summary>The object's active state, position, rotation and what it shows.</summary>
	public static string Describe(GameObject go)
	{
		StringBuilder s = new StringBuilder(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.position);
		if (Math.Abs(go.transform.rotation.w) < 0.999999f) s.Append(" rotation=" + go.transform.eulerAngles);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Camera cam) s.Append(" rect=" + cam.rect);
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
