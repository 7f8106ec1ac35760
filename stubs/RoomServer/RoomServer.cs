// Stand-in for the community room server the game shares rooms with, on 127.0.0.1 (port from the command
// line, 5080 by default). Rooms, downloads and ratings are kept in memory; the studio's game list comes
// from games.json. Answers are in the formats the game's ShareConnector and InHouseGames parse.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public class RoomServer {
	class Room {
		public int id;
		public string title;
		public string room;
		public string owner;
		public int downloads;
		public int modified;
		public readonly Dictionary<string, int> ratings = new Dictionary<string, int>();
		public int rating { get { return ratings.Count == 0 ? 0 : (int)Math.Round(ratings.Values.Average(), MidpointRounding.AwayFromZero); } }
	}

	readonly HttpListener listener = new HttpListener();
	readonly List<Room> rooms = new List<Room>();
	readonly Random random = new Random();
	int changes;
	public readonly string url;

	public RoomServer(int port) {
		url = "http://127.0.0.1:" + port;
		listener.Prefixes.Add(url + "/");
	}

	public static void Main(string[] args) {
		RoomServer server = new RoomServer(args.Length > 0 ? int.Parse(args[0]) : 5080);
		server.start();
		Console.WriteLine("Room server on " + server.url);
		Thread.Sleep(Timeout.Infinite);
	}

	public void start() {
		listener.Start();
		new Thread(() => {
			while (listener.IsListening) {
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				int status = 200;
				string body;
				lock (rooms) body = answer(context.Request, ref status);
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				context.Response.StatusCode = status;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
	}

	public void stop() { listener.Close(); }

	static string list(IEnumerable<Room> found) { return string.Join("&", found.Take(20).Select(r => r.id + "|" + r.title + "|" + r.rating)); }
	static string full(IEnumerable<Room> found) { return string.Join("\n", found.Select(r => r.room + r.id + "|" + r.title + "|" + r.rating)); }

	string answer(HttpListenerRequest request, ref int status) {
		NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
		NameValueCollection query = request.QueryString;
		int.TryParse(form["id"] ?? query["id"], out int id);
		Room room = rooms.FirstOrDefault(r => r.id == id);
		switch (request.Url.AbsolutePath) {
		case "/api/set_room":
			if (room == null) {
				room = new Room { id = rooms.Count == 0 ? 1 : rooms.Max(r => r.id) + 1, owner = form["owner"] };
				rooms.Add(room);
			}
			room.title = form["title"];
			room.room = form["room"];
			room.modified = ++changes;
			return "" + room.id;
		case "/api/get_room":
			if (room == null) break;
			room.downloads++;
			return room.room + room.id + "|" + room.title + "|" + room.downloads;
		case "/api/get_room_preview":
			if (room == null) break;
			return room.room;
		case "/api/rate_room":
			if (room == null) break;
			room.ratings[form["user"]] = Math.Max(0, Math.Min(5, int.Parse(form["rating"])));
			return "" + room.rating;
		case "/api/get_rooms/top_rated":
			return list(rooms.OrderByDescending(r => r.rating).ThenBy(r => r.id));
		case "/api/get_rooms/top_downloaded":
			return list(rooms.OrderByDescending(r => r.downloads).ThenBy(r => r.id));
		case "/api/get_rooms/recently_created":
			return list(rooms.OrderByDescending(r => r.id));
		case "/api/get_rooms/recently_modified":
			return list(rooms.OrderByDescending(r => r.modified));
		case "/api/get_rooms/random":
			return list(rooms.OrderBy(r => random.Next()));
		case "/api/get_rooms/search":
			return list(rooms.Where(r => r.title.IndexOf(query["search"] ?? "", StringComparison.OrdinalIgnoreCase) >= 0));
		case "/api/get_rooms":
			string[] ids = form.GetValues("id[]") ?? new string[0];
			return full(rooms.Where(r => ids.Contains("" + r.id)));
		case "/api/get_rooms/for_owner":
			return string.Join("&", rooms.Where(r => r.owner == query["owner"]).Select(r => r.id + "|" + r.title + "|" + r.rating + "|" + r.downloads));
		case "/api/get_rooms/my_shares":
			return full(rooms.Where(r => r.owner == query["owner"]));
		case "/api/game_ads":
			string file = Path.Combine(AppContext.BaseDirectory, "games.json");
			IEnumerable<Dictionary<string, JsonElement>> games = JsonSerializer.Deserialize<List<Dictionary<string, JsonElement>>>(File.ReadAllText(file))
				.Where(g => g["key"].GetString() != query["game_key"]);
			return JsonSerializer.Serialize(games.Select(g => g.ToDictionary(p => p.Key, p => p.Value.ValueKind == JsonValueKind.String && p.Value.GetString().StartsWith("/") ? url + p.Value.GetString() : (object)p.Value)));
		case "/api/game_ad_click":
			return "ok";
		}
		status = 404;
		return "not found";
	}
}
