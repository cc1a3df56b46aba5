// A stand-in for the game's web server. The scripts POST forms to game-server.example,
// gameserver.example, timeserver.example, coupons.example, shop-server.example and
// slots-api.example; the game reaches this one server as its HTTP proxy, and it answers by path
// alone, as Answer below lists. It is a plain HTTP/1.1 server on a TcpListener, bound
// to 127.0.0.1, one request per connection.
//
// Its data is data.json beside it. What players send (tournament rows, coupon uses, spin
// diagnostics) is kept in memory. Every answer is computed from the data, the request and the
// clock, and is plain text with no trailing newline.
//
// Times are US Eastern, written Y-M-D-h-m-s with no zero padding, 24-hour. Each of the five
// tournaments runs for the Eastern day: its ID is that day's date and its slot (202512131 is slot 1
// on 2025-12-13), it ends at 23:59:59, and a row in it is finalized once the day is over or the
// player has sent set_final_player_position.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
	public class Tournament
	{
		public int Level { get; set; }
		public long Prize { get; set; }
		public long Fee { get; set; }
		public int Turns { get; set; }
		public long Gold { get; set; }
	}

	public class Coupon
	{
		public string Code { get; set; }
		public string Type { get; set; }
		public long Amount { get; set; }
		public string Expires { get; set; }
		public int Uses { get; set; }
	}

	public class Message
	{
		public int Id { get; set; }
		public string Text { get; set; }
	}

	public class Data
	{
		public double Threshold { get; set; }
		public List<int> GoldMultipliers { get; set; }
		public List<Tournament> Tournaments { get; set; }
		public List<Coupon> Coupons { get; set; }
		public List<Message> Messages { get; set; }
	}

	// One player's row in one tournament.
	public class Row
	{
		public string Name;
		public string Avatar;
		public long Score;
		public bool Final;
		public bool Seen;
		public DateTime Updated;
	}

	public class Server
	{
		Data data;
		TcpListener listener;
		readonly object gate = new object();
		public readonly Dictionary<string, List<Row>> rows = new Dictionary<string, List<Row>>();
		readonly Dictionary<string, int> couponUses = new Dictionary<string, int>();
		public readonly Dictionary<string, long> spins = new Dictionary<string, long>();
		readonly HashSet<string> guestNames = new HashSet<string>();

		public int Port { get; private set; }

		static void Main(string[] args)
		{
			int port = int.Parse(args[0]);
			Server server = Start(port);
			Console.WriteLine("game server on 127.0.0.1:" + server.Port);
			// Serves until the process is killed.
			Thread.Sleep(Timeout.Infinite);
		}

		// Port 0 picks a free loopback port; Port tells which.
		public static Server Start(int port)
		{
			Server server = new Server();
			string path = Path.Combine(AppContext.BaseDirectory, "data.json");
			JsonSerializerOptions options = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower };
			server.data = JsonSerializer.Deserialize<Data>(File.ReadAllText(path), options);
			server.listener = new TcpListener(IPAddress.Loopback, port);
			server.listener.Start();
			server.Port = ((IPEndPoint)server.listener.LocalEndpoint).Port;
			Task.Run(server.AcceptLoop);
			return server;
		}

		async Task AcceptLoop()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = await listener.AcceptTcpClientAsync();
				}
				catch (Exception)
				{
					return;
				}
				_ = Task.Run(() => Serve(client));
			}
		}

		// Reads the request line, the headers and a Content-Length body, answers, and closes.
		void Serve(TcpClient client)
		{
			using (client)
			{
				try
				{
					NetworkStream stream = client.GetStream();
					stream.ReadTimeout = 10000;
					List<byte> head = new List<byte>();
					while (head.Count < 4 || head[head.Count - 4] != '\r' || head[head.Count - 3] != '\n' || head[head.Count - 2] != '\r' || head[head.Count - 1] != '\n')
					{
						int b = stream.ReadByte();
						if (b < 0 || head.Count > 65536)
						{
							return;
						}
						head.Add((byte)b);
					}
					string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split("\r\n");
					string[] requestLine = lines[0].Split(' ');
					if (requestLine.Length < 2)
					{
						return;
					}
					int length = 0;
					foreach (string line in lines.Skip(1))
					{
						int colon = line.IndexOf(':');
						if (colon < 0)
						{
							continue;
						}
						string name = line.Substring(0, colon).Trim().ToLowerInvariant();
						string value = line.Substring(colon + 1).Trim();
						if (name == "content-length")
						{
							length = int.Parse(value);
						}
					}
					byte[] body = new byte[length];
					int read = 0;
					while (read < length)
					{
						int n = stream.Read(body, read, length - read);
						if (n <= 0)
						{
							return;
						}
						read += n;
					}

					// The proxy form names the whole address; the path alone routes.
					string target = requestLine[1];
					if (target.StartsWith("http://"))
					{
						target = new Uri(target).AbsolutePath;
					}

					string answer;
					lock (gate)
					{
						answer = Answer(target, ParseForm(Encoding.UTF8.GetString(body)));
					}
					string status = answer == null ? "404 Not Found" : "200 OK";
					byte[] text = Encoding.UTF8.GetBytes(answer ?? "not_found");
					byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + text.Length + "\r\nConnection: close\r\n\r\n");
					stream.Write(header, 0, header.Length);
					stream.Write(text, 0, text.Length);
				}
				catch (IOException)
				{
				}
				catch (SocketException)
				{
				}
			}
		}

		static Dictionary<string, string> ParseForm(string body)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int equals = pair.IndexOf('=');
				string name = equals < 0 ? pair : pair.Substring(0, equals);
				string value = equals < 0 ? string.Empty : pair.Substring(equals + 1);
				form[WebUtility.UrlDecode(name)] = WebUtility.UrlDecode(value);
			}
			return form;
		}

		static string Field(Dictionary<string, string> form, string name)
		{
			string value;
			return form.TryGetValue(name, out value) ? value : string.Empty;
		}

		static DateTime EasternNow()
		{
			return TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "America/New_York");
		}

		static string Stamp(DateTime t)
		{
			return t.Year + "-" + t.Month + "-" + t.Day + "-" + t.Hour + "-" + t.Minute + "-" + t.Second;
		}

		// A null answer is a path the server does not know.
		string Answer(string path, Dictionary<string, string> form)
		{
			DateTime now = EasternNow();
			switch (path)
			{
				case "/server_time_est.php":
					return Stamp(now);
				case "/get_threshold.php":
					return data.Threshold.ToString(CultureInfo.InvariantCulture);
				case "/slotbop_diag_update.php":
					return DiagUpdate(form);
				case "/set_player_position.php":
					return SetPlayerPosition(form, now);
				case "/get_player_positions.php":
					return GetPlayerPositions(form, now);
				case "/set_final_player_position.php":
					return SetFinalPlayerPosition(form);
				case "/get_tournaments.php":
					return GetTournament(form, now);
				case "/check_message_data.php":
					return CheckMessages();
				case "/get_final_tournament_data.php":
					return GetFinalTournamentData(form, now);
				case "/couponcheck.php":
					return CouponCheck(form, now);
				case "/get_data.php":
					return GetData(form);
			}
			return null;
		}

		string DiagUpdate(Dictionary<string, string> form)
		{
			long total;
			long sent;
			long.TryParse(Field(form, "total_spins"), out sent);
			spins.TryGetValue(Field(form, "slot_id"), out total);
			spins[Field(form, "slot_id")] = total + sent;
			return "success";
		}

		// The game sends the username "setup_guest" when it has no name yet; such a player gets a
		// new guest name, and the answer carries the name the row is kept under.
		string SetPlayerPosition(Dictionary<string, string> form, DateTime now)
		{
			string name = Field(form, "username");
			if (name == string.Empty || name == "setup_guest")
			{
				do
				{
					name = "Guest" + Random.Shared.Next(10000, 100000);
				}
				while (guestNames.Contains(name));
				guestNames.Add(name);
			}
			string id = Field(form, "tournament_id");
			if (!rows.ContainsKey(id))
			{
				rows[id] = new List<Row>();
			}
			Row row = rows[id].FirstOrDefault(r => r.Name == name);
			if (row == null)
			{
				row = new Row { Name = name };
				rows[id].Add(row);
			}
			long score;
			long.TryParse(Field(form, "score"), out score);
			row.Avatar = Field(form, "avatar_id");
			row.Score = score;
			row.Updated = now;
			return "success~" + name;
		}

		string SetFinalPlayerPosition(Dictionary<string, string> form)
		{
			Row row = FindRow(Field(form, "tournament_id"), Field(form, "username"));
			if (row == null)
			{
				return "not_found";
			}
			row.Final = true;
			return "success";
		}

		Row FindRow(string id, string name)
		{
			List<Row> list;
			if (name == string.Empty || !rows.TryGetValue(id, out list))
			{
				return null;
			}
			return list.FirstOrDefault(r => r.Name == name);
		}

		// Best score first; a tie keeps the earlier row ahead.
		List<Row> Ranked(string id)
		{
			List<Row> list;
			return rows.TryGetValue(id, out list) ? list.OrderByDescending(r => r.Score).ToList() : new List<Row>();
		}

		// The ID is the Eastern date and the slot, e.g. 202512131. Gives the tournament and its end,
		// or null for an ID of another form.
		Tournament FindTournament(string id, out DateTime end)
		{
			end = DateTime.MaxValue;
			int slot;
			DateTime day;
			if (id.Length < 9
				|| !DateTime.TryParseExact(id.Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day)
				|| !int.TryParse(id.Substring(8), out slot)
				|| slot < 1 || slot > data.Tournaments.Count)
			{
				return null;
			}
			end = day.Date.AddDays(1).AddSeconds(-1);
			return data.Tournaments[slot - 1];
		}

		// success~, then 7 rows of name~score~final_score~final_position~award (best first), then
		// the asking player's own row in the same form, the award-collected field, and the avatars
		// of those 8 rows. final_score is filled once the row is final or the tournament is over;
		// final_position and award once the tournament is over, when the best row takes the prize.
		string GetPlayerPositions(Dictionary<string, string> form, DateTime now)
		{
			string id = Field(form, "tournament_id");
			DateTime end;
			Tournament tournament = FindTournament(id, out end);
			bool ended = now > end;
			List<Row> ranked = Ranked(id);
			Row own = FindRow(id, Field(form, "username"));
			List<Row> shown = ranked.Take(7).ToList();
			while (shown.Count < 7)
			{
				shown.Add(null);
			}
			shown.Add(own);

			List<string> fields = new List<string> { "success" };
			foreach (Row row in shown)
			{
				if (row == null)
				{
					fields.AddRange(new string[5]);
					continue;
				}
				int rank = ranked.IndexOf(row) + 1;
				fields.Add(row.Name);
				fields.Add(row.Score.ToString());
				fields.Add(row.Final || ended ? row.Score.ToString() : string.Empty);
				fields.Add(ended ? rank.ToString() : string.Empty);
				fields.Add(ended ? (rank == 1 && tournament != null ? tournament.Prize : 0).ToString() : string.Empty);
			}
			fields.Add(own == null ? string.Empty : own.Seen ? "yes" : "no");
			fields.AddRange(shown.Select(r => r == null ? string.Empty : r.Avatar));
			return string.Join("~", fields);
		}

		// success~ID~LEVEL~START~END~PRIZE~FEE~TURNS~TGOLD~INFLAG for today's tournament in the
		// slot asked for.
		string GetTournament(Dictionary<string, string> form, DateTime now)
		{
			int slot;
			if (!int.TryParse(Field(form, "tournament_slot"), out slot) || slot < 1 || slot > data.Tournaments.Count)
			{
				return "no_tournament";
			}
			Tournament t = data.Tournaments[slot - 1];
			string id = now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + slot;
			DateTime end = now.Date.AddDays(1).AddSeconds(-1);
			bool inFlag = FindRow(id, Field(form, "username")) != null;
			return "success~" + id + "~" + t.Level + "~" + Stamp(now) + "~" + Stamp(end) + "~" + t.Prize + "~" + t.Fee + "~" + t.Turns + "~" + t.Gold + "~" + (inFlag ? "true" : "false");
		}

		// success~ID1~ID2~ID3~COUNT: the first three messages in the data and how many there are.
		string CheckMessages()
		{
			if (data.Messages.Count == 0)
			{
				return "no_messages";
			}
			List<string> fields = new List<string> { "success" };
			for (int i = 0; i < 3; i++)
			{
				fields.Add(i < data.Messages.Count ? data.Messages[i].Id.ToString() : string.Empty);
			}
			fields.Add(data.Messages.Count.ToString());
			return string.Join("~", fields);
		}

		// success~, then 10 records of ID~LEVEL~SCORE~POSITION~SEEN~AWARD~END~STATUS, one for each
		// tournament this username has a row in, the latest first. STATUS is finalized once the row
		// is final or the tournament is over, else open; AWARD is the prize for the best row of a
		// tournament that is over, else 0. A finalized record sent once is seen (SEEN yes) after.
		string GetFinalTournamentData(Dictionary<string, string> form, DateTime now)
		{
			string name = Field(form, "username");
			List<string> fields = new List<string> { "success" };
			List<string> played = rows.Keys.Where(id => FindRow(id, name) != null)
				.OrderByDescending(id => FindRow(id, name).Updated).Take(10).ToList();
			foreach (string id in played)
			{
				DateTime end;
				Tournament tournament = FindTournament(id, out end);
				bool ended = now > end;
				Row row = FindRow(id, name);
				int rank = Ranked(id).IndexOf(row) + 1;
				bool finalized = row.Final || ended;
				fields.Add(id);
				fields.Add(tournament == null ? string.Empty : tournament.Level.ToString());
				fields.Add(row.Score.ToString());
				fields.Add(rank.ToString());
				fields.Add(row.Seen ? "yes" : "no");
				fields.Add((ended && rank == 1 && tournament != null ? tournament.Prize : 0).ToString());
				fields.Add(tournament == null ? string.Empty : Stamp(end));
				fields.Add(finalized ? "finalized" : "open");
				if (finalized)
				{
					row.Seen = true;
				}
			}
			for (int i = played.Count; i < 10; i++)
			{
				fields.AddRange(new string[8]);
			}
			return string.Join("~", fields);
		}

		// RESULT~TYPE~AMOUNT. The form names no player, so a coupon is alreadyused once all of its
		// uses in the data are taken, by anyone.
		string CouponCheck(Dictionary<string, string> form, DateTime now)
		{
			string code = Field(form, "coupon");
			Coupon coupon = data.Coupons.FirstOrDefault(c => c.Code == code);
			if (coupon == null)
			{
				return "doesnotexist~none~0";
			}
			string rest = "~" + coupon.Type + "~" + coupon.Amount;
			DateTime expires = DateTime.ParseExact(coupon.Expires, "yyyy-MM-dd", CultureInfo.InvariantCulture);
			if (now.Date > expires)
			{
				return "expired" + rest;
			}
			int used;
			couponUses.TryGetValue(code, out used);
			if (used >= coupon.Uses)
			{
				return "alreadyused" + rest;
			}
			couponUses[code] = used + 1;
			return "success" + rest;
		}

		// get_action=get_gold_multipliers: success~M1~...~M7.
		string GetData(Dictionary<string, string> form)
		{
			if (Field(form, "get_action") != "get_gold_multipliers")
			{
				return "unknown_action";
			}
			return "success~" + string.Join("~", data.GoldMultipliers);
		}
	}
}
