// Stand-in for the NGUI user-interface package: widgets that hold what they show (text, sprite name,
// size, colour and alpha, texture), buttons that can be switched off, a grid that lays out its
// children, NGUITools.AddChild, and the TweenAlpha/TweenColor tweens that run over game time. Nothing
// is drawn. Own code, written from the scripts' calls.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

/// <summary>A button that no longer answers taps while it is not enabled (its collider is switched off).</summary>
public class UIButton : MonoBehaviour
{
	bool on = true;
	public bool isEnabled
	{
		get { return on; }
		set
		{
			on = value;
			Collider c = GetComponent<Collider>();
			if (c) c.enabled = value;
		}
	}
}

/// <summary>Lays out its active children in one row or column, cellWidth/cellHeight apart.</summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public Arrangement arrangement = Arrangement.Vertical;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf || !child.gameObject) continue;
			child.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * i, 0, 0) : new Vector3(0, -cellHeight * i, 0);
			i++;
		}
	}
}

public static class NGUITools
{
	/// <summary>Instantiates the prefab as a child of the parent, at its origin, on its layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}
}

/// <summary>Base of the tweens: runs from Begin for its duration over game time, then switches itself off.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration;
	protected float startTime;

	protected void Restart(float seconds)
	{
		duration = seconds;
		startTime = Time.time;
		enabled = true;
		if (seconds <= 0f) { Apply(1f); enabled = false; }
	}

	void Update()
	{
		float t = duration <= 0f ? 1f : (Time.time - startTime) / duration;
		Apply(Mathf.Clamp01(t));
		if (t >= 1f) enabled = false;
	}

	protected abstract void Apply(float t);
}

/// <summary>Fades the alpha of the object's widget, or of its renderer's material.</summary>
public class TweenAlpha : UITweener
{
	public float from, to;

	float value
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w) return w.alpha;
			Renderer r = GetComponent<Renderer>();
			return r && r.sharedMaterial != null ? r.sharedMaterial.color.a : 1f;
		}
		set
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w) { w.alpha = value; return; }
			Renderer r = GetComponent<Renderer>();
			if (r && r.sharedMaterial != null) { Color c = r.sharedMaterial.color; c.a = value; r.sharedMaterial.color = c; }
		}
	}

	protected override void Apply(float t) { value = Mathf.Lerp(from, to, t); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tw = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tw.from = tw.value;
		tw.to = alpha;
		tw.Restart(duration);
		return tw;
	}
}

/// <summary>Turns the colour of the object's widget.</summary>
public class TweenColor : UITweener
{
	public Color from, to;

	protected override void Apply(float t)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w) w.color = Color.Lerp(from, to, t);
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tw = go.GetComponent<TweenColor>() ?? go.AddComponent<TweenColor>();
		UIWidget w = go.GetComponent<UIWidget>();
		tw.from = w ? w.color : Color.white;
		tw.to = color;
		tw.Restart(duration);
		return tw;
	}
}
