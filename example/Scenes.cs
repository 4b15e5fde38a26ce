// The engine's part for the project's scenes: the scene list (names and indexes the scripts load) and
// the helpers the scene builders use to make objects as a scene file would hold them.
using System;
using UnityEngine;

public static partial class Scenes
{
	public const int UILayer = 5, ARLayer = 8;

	/// <summary>Registers every scene under the index and names the scripts load it by.</summary>
	public static void RegisterAll()
	{
		Host.RegisterScene(0, "Init", InitScene.Build);
		Host.RegisterScene(1, "Main", MainScene.Build);
		RegisterTour();
		RegisterPaint();
		RegisterMore();
	}

	static partial void RegisterTour();
	static partial void RegisterPaint();
	static partial void RegisterMore();

	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		if (parent != null) go.layer = parent.layer;
		return go;
	}

	public static GameObject Inactive(GameObject go) { go.SetActive(false); return go; }

	/// <summary>A tappable object: a box collider of the given size on its layer.</summary>
	public static GameObject Tappable(string name, GameObject parent, float x, float y, float size = 0.2f)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<BoxCollider>().size = new Vector3(size, size, size);
		return go;
	}

	public static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel l = Obj(name, parent).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	public static UISprite Sprite(string name, GameObject parent, string sprite = "")
	{
		UISprite s = Obj(name, parent).AddComponent<UISprite>();
		s.spriteName = sprite;
		return s;
	}

	/// <summary>A blank placeholder for art: a renderer with a material of that name.</summary>
	public static Renderer Placeholder(GameObject go, string material)
	{
		Renderer r = go.AddComponent<MeshRenderer>();
		r.sharedMaterial = new Material(material);
		return r;
	}

	public static Camera Cam(string name, GameObject parent = null, float size = 1f)
	{
		GameObject go = Obj(name, parent, 0, 0, -10);
		Camera c = go.AddComponent<Camera>();
		c.orthographicSize = size;
		return c;
	}

	public static T Field<T>(object o, string field)
	{
		return (T)o.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(o);
	}
}

/// <summary>Scene 0: MainInitialize2 and Initialize, which load scene 1.</summary>
public static class InitScene
{
	public static void Build()
	{
		Scenes.Obj("MainInitialize2").AddComponent<MainInitialize2>();
		Scenes.Obj("Initialize").AddComponent<Initialize>();
	}
}
