// Stand-in for the vendor's content server, which the program asks for the store list, the ads and
// the ad link. It answers as an HTTP proxy would: for any address it serves the file at that
// address's path under its folder (the query is ignored), or 404 Not Found. Point the program at it
// with http_proxy=http://127.0.0.1:PORT.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class ContentServer
{
	/// <summary>Serves the folder on 127.0.0.1 at the port (0 picks a free one); returns the listener, whose port is the one used.</summary>
	public static TcpListener Start(string folder, int port, Action<string> log = null)
	{
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				TcpClient client;
				try { client = await listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
				_ = Task.Run(() => Answer(client, Path.GetFullPath(folder), log));
			}
		});
		return listener;
	}

	static void Answer(TcpClient client, string folder, Action<string> log)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			var reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			string target = request.Length > 1 ? request[1] : "/";
			string path = Uri.TryCreate(target, UriKind.Absolute, out Uri uri) ? uri.AbsolutePath : target.Split('?')[0];
			string file = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(path).TrimStart('/')));
			bool found = file.StartsWith(folder + Path.DirectorySeparatorChar) && File.Exists(file);
			byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("404 Not Found");
			log?.Invoke((found ? "200 " : "404 ") + target);
			string type = Path.GetExtension(file) == ".png" ? "image/png" : Path.GetExtension(file) == ".xml" ? "text/xml" : "text/plain";
			byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(head, 0, head.Length);
			stream.Write(body, 0, body.Length);
		}
	}

	/// <summary>dotnet run --project stubs/ContentServer [-- --port 8731 --folder DIR]</summary>
	public static void Main(string[] args)
	{
		int i = Array.IndexOf(args, "--port"), f = Array.IndexOf(args, "--folder");
		int port = i >= 0 ? int.Parse(args[i + 1]) : 8731;
		string folder = f >= 0 ? args[f + 1] : Path.Combine(AppContext.BaseDirectory, "content");
		Start(folder, port, Console.WriteLine);
		Console.WriteLine("serving " + folder + " on 127.0.0.1:" + port);
		Task.Delay(-1).Wait();
	}
}
