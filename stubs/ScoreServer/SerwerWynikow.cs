// Stand-in for the game's high-score server (punkty.php and czynik.php), which is not rebuilt: a small
// HTTP server on 127.0.0.1 that the game reaches through its proxy setting (http_proxy). It decodes the
// game's digit code, keeps the players' positions and best scores in memory while it runs, and ranks them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class SerwerWynikow
{
	// The game's alphabet: a character's code is its index here, in two digits.
	const string Znaki = "*0123456789-+_ .abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
	static readonly string[] Zakresy = { "World", "1000 km", "100 km", "10 km" };
	static readonly double[] Promienie = { double.MaxValue, 1000, 100, 10 };
	static readonly Dictionary<string, Gracz> gracze = new Dictionary<string, Gracz>();

	class Gracz
	{
		public string nazwa;
		public bool pozycja;
		public double lat, lng;
		public long free, adv;
	}

	public static TcpListener Uruchom(int port)
	{
		TcpListener sluchacz = new TcpListener(IPAddress.Loopback, port);
		sluchacz.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				TcpClient klient = await sluchacz.AcceptTcpClientAsync();
				_ = Task.Run(() => Obsluz(klient));
			}
		});
		return sluchacz;
	}

	/// <summary>One GET, its target a whole address (through a proxy) or a path.</summary>
	static void Obsluz(TcpClient klient)
	{
		using (klient)
		{
			NetworkStream strumien = klient.GetStream();
			StreamReader czytnik = new StreamReader(strumien, Encoding.ASCII);
			string[] zadanie = (czytnik.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(czytnik.ReadLine()))
			{
			}
			Uri adres = new Uri(new Uri("http://scores.example/"), zadanie.Length > 1 ? zadanie[1] : "/");
			string kod = adres.Query.TrimStart('?').Split('&').Where(p => p.StartsWith("param=")).Select(p => p.Substring(6)).FirstOrDefault() ?? "";
			string odpowiedz;
			lock (gracze)
				odpowiedz = adres.AbsolutePath == "/punkty.php" ? Punkty(kod) : adres.AbsolutePath == "/czynik.php" ? CzyNik(kod) : null;
			byte[] tresc = Encoding.UTF8.GetBytes(odpowiedz ?? "Not found");
			byte[] naglowek = Encoding.ASCII.GetBytes((odpowiedz == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK")
				+ "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + tresc.Length + "\r\nConnection: close\r\n\r\n");
			strumien.Write(naglowek);
			strumien.Write(tresc);
		}
	}

	static string Odkoduj(string kod)
	{
		StringBuilder tekst = new StringBuilder();
		for (int i = 0; i + 1 < kod.Length; i += 2)
		{
			if (!int.TryParse(kod.AsSpan(i, 2), out int x) || x >= Znaki.Length)
				return null;
			tekst.Append(Znaki[x]);
		}
		return kod.Length % 2 == 0 ? tekst.ToString() : null;
	}

	/// <summary>0 when no player holds the nickname, which is then this player's; 1 when one does.</summary>
	public static string CzyNik(string kod)
	{
		string nazwa = Odkoduj(kod);
		if (string.IsNullOrEmpty(nazwa))
			return " Error: the code does not decode";
		if (gracze.ContainsKey(nazwa))
			return "1";
		gracze[nazwa] = new Gracz { nazwa = nazwa };
		return "0";
	}

	/// <summary>
	/// Keeps the caller's position and best scores, then answers its eight ranges: the world and 1000,
	/// 100 and 10 km round the caller, for Free, then for Adventure; each RANGE|PLACE|NAME|POINTS|...|
	/// with the top five and the caller's place.
	/// </summary>
	public static string Punkty(string kod)
	{
		if (kod.Length < 2 || !kod.All(char.IsAsciiDigit))
			return " Error: not a code";
		if (kod.Take(kod.Length - 1).Sum(c => c - '0') % 10 != kod[^1] - '0')
			return " Error: wrong check digit";
		string t = Odkoduj(kod.Substring(0, kod.Length - 1));
		if (t == null || t.Length != 64 || !(t.Substring(1, 11) + t.Substring(13, 11)).All(char.IsAsciiDigit)
			|| !long.TryParse(t.AsSpan(44, 10).Trim(), out long free) || !long.TryParse(t.AsSpan(54, 10).Trim(), out long adv))
			return " Error: the code does not decode";
		string nazwa = t.Substring(24, 20).TrimEnd();
		if (!gracze.TryGetValue(nazwa, out Gracz ja))
			gracze[nazwa] = ja = new Gracz { nazwa = nazwa };
		ja.pozycja = true;
		ja.lat = Stopnie(t.Substring(0, 12));
		ja.lng = Stopnie(t.Substring(12, 12));
		ja.free = Math.Max(ja.free, free);
		ja.adv = Math.Max(ja.adv, adv);
		StringBuilder odp = new StringBuilder(" Dane#");
		foreach (Func<Gracz, long> pkt in new Func<Gracz, long>[] { g => g.free, g => g.adv })
			for (int z = 0; z < 4; z++)
			{
				List<Gracz> zakres = gracze.Values.Where(g => g.pozycja && Odleglosc(ja, g) <= Promienie[z])
					.OrderByDescending(pkt).ThenBy(g => g.nazwa, StringComparer.Ordinal).ToList();
				odp.Append(Zakresy[z]).Append('|').Append(zakres.IndexOf(ja) + 1).Append('|');
				foreach (Gracz g in zakres.Take(5))
					odp.Append(g.nazwa).Append('|').Append(pkt(g)).Append('|');
				odp.Append('#');
			}
		return odp.ToString();
	}

	/// <summary>A sign, five digits of degrees and six of their fraction.</summary>
	static double Stopnie(string s)
	{
		double stopnie = int.Parse(s.Substring(1, 5)) + int.Parse(s.Substring(6, 6)) / 1e6;
		return s[0] == '-' ? -stopnie : stopnie;
	}

	/// <summary>Kilometres along the Earth's surface.</summary>
	static double Odleglosc(Gracz a, Gracz b)
	{
		double r = Math.PI / 180;
		double h = Math.Pow(Math.Sin((b.lat - a.lat) * r / 2), 2) + Math.Cos(a.lat * r) * Math.Cos(b.lat * r) * Math.Pow(Math.Sin((b.lng - a.lng) * r / 2), 2);
		return 2 * 6371 * Math.Asin(Math.Sqrt(Math.Min(1, h)));
	}
}
