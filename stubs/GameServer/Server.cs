// Stand-in for the game's web server, on 127.0.0.1 only: it keeps the scores that are posted in memory,
// lists the best ten as the XML the game reads, serves the more-games feed from games.txt, and
// serves every image as a blank PNG.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;

namespace GameServer
{
	public sealed class Server : IDisposable
	{
		const int PageSize = 10;
		readonly HttpListener listener = new HttpListener();
		readonly Dictionary<string, Dictionary<string, int>> scores = new Dictionary<string, Dictionary<string, int>>();
		readonly List<string[]> games = new List<string[]>();
		readonly int port;

		/// <summary>Listens on http://127.0.0.1:port/.</summary>
		public Server(int port)
		{
			this.port = port;
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "games.txt")))
				if (line.Trim() != "" && !line.StartsWith("#")) games.Add(line.Split('|'));
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext c;
				try { c = listener.GetContext(); } catch (Exception) { return; }
				try { Answer(c); }
				catch (Exception e)
				{
					try { Reply(c, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message)); } catch (Exception) { }
				}
			}
		}

		void Answer(HttpListenerContext c)
		{
			string path = c.Request.Url.AbsolutePath;
			var q = c.Request.QueryString;
			Console.WriteLine(c.Request.HttpMethod + " " + c.Request.Url.PathAndQuery);
			if (path == "/sc/score.jsp" && c.Request.HttpMethod == "POST") Submit(c, q["game_id"], q["name"], q["score"]);
			else if (path == "/sc/GetDC") Reply(c, 200, "text/xml", Encoding.UTF8.GetBytes(List(q["game_id"])));
			else if (path == "/tvs/ads") Reply(c, 200, "text/xml", Encoding.UTF8.GetBytes(Feed(q["prf"])));
			else if (path.EndsWith(".png") || path.EndsWith(".jpg")) Reply(c, 200, "image/png", BlankPng(64, 64));
			else Reply(c, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
		}

		void Submit(HttpListenerContext c, string game, string name, string score)
		{
			int value;
			if (string.IsNullOrEmpty(game) || string.IsNullOrEmpty(name) || !int.TryParse(score, out value))
			{
				Reply(c, 400, "text/plain", Encoding.UTF8.GetBytes("game_id, name and score are needed"));
				return;
			}
			lock (scores)
			{
				Dictionary<string, int> board;
				if (!scores.TryGetValue(game, out board)) scores[game] = board = new Dictionary<string, int>();
				int old;
				if (!board.TryGetValue(name, out old) || value > old) board[name] = value;
			}
			Reply(c, 200, "text/plain", Encoding.UTF8.GetBytes("ok"));
		}

		/// <summary>The first page, the best ten: rows are the children of the last node; in each row child 1 is the name and child 2 the score.</summary>
		string List(string game)
		{
			StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><scores>");
			lock (scores)
			{
				Dictionary<string, int> board;
				if (game != null && scores.TryGetValue(game, out board))
				{
					int rank = 0;
					foreach (var e in board.OrderByDescending(e => e.Value).ThenBy(e => e.Key, StringComparer.Ordinal).Take(PageSize))
						sb.Append("<row><rank>").Append(++rank).Append("</rank><name>").Append(SecurityElement.Escape(e.Key))
							.Append("</name><score>").Append(e.Value).Append("</score></row>");
				}
			}
			return sb.Append("</scores>").ToString();
		}

		/// <summary>Entries are the children of the last node: name, image URL and link in the platform's form.</summary>
		string Feed(string platform)
		{
			StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><games>");
			foreach (string[] g in games)
			{
				string link = platform == "android" ? "market://details?id=" + g[2] : platform == "iphone" ? "https://apps.example/" + g[2] : "mid:" + g[3];
				sb.Append("<game><name>").Append(SecurityElement.Escape(g[0])).Append("</name><image>http://127.0.0.1:").Append(port)
					.Append("/img/").Append(g[1]).Append("</image><link>").Append(SecurityElement.Escape(link)).Append("</link></game>");
			}
			return sb.Append("</games>").ToString();
		}

		static void Reply(HttpListenerContext c, int status, string type, byte[] body)
		{
			c.Response.StatusCode = status;
			c.Response.ContentType = type;
			c.Response.ContentLength64 = body.Length;
			c.Response.OutputStream.Write(body, 0, body.Length);
			c.Response.Close();
		}

		/// <summary>A white PNG of the given size.</summary>
		static byte[] BlankPng(int w, int h)
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
				for (int y = 0; y < h; y++)
				{
					z.WriteByte(0);
					for (int x = 0; x < w * 3; x++) z.WriteByte(255);
				}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			Chunk(png, "IHDR", Concat(Be(w), Be(h), new byte[] { 8, 2, 0, 0, 0 }));
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] t = Encoding.ASCII.GetBytes(type);
			s.Write(Be(data.Length), 0, 4);
			s.Write(t, 0, 4);
			s.Write(data, 0, data.Length);
			s.Write(Be((int)Crc(Concat(t, data))), 0, 4);
		}

		static byte[] Be(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
		static byte[] Concat(params byte[][] parts) { return parts.SelectMany(p => p).ToArray(); }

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

		public void Dispose() { listener.Stop(); listener.Close(); }
	}
}
