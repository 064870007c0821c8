using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manager of the board scene "Plansza": builds the board of the current mode and level, turns the touched
/// tiles, lights the tiles joined to the server and, once every computer is lit, scores the level and goes
/// on to the next board. Also keeps the statistics and the nickname in a file.
/// </summary>
public class Plansza_Kierownik : MonoBehaviour
{
	// Set by Klikniecie.OnTouchDown: 1 a tile at klikX, klikY, 2 ButtonNext, 3 ButtonPrev.
	public static int klik, klikX, klikY;
	// Column of the flash frames, cycled 0-3.
	public static int UVindex;
	// Score pop-ups still running; the next board waits for 0.
	public static int UruchomioneAnimacje;
	public static Sprite[] CyfrySpritesy;

	static Oczko[,] plansza = new Oczko[0, 0];
	float uvCzas;
	bool rozwiazana;

	void Start()
	{
		CyfrySpritesy = Resources.LoadAll<Sprite>("Cyfry");
		Labirynt_Level_LoadScore();
		Punkty();
		Buduj();
	}

	void Update()
	{
		if (Time.time - uvCzas >= 0.1f)
		{
			UVindex = (UVindex + 1) % 4;
			uvCzas = Time.time;
		}
		if (klik == 1 && !rozwiazana)
			Obroc(klikX, klikY);
		if (klik == 2)
			ZmienPoziom(1);
		if (klik == 3)
			ZmienPoziom(-1);
		klik = 0;
		if (rozwiazana && UruchomioneAnimacje == 0)
			Buduj();
	}

	void Buduj()
	{
		foreach (Transform tr in transform)
			Destroy(tr.gameObject);
		rozwiazana = false;
		GameObject.Find("RobakNext").GetComponent<Renderer>().enabled = true;
		if (!Prezydent.GraFree)
		{
			string linia = Prezydent.LoadLevel(Prezydent.LevelAdv);
			int szer = int.Parse(linia.Substring(3, 2));
			int wys = int.Parse(linia.Substring(5, 2));
			plansza = new Oczko[szer, wys];
			for (int y = 0; y < wys; y++)
				for (int x = 0; x < szer; x++)
				{
					int i = 7 + 2 * (y * szer + x);
					Kafel(x, y, linia[i] - '0', linia[i + 1] - '0', 0);
				}
		}
		else
			Labirynt(Prezydent.LevelFree);
		Swiatlo(true);
	}

	/// <summary>
	/// A LevelFree x LevelFree maze dug from the server's cell; each cell's open walls give its tile's shape,
	/// turned at random.
	/// </summary>
	void Labirynt(int n)
	{
		Cell[,] komorki = new Cell[n, n];
		for (int x = 0; x < n; x++)
			for (int y = 0; y < n; y++)
				komorki[x, y] = new Cell();
		int sx = Random.Range(0, n), sy = Random.Range(0, n);
		Kop(komorki, sx, sy);
		plansza = new Oczko[n, n];
		for (int x = 0; x < n; x++)
			for (int y = 0; y < n; y++)
			{
				Cell c = komorki[x, y];
				int otwarte = Otwarte(c);
				int k = otwarte == 0 ? 5 : otwarte == 1 ? 4 : otwarte == 3 ? 1 : c.top == c.bottom ? 3 : 2;
				if (x == sx && y == sy)
					k = 0;
				for (int r = 0; r < 4; r++)
				{
					Oczko o = new Oczko();
					o.Krawedzie(k, r);
					o.Obroc_Krawedzie(r);
					if ((o.top || c.top) && (o.right || c.right) && (o.bottom || c.bottom) && (o.left || c.left))
					{
						Kafel(x, y, k, r, Random.Range(0, 4));
						break;
					}
				}
			}
	}

	static int Otwarte(Cell c)
	{
		return (c.top ? 0 : 1) + (c.right ? 0 : 1) + (c.bottom ? 0 : 1) + (c.left ? 0 : 1);
	}

	/// <summary>
	/// Digs to the unvisited neighbours in random order; a cell stops at three open walls, since no tile has
	/// four edges. A cell that nothing reaches stays closed: an empty tile.
	/// </summary>
	static void Kop(Cell[,] komorki, int x, int y)
	{
		int n = komorki.GetLength(0);
		int[] dx = { 0, 1, 0, -1 }, dy = { -1, 0, 1, 0 };
		int[] kolejnosc = { 0, 1, 2, 3 };
		for (int i = 3; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			int t = kolejnosc[i];
			kolejnosc[i] = kolejnosc[j];
			kolejnosc[j] = t;
		}
		Cell c = komorki[x, y];
		c.visited = true;
		foreach (int d in kolejnosc)
		{
			int nx = x + dx[d], ny = y + dy[d];
			if (Otwarte(c) == 3 || nx < 0 || ny < 0 || nx >= n || ny >= n || komorki[nx, ny].visited)
				continue;
			Cell s = komorki[nx, ny];
			if (d == 0) { c.top = false; s.bottom = false; }
			if (d == 1) { c.right = false; s.left = false; }
			if (d == 2) { c.bottom = false; s.top = false; }
			if (d == 3) { c.left = false; s.right = false; }
			Kop(komorki, nx, ny);
		}
	}

	/// <summary>
	/// The tile of shape k in rotation r, then turned by obrot; each tile but the empty one gets its cube,
	/// named xxxxyyyy, or K + xxxxyyyy for a computer, whose second material is its screen.
	/// </summary>
	void Kafel(int x, int y, int k, int r, int obrot)
	{
		Oczko o = new Oczko();
		o.ksztalt = k;
		o.rotacja = r;
		o.Krawedzie(k, r);
		o.Obroc_Krawedzie(r);
		o.Obroc_Rotacje(obrot);
		o.Obroc_Krawedzie(obrot);
		plansza[x, y] = o;
		if (k == 5)
			return;
		o.obiekt = GameObject.CreatePrimitive(PrimitiveType.Cube);
		o.obiekt.name = (k == 4 ? "K" : "") + x.ToString("0000") + y.ToString("0000");
		o.obiekt.transform.SetParent(transform);
		o.obiekt.transform.localPosition = new Vector3(x, -y, 0f);
		if (k == 4)
		{
			Renderer ren = o.obiekt.GetComponent<Renderer>();
			ren.materials = new Material[] { ren.material, ren.material };
		}
		o.obiekt.AddComponent<Klikniecie>().Repaint(Kat(o.rotacja));
	}

	/// <summary>A step of rotation is a quarter turn clockwise, which is negative about z.</summary>
	static float Kat(int rotacja)
	{
		return -90f * rotacja;
	}

	void Obroc(int x, int y)
	{
		Oczko o = plansza[x, y];
		float od = Kat(o.rotacja);
		o.Obroc_Rotacje(1);
		o.Obroc_Krawedzie(1);
		o.obiekt.GetComponent<Klikniecie>().RotacjaAnimacja(od, Kat(o.rotacja));
		if (Prezydent.GraFree)
			Prezydent.LiczbaKlikowFree++;
		else
			Prezydent.LiczbaKlikowAdv++;
		int komputery = Swiatlo(false);
		if (komputery > 0)
			Wygrana(komputery);
	}

	/// <summary>
	/// Lights the tiles joined to the server and sets the screens: all of them, or those whose state
	/// changed. Gives the number of computers when every one is lit, else 0.
	/// </summary>
	int Swiatlo(bool wszystkie)
	{
		bool[,] bylo = new bool[plansza.GetLength(0), plansza.GetLength(1)];
		for (int x = 0; x < plansza.GetLength(0); x++)
			for (int y = 0; y < plansza.GetLength(1); y++)
			{
				bylo[x, y] = plansza[x, y].swieci;
				plansza[x, y].swieci = false;
			}
		for (int x = 0; x < plansza.GetLength(0); x++)
			for (int y = 0; y < plansza.GetLength(1); y++)
				if (plansza[x, y].ksztalt == 0)
					Zapal(x, y);
		int komputery = 0, ciemne = 0;
		for (int x = 0; x < plansza.GetLength(0); x++)
			for (int y = 0; y < plansza.GetLength(1); y++)
			{
				Oczko o = plansza[x, y];
				if (o.ksztalt != 4)
					continue;
				komputery++;
				if (!o.swieci)
					ciemne++;
				if (wszystkie || o.swieci != bylo[x, y])
				{
					if (o.swieci)
						o.obiekt.GetComponent<Klikniecie>().EkranON();
					else
						o.obiekt.GetComponent<Klikniecie>().EkranOFF();
				}
			}
		return ciemne == 0 ? komputery : 0;
	}

	/// <summary>From the server outward, through edges that meet on both sides.</summary>
	static void Zapal(int x, int y)
	{
		Oczko o = plansza[x, y];
		if (o.swieci)
			return;
		o.swieci = true;
		if (o.right && x + 1 < plansza.GetLength(0) && plansza[x + 1, y].left)
			Zapal(x + 1, y);
		if (o.left && x > 0 && plansza[x - 1, y].right)
			Zapal(x - 1, y);
		if (o.bottom && y + 1 < plansza.GetLength(1) && plansza[x, y + 1].top)
			Zapal(x, y + 1);
		if (o.top && y > 0 && plansza[x, y - 1].bottom)
			Zapal(x, y - 1);
	}

	public static bool CzySwieci(int x, int y)
	{
		return plansza[x, y].swieci;
	}

	/// <summary>
	/// The level is solved: the score pop-up, built as its prefab would be, with 10 points a computer and
	/// RobakNext as its target; the cured computers counted, the next level unlocked and saved.
	/// </summary>
	void Wygrana(int komputery)
	{
		rozwiazana = true;
		GameObject flesz = new GameObject("PunktyFlesz", typeof(ParticleSystem));
		PunktyFlesz pf = flesz.AddComponent<PunktyFlesz>();
		GameObject[] cyfry = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			cyfry[i] = new GameObject("Cyfra" + i, typeof(SpriteRenderer));
			cyfry[i].transform.SetParent(flesz.transform);
			cyfry[i].transform.localPosition = new Vector3(0.5f * i, 0f, 0f);
		}
		new GameObject("Animacja", typeof(Animation)).transform.SetParent(flesz.transform);
		pf.Cyfra0 = cyfry[0];
		pf.Cyfra1 = cyfry[1];
		pf.Cyfra2 = cyfry[2];
		pf.Cyfra3 = cyfry[3];
		UruchomioneAnimacje++;
		pf.Ustaw(1f, 10 * komputery, GameObject.Find("RobakNext"), Color.green);
		if (Prezydent.GraFree)
		{
			Prezydent.WyleczonychFree += komputery;
			Prezydent.LevelFree = Mathf.Min(Prezydent.LevelFree + 1, Prezydent.LastLevelFree);
		}
		else
		{
			Prezydent.WyleczonychAdv += komputery;
			// The shipped levels are numbered from 1, one a line.
			int ostatni = Mathf.Min((Resources.Load("lvls") as TextAsset).text.Split('\n').Length - 1, Prezydent.LastLevelAdv);
			Prezydent.LevelAdv = Mathf.Min(Prezydent.LevelAdv + 1, ostatni);
			Prezydent.OdkrytyPoziomAdv = Mathf.Max(Prezydent.OdkrytyPoziomAdv, Prezydent.LevelAdv);
		}
		Labirynt_Level_SaveScore();
	}

	/// <summary>The next or previous level, within those unlocked.</summary>
	void ZmienPoziom(int o)
	{
		if (!Prezydent.GraFree && Prezydent.LevelAdv + o >= 1 && Prezydent.LevelAdv + o <= Prezydent.OdkrytyPoziomAdv)
			Prezydent.LevelAdv += o;
		else if (Prezydent.GraFree && Prezydent.LevelFree + o >= Prezydent.rozmiar && Prezydent.LevelFree + o <= Prezydent.OdkrytyPoziomFree)
			Prezydent.LevelFree += o;
		else
			return;
		Labirynt_Level_SaveScore();
		Buduj();
	}

	public static void Punkty()
	{
		GameObject.Find("TextPunkty").GetComponent<Text>().text = Prezydent.Texty[26] + " " + (Prezydent.GraFree ? Prezydent.PunktyFree : Prezydent.PunktyAdv);
	}

	static string PlikWynikow()
	{
		return Path.Combine(Application.persistentDataPath, "wyniki");
	}

	public static void Labirynt_Level_SaveScore()
	{
		File.WriteAllLines(PlikWynikow(), new string[] {
			Prezydent.PunktyAdv.ToString(), Prezydent.WyleczonychAdv.ToString(), Prezydent.OszczednosciAdv.ToString(),
			Prezydent.OdkrytyPoziomAdv.ToString(), Prezydent.LiczbaKlikowAdv.ToString(), Prezydent.LevelAdv.ToString(),
			Prezydent.PunktyFree.ToString(), Prezydent.WyleczonychFree.ToString(), Prezydent.OszczednosciFree.ToString(),
			Prezydent.OdkrytyPoziomFree.ToString(), Prezydent.LiczbaKlikowFree.ToString(), Prezydent.LevelFree.ToString(),
			Prezydent.nickname });
	}

	/// <summary>No file leaves the defaults.</summary>
	public static void Labirynt_Level_LoadScore()
	{
		if (!File.Exists(PlikWynikow()))
			return;
		string[] w = File.ReadAllLines(PlikWynikow());
		Prezydent.PunktyAdv = long.Parse(w[0]);
		Prezydent.WyleczonychAdv = long.Parse(w[1]);
		Prezydent.OszczednosciAdv = long.Parse(w[2]);
		Prezydent.OdkrytyPoziomAdv = int.Parse(w[3]);
		Prezydent.LiczbaKlikowAdv = long.Parse(w[4]);
		Prezydent.LevelAdv = int.Parse(w[5]);
		Prezydent.PunktyFree = long.Parse(w[6]);
		Prezydent.WyleczonychFree = long.Parse(w[7]);
		Prezydent.OszczednosciFree = long.Parse(w[8]);
		Prezydent.OdkrytyPoziomFree = int.Parse(w[9]);
		Prezydent.LiczbaKlikowFree = long.Parse(w[10]);
		Prezydent.LevelFree = int.Parse(w[11]);
		Prezydent.nickname = w[12];
	}
}
