// Stand-in for the game engine's assets and downloads: Texture2D with real pixels (PNG through the
// BigGustave package), TextAsset, Font, Resources.Load from the resources folder, and WWW (file://
// reads a file, http:// makes a real request; a failure sets error).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using BigGustave;

namespace UnityEngine
{
	public enum TextureFormat { RGB24, ARGB32, RGBA32 }

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	/// <summary>Pixels with the origin at the bottom-left, as the engine keeps them.</summary>
	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height) { Allocate(width, height); }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		void Allocate(int w, int h) { width = w; height = h; pixels = new Color[w * h]; }

		public Color GetPixel(int x, int y)
		{
			x = Mathf.Clamp(x, 0, width - 1); y = Mathf.Clamp(y, 0, height - 1);
			return pixels[y * width + x];
		}
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void Apply() { }

		/// <summary>Copies a block of the screen (origin bottom-left) into this texture at destX, destY.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			Camera cam = Camera.main;
			Color fill = cam != null ? cam.backgroundColor : Color.black;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, fill);
		}

		public byte[] EncodeToPNG()
		{
			PngBuilder png = PngBuilder.Create(width, height, true);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color c = GetPixel(x, y);
					png.SetPixel(new Pixel(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a), false), x, height - 1 - y);
				}
			using (var stream = new MemoryStream())
			{
				png.Save(stream);
				return stream.ToArray();
			}
		}
		static byte Byte(float f) { return (byte)Mathf.RoundToInt(Mathf.Clamp01(f) * 255); }

		public bool LoadImage(byte[] data)
		{
			try
			{
				Png png = Png.Open(data);
				Allocate(png.Width, png.Height);
				for (int y = 0; y < height; y++)
					for (int x = 0; x < width; x++)
					{
						Pixel p = png.GetPixel(x, height - 1 - y);
						pixels[y * width + x] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, p.A / 255f);
					}
				return true;
			}
			catch (Exception) { return false; }
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Font : Object { }

	public static class Resources
	{
		/// <summary>The folder that holds the program's resources; the host may point it elsewhere.</summary>
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		internal static void Reset() { loaded.Clear(); }

		/// <summary>The asset at that path (without extension): .xml/.txt give a TextAsset, .png a Texture2D, .guiskin a GUISkin, .wav an AudioClip, .ttf a Font; null when there is none. The same asset comes back each time, until it is destroyed.</summary>
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object asset) && (asset is null || !asset.destroyed)) return asset;
			string dir = Path.GetDirectoryName(Path.Combine(root, path)), file = Path.GetFileName(path);
			string found = Directory.Exists(dir) ? Directory.GetFiles(dir, file + ".*").OrderBy(f => f).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == file) : null;
			if (found != null)
			{
				switch (Path.GetExtension(found))
				{
					case ".xml": case ".txt": asset = new TextAsset { text = File.ReadAllText(found) }; break;
					case ".png": var tex = new Texture2D(1, 1); tex.LoadImage(File.ReadAllBytes(found)); asset = tex; break;
					case ".guiskin": asset = new GUISkin(File.ReadAllLines(found)); break;
					case ".wav": asset = new AudioClip { length = 1 }; break;
					case ".ttf": asset = new Font(); break;
				}
				if (asset != null) asset.name = file;
			}
			return loaded[path] = asset;
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	/// <summary>A download, made when it is created: file:// reads a file, http:// asks the server, through the proxy that http_proxy names when it is set.</summary>
	public class WWW
	{
		public string url { get; }
		public string error { get; }
		public byte[] bytes { get; } = new byte[0];
		// The download is made at once, but as in the engine it is done only from the next frame.
		readonly int startFrame = EngineHost.frameCount;
		public bool isDone { get { return EngineHost.frameCount > startFrame; } }

		public WWW(string url)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("file://")) bytes = File.ReadAllBytes(Uri.UnescapeDataString(url.Substring(7)));
				else
				{
					string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
					var handler = new HttpClientHandler { UseProxy = proxy != null, Proxy = proxy != null ? new WebProxy(proxy) : null };
					using var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(5) };
					HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
					bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { error = e.GetBaseException().Message; }
			EngineHost.Print("www: ", url + (error != null ? " failed: " + error : ""));
		}

		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		/// <summary>The downloaded image; one that cannot be read gives the engine's small error texture.</summary>
		public Texture2D texture
		{
			get
			{
				var tex = new Texture2D(8, 8);
				if (!tex.LoadImage(bytes)) { tex = new Texture2D(8, 8); for (int i = 0; i < 64; i++) tex.SetPixel(i % 8, i / 8, new Color(1, 0, 1, 1)); }
				tex.name = url;
				return tex;
			}
		}
	}
}
