// Stand-in for the app's asset server (a game's server, not rebuilt): a small static HTTP server on
// 127.0.0.1 that serves the files under stubs/AssetServer/data in the server's layout; a query string
// is ignored, a missing file answers 404.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class AssetServer
{
	static TcpListener listener;

	/// <summary>The folder of the data files beside the build output.</summary>
	public static string DataFolder { get { return Path.Combine(AppContext.BaseDirectory, "AssetServerData"); } }

	/// <summary>Starts the server on a free local port (once) and gives its base URL, ending in "/".</summary>
	public static string Start()
	{
		if (listener == null)
		{
			listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}
		return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
	}

	static void Serve()
	{
		while (true)
		{
			TcpClient c = listener.AcceptTcpClient();
			ThreadPool.QueueUserWorkItem(_ => Answer(c));
		}
	}

	static void Answer(TcpClient c)
	{
		using (c)
		using (NetworkStream s = c.GetStream())
		{
			StreamReader reader = new StreamReader(s, Encoding.ASCII);
			string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			string path = requestLine.Length > 1 ? Uri.UnescapeDataString(requestLine[1].Split('?')[0]).TrimStart('/') : "";
			string file = Path.GetFullPath(Path.Combine(DataFolder, path));
			bool found = file.StartsWith(Path.GetFullPath(DataFolder)) && File.Exists(file);
			byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not Found");
			byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") +
				"\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
			s.Write(head, 0, head.Length);
			s.Write(body, 0, body.Length);
		}
	}
}
