// Stand-in for the ScreenshotManager plug-in: Save writes a blank PNG of the screen's size under the
// data path, stores its full path under the PlayerPrefs key "FilePath" and raises
// ScreenshotFinishedSaving. Own code.
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;

public static class ScreenshotManager
{
	public static event Action ScreenshotFinishedSaving;

	public static IEnumerator Save(string fileName, string albumName, bool callback)
	{
		yield return new WaitForEndOfFrame();
		Directory.CreateDirectory(Application.persistentDataPath);
		// albumName only goes into the log. The picture stays under the data path, where the
		// plug-in would add it to an album on the device.
		string path = Path.Combine(Application.persistentDataPath, fileName + ".png");
		File.WriteAllBytes(path, BlankPng(Screen.width, Screen.height));
		PlayerPrefs.SetString("FilePath", path);
		Debug.Log("[device] screenshot saved " + path + " in album " + albumName);
		if (ScreenshotFinishedSaving != null) ScreenshotFinishedSaving();
	}

	static byte[] BlankPng(int width, int height)
	{
		MemoryStream png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
		byte[] header = new byte[13];
		BigEndian(header, 0, width); BigEndian(header, 4, height);
		header[8] = 8; header[9] = 2;
		Chunk(png, "IHDR", header);
		MemoryStream raw = new MemoryStream();
		using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
		{
			byte[] row = new byte[1 + width * 3];
			for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
		}
		Chunk(png, "IDAT", raw.ToArray());
		Chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	static void Chunk(Stream s, string type, byte[] data)
	{
		byte[] len = new byte[4], crc = new byte[4];
		BigEndian(len, 0, data.Length);
		byte[] typed = new byte[4 + data.Length];
		Encoding.ASCII.GetBytes(type).CopyTo(typed, 0);
		data.CopyTo(typed, 4);
		BigEndian(crc, 0, (int)Crc(typed));
		s.Write(len, 0, 4); s.Write(typed, 0, typed.Length); s.Write(crc, 0, 4);
	}

	static uint Crc(byte[] data)
	{
		uint c = 0xFFFFFFFF;
		foreach (byte b in data)
		{
			c ^= b;
			for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
		}
		return c ^ 0xFFFFFFFF;
	}

	static void BigEndian(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }
}
