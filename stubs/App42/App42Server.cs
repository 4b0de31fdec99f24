// Stand-in for App42 (the game's server): one server in the process that stores users, documents, scores and files and runs the custom code,
// keeping them in a file in the data folder: read when it starts (its first request), written when a request changes them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace com.shephertz.app42.paas.sdk.csharp
{
	/// <summary>
	/// Users, documents, scores and files are kept in static fields of this process and in one JSON
	/// file under Host.dataPath, whereas the real App42 service keeps them on its servers. Each
	/// request runs at once on the caller's thread.
	/// </summary>
	public static class App42Server
	{
		internal class Doc
		{
			public string id;
			public JsonObject json;
			public string owner;
			public DateTime created;
			public DateTime updated;
		}

		internal class Entry
		{
			public string user;
			public double value;
			public string scoreId;
			public DateTime created;
			public long seq;
			public string nick;
			public string lan;
			public string level;
		}

		internal class FileEntry
		{
			public string name;
			public string user;
			public string type;
			public string description;
			public byte[] data;
		}

		static Dictionary<string, string[]> users = new Dictionary<string, string[]>();	// name -> password, email
		static Dictionary<string, List<Doc>> docs = new Dictionary<string, List<Doc>>();	// "db/collection"
		static Dictionary<string, Dictionary<string, Entry>> games = new Dictionary<string, Dictionary<string, Entry>>();
		static Dictionary<string, FileEntry> files = new Dictionary<string, FileEntry>();	// "user/name"
		static long seq;
		static bool started;
		static string written;

		static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		static readonly JsonSerializerOptions fileOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, IncludeFields = true };

		class State
		{
			public Dictionary<string, string[]> users = new Dictionary<string, string[]>();
			public Dictionary<string, List<Doc>> docs = new Dictionary<string, List<Doc>>();
			public Dictionary<string, Dictionary<string, Entry>> games = new Dictionary<string, Dictionary<string, Entry>>();
			public Dictionary<string, FileEntry> files = new Dictionary<string, FileEntry>();
			public long seq;
		}

		static string StatePath { get { return Path.Combine(UnityEngine.Host.dataPath, "app42server.json"); } }

		static void Save()
		{
			string text = JsonSerializer.Serialize(new State { users = users, docs = docs, games = games, files = files, seq = seq }, fileOptions);
			if (text != written)
			{
				System.IO.File.WriteAllText(StatePath, text);
				written = text;
			}
		}

		// ---- for tests and the start program

		// The server starts: it takes what it kept in the data folder, or starts empty.
		public static void Load()
		{
			started = true;
			written = System.IO.File.Exists(StatePath) ? System.IO.File.ReadAllText(StatePath) : null;
			State s = written != null ? JsonSerializer.Deserialize<State>(written, fileOptions) : new State();
			users = s.users;
			docs = s.docs;
			games = s.games;
			files = s.files;
			seq = s.seq;
			if (written != null)
			{
				Console.WriteLine("App42: server data read from " + StatePath + ": " + users.Count + " users, " + docs.Values.Sum(l => l.Count) + " documents");
			}
		}

		public static void Reset()
		{
			users.Clear();
			docs.Clear();
			games.Clear();
			files.Clear();
			seq = 0;
		}

		public static IList<string> UserNames()
		{
			return users.Keys.ToList();
		}

		// The documents of one collection as JSON text (without _id), in insertion order.
		public static IList<string> Documents(string db, string collection)
		{
			return Coll(db, collection).Select(d => Text(d.json)).ToList();
		}

		// A game's scores, best first: user name and value.
		public static IList<KeyValuePair<string, double>> Scores(string game)
		{
			return Sorted(game).Select(e => new KeyValuePair<string, double>(e.user, e.value)).ToList();
		}

		// 1-based rank of the user in the game, 0 when the user has no score there.
		public static int Rank(string game, string user)
		{
			List<Entry> list = Sorted(game);
			return list.FindIndex(e => e.user == user) + 1;
		}

		// ---- delivery

		// Runs the request now; the answer or the fault reaches the callback a frame later, once what the
		// caller switched on has started (a real answer takes longer than a frame).
		internal static void Send(App42CallBack cb, Func<object> work)
		{
			object result = null;
			App42Exception error = null;
			// A lost connection is imitated only through Host.offline. The request is then not
			// run, and the fault carries HTTP and app codes 0.
			if (UnityEngine.Host.offline)
			{
				error = Fault(0, 0, "Network error", "The server cannot be reached.");
			}
			else
			{
				if (!started)
				{
					Load();
				}
				try
				{
					result = work();
					// The file is rewritten after each request that does not fault, unless its
					// text is unchanged.
					Save();
				}
				catch (App42Exception e)
				{
					error = e;
				}
			}
			if (cb == null)
			{
				return;
			}
			UnityEngine.Host.Post(() => UnityEngine.Host.Post(() =>
			{
				try
				{
					if (error != null)
					{
						cb.OnException(error);
					}
					else
					{
						cb.OnSuccess(result);
					}
				}
				catch (Exception e)
				{
					Console.WriteLine("App42: callback " + cb.GetType().Name + " threw " + e.GetType().Name + ": " + e.Message);
				}
			}));
		}

		internal static App42Exception Fault(int http, int app, string message, string details)
		{
			Console.WriteLine("App42: " + app + " " + details);
			JsonObject fault = new JsonObject
			{
				["httpErrorCode"] = http.ToString(),
				["appErrorCode"] = app.ToString(),
				["message"] = message,
				["details"] = details
			};
			return new App42Exception(Text(new JsonObject { ["app42Fault"] = fault }), http, app);
		}

		// ---- users

		internal static void CreateUser(string name, string password, string email)
		{
			if (users.ContainsKey(name))
			{
				throw Fault(400, 2001, "Bad Request", "The request parameters are invalid. Username '" + name + "' already exists.");
			}
			users[name] = new string[] { password, email };
		}

		internal static string Authenticate(string name, string password)
		{
			string[] u;
			if (!users.TryGetValue(name, out u))
			{
				throw Fault(404, 2002, "Not Found", "User by the name '" + name + "' does not exist.");
			}
			if (u[0] != password)
			{
				throw Fault(401, 2003, "Unauthorized", "UserName/Password did not match. Authentication Failed.");
			}
			Console.WriteLine("App42: user " + name + " signed in");
			return u[1];
		}

		// ---- documents

		static List<Doc> Coll(string db, string collection)
		{
			List<Doc> list;
			if (!docs.TryGetValue(db + "/" + collection, out list))
			{
				list = new List<Doc>();
				docs[db + "/" + collection] = list;
			}
			return list;
		}

		internal static JsonObject ParseObject(string json)
		{
			JsonObject o = null;
			try
			{
				o = JsonNode.Parse(json) as JsonObject;
			}
			catch (JsonException)
			{
			}
			if (o == null)
			{
				throw Fault(400, 1400, "Bad Request", "Passed JSON string is not valid.");
			}
			return o;
		}

		internal static string Text(JsonNode node)
		{
			return node.ToJsonString(jsonOptions);
		}

		// A field's value as text: strings as they are, other values as their JSON.
		internal static string Str(JsonNode node)
		{
			if (node == null)
			{
				return null;
			}
			string s;
			if (node is JsonValue v && v.TryGetValue(out s))
			{
				return s;
			}
			return node.ToJsonString();
		}

		internal static Doc Insert(string db, string collection, JsonObject json)
		{
			seq++;
			Doc d = new Doc { id = seq.ToString("x24"), json = json, owner = "", created = DateTime.UtcNow, updated = DateTime.UtcNow };
			Coll(db, collection).Add(d);
			return d;
		}

		internal static List<Doc> FindByKeyValue(string db, string collection, string key, string value)
		{
			List<Doc> found = Coll(db, collection).Where(d => Str(d.json[key]) == value).ToList();
			if (found.Count == 0)
			{
				throw Fault(404, 2601, "Not Found", "No document by the key '" + key + "' and value '" + value + "' exists.");
			}
			return found;
		}

		internal static List<Doc> UpdateByKeyValue(string db, string collection, string key, string value, JsonObject json)
		{
			List<Doc> found = FindByKeyValue(db, collection, key, value);
			foreach (Doc d in found)
			{
				d.json = (JsonObject)json.DeepClone();
				d.updated = DateTime.UtcNow;
			}
			return found;
		}

		static Doc Upsert(string db, string collection, string key, string value, JsonObject json)
		{
			Doc d = Coll(db, collection).Find(x => Str(x.json[key]) == value);
			if (d == null)
			{
				return Insert(db, collection, json);
			}
			d.json = json;
			d.updated = DateTime.UtcNow;
			return d;
		}

		// ---- scores

		static Dictionary<string, Entry> Game(string game)
		{
			Dictionary<string, Entry> g;
			if (!games.TryGetValue(game, out g))
			{
				g = new Dictionary<string, Entry>();
				games[game] = g;
			}
			return g;
		}

		static List<Entry> Sorted(string game)
		{
			Dictionary<string, Entry> g;
			if (!games.TryGetValue(game, out g))
			{
				return new List<Entry>();
			}
			return g.Values.OrderByDescending(e => e.value).ThenBy(e => e.seq).ToList();
		}

		// The user's score and rank in a game, as GetUserRanking answers.
		internal static Entry UserRanking(string game, string user, out int rank)
		{
			if (!games.ContainsKey(game))
			{
				throw Fault(404, 3002, "Not Found", "Game with the name '" + game + "' does not exist.");
			}
			rank = Rank(game, user);
			if (rank == 0)
			{
				throw Fault(404, 3013, "Not Found", "Scores for the user '" + user + "' do not exist.");
			}
			return games[game][user];
		}

		static Entry SetScore(string game, string user, double value, bool keepBest)
		{
			Dictionary<string, Entry> g = Game(game);
			Entry e;
			if (!g.TryGetValue(user, out e))
			{
				seq++;
				e = new Entry { user = user, value = value, scoreId = seq.ToString("x24"), created = DateTime.UtcNow, seq = seq };
				g[user] = e;
			}
			else if (!keepBest || value > e.value)
			{
				if (value != e.value)
				{
					seq++;
					e.seq = seq;
				}
				e.value = value;
			}
			return e;
		}

		// ---- files

		internal static FileEntry Upload(string name, string user, string path, string type, string description)
		{
			if (!System.IO.File.Exists(path))
			{
				throw Fault(400, 1400, "Bad Request", "File '" + path + "' cannot be read.");
			}
			if (files.ContainsKey(user + "/" + name))
			{
				throw Fault(400, 2100, "Bad Request", "File with the name '" + name + "' already exists.");
			}
			FileEntry f = new FileEntry { name = name, user = user, type = type, description = description, data = System.IO.File.ReadAllBytes(path) };
			files[user + "/" + name] = f;
			return f;
		}

		// ---- custom code

		const string DB = "WW1DB";
		const string USERS = "Users";
		const string RANKS = "Ranks";
		const int BOARD_ROWS = 50;

		internal static JsonObject RunCustomCode(string name, JsonObject body)
		{
			// Only these three names run here, as C#. Any other custom code name faults with 404
			// and app code 1404.
			switch (name)
			{
			case "UpdateDocumentByKeyValue":
				return UpdateUserDocument(body);
			case "AppVersionCheck":
				return AppVersionCheck();
			case "RankUpdate":
				return RankUpdate(body);
			}
			throw Fault(404, 1404, "Not Found", "Custom code '" + name + "' does not exist.");
		}

		static JsonObject Object(JsonNode node)
		{
			if (node is JsonObject o)
			{
				return (JsonObject)o.DeepClone();
			}
			string s = Str(node);
			if (s == null)
			{
				throw Fault(400, 1400, "Bad Request", "A JSON document is missing.");
			}
			return ParseObject(s);
		}

		// {ver, dbName, collection, user}: stores the user document under its UUID; answers the stored document.
		static JsonObject UpdateUserDocument(JsonObject body)
		{
			string db = Str(body["dbName"]) ?? DB;
			string collection = Str(body["collection"]) ?? USERS;
			JsonObject user = Object(body["user"]);
			string uuid = Str(user["UUID"]);
			if (uuid == null)
			{
				throw Fault(400, 1400, "Bad Request", "The user document has no UUID.");
			}
			Upsert(db, collection, "UUID", uuid, (JsonObject)user.DeepClone());
			return user;
		}

		// Answers the settings file, every value as a string.
		static JsonObject AppVersionCheck()
		{
			// The version check answers from a settings file beside the program and faults with
			// 500 when that file is missing.
			string path = Path.Combine(AppContext.BaseDirectory, "App42", "App42Server.json");
			if (!System.IO.File.Exists(path))
			{
				throw Fault(500, 1500, "Internal Server Error", "Server settings are missing.");
			}
			JsonObject settings = ParseObject(System.IO.File.ReadAllText(path));
			JsonObject answer = new JsonObject();
			foreach (KeyValuePair<string, JsonNode> kv in settings)
			{
				answer[kv.Key] = Str(kv.Value);
			}
			return answer;
		}

		// Same as Constant.NowWeekRankName: the UTC Monday of this week (Sunday ends the week).
		static string NowWeek()
		{
			DateTime now = DateTime.UtcNow;
			return now.AddDays(-(((int)now.DayOfWeek + 6) % 7)).ToString("yyyy-MM-dd");
		}

		// {rankName, userName, score, rankNameNation, userNameNation, NowRaknName, LastRaknName}.
		// Players keep their best score of the week (global board and their country's board); a nation's
		// score is the sum of its players' bests. Each board is also written as a "Ranks" document.
		static JsonObject RankUpdate(JsonObject body)
		{
			string rankName = Str(body["rankName"]) ?? "ww1-global-all";
			string nationName = Str(body["rankNameNation"]) ?? "ww1-nation-rank";
			string user = Str(body["userName"]);
			string week = Str(body["NowRaknName"]) ?? NowWeek();
			double score;
			if (user == null || !double.TryParse(Str(body["score"]), NumberStyles.Float, CultureInfo.InvariantCulture, out score))
			{
				throw Fault(400, 1400, "Bad Request", "userName and score are required.");
			}

			Doc userDoc = Coll(DB, USERS).Find(d => Str(d.json["UUID"]) == user);
			string nick = userDoc != null ? Str(userDoc.json["nick"]) : null;
			string lan = Str(body["userNameNation"]) ?? (userDoc != null ? Str(userDoc.json["Lan"]) : null) ?? "UN";
			string level = userDoc != null ? Str(userDoc.json["group"]) : null;

			string global = rankName + week;
			string country = lan + week;
			string nation = nationName + week;

			foreach (string game in new string[] { global, country })
			{
				Entry e = SetScore(game, user, score, true);
				e.nick = nick ?? user;
				e.lan = lan;
				e.level = level ?? "0";
			}
			double nationScore = Game(country).Values.Sum(e => e.value);
			SetScore(nation, lan, nationScore, false).lan = lan;

			WriteBoard(global, global, true);
			WriteBoard(country, country, true);
			WriteBoard(nation, nation, false);
			WriteBoard("CreateTopFly", global, true);

			return new JsonObject
			{
				["week"] = week,
				["score"] = Num(Game(global)[user].value),
				["rank"] = Rank(global, user).ToString(),
				["nationScore"] = Num(nationScore)
			};
		}

		static string Num(double v)
		{
			return v.ToString(CultureInfo.InvariantCulture);
		}

		// {key:key, "CNT":n, then per row i: players "nick{i}","Lan{i}","score{i}","uuid{i}","level{i}"; nations "Lan{i}","score{i}"}.
		static void WriteBoard(string key, string game, bool players)
		{
			List<Entry> list = Sorted(game).Take(BOARD_ROWS).ToList();
			JsonObject doc = new JsonObject { [key] = key, ["CNT"] = list.Count.ToString() };
			for (int i = 0; i < list.Count; i++)
			{
				Entry e = list[i];
				if (players)
				{
					doc["nick" + i] = e.nick;
				}
				doc["Lan" + i] = e.lan;
				doc["score" + i] = Num(e.value);
				if (players)
				{
					doc["uuid" + i] = e.user;
					doc["level" + i] = e.level;
				}
			}
			Upsert(DB, RANKS, key, key, doc);
		}
	}
}
