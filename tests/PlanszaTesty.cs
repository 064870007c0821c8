/*
 * Plays the board scene through Scena as a player would. Gra.Tytul starts at the title with fresh
 * defaults, a mode command loads the board, and Dotknij commands touch tiles by name, each
 * followed by frames that settle the turn. The tiles are the children of Plansza, named with an
 * optional K and two four-digit numbers that the free-game test reads as grid coordinates.
 * Assertions read tile angles, CzySwieci, one screen pixel of a tile and Prezydent's statistics.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlanszaTesty
{
	/// <summary>The board scene of the mode, loaded from the title as a player does.</summary>
	static void Plansza(string tryb = "LoadAdvancedGame")
	{
		Gra.Tytul();
		Gra.Graj(tryb);
	}

	/// <summary>
	/// Sorted, so the expected arrays do not depend on the order in which the children were added.
	/// </summary>
	static string[] Kafle() => Scena.Obiekt("Plansza").transform.Cast<Transform>().Select(t => t.name).OrderBy(n => n).ToArray();
	static float Kat(string kafel) => Scena.Obiekt(kafel).transform.eulerAngles.z;
	/// <summary>
	/// Samples the pixel at x 0, y 39 of the texture on the tile's second material. GetPixel clamps
	/// coordinates that lie outside the texture to its edge.
	/// </summary>
	static Color Ekran(string kafel) => Scena.Obiekt(kafel).GetComponent<Renderer>().materials[1].mainTexture.GetPixel(0, 39);

	static void Dotknij(string kafel, int razy)
	{
		for (int i = 0; i < razy; i++)
			Gra.Graj("Dotknij " + kafel);
	}

	[Fact]
	public void Przygoda_buduje_poziom_z_lvls_oswietla_od_serwera_i_ustawia_ekrany()
	{
		Plansza();
		Assert.Equal(new[] { "00010001", "K00000001", "K00010002", "K00020001" }, Kafle());
		Assert.Equal(270f, Kat("00010001"));
		Assert.Equal(180f, Kat("K00020001"));
		Assert.True(Plansza_Kierownik.CzySwieci(1, 1));
		Assert.False(Plansza_Kierownik.CzySwieci(0, 1));
		Color ekran = Ekran("K00000001");
		Assert.True(ekran.r > 0.5f && ekran.g < 0.1f);
		Texture2D tekstura = Scena.Obiekt("K00000001").GetComponent<Renderer>().materials[1].mainTexture;
		// Walks all 64 × 40 pixels row by row (x = i % 64, y = i / 64) looking for at least one
		// white pixel.
		Assert.Contains(Color.white, Enumerable.Range(0, 64 * 40).Select(i => tekstura.GetPixel(i % 64, i / 64)));
		Assert.Equal("Score: 0", Gra.Tekst("TextPunkty"));

		// Over 25 frames (0.5 s), UVindex is expected to take each of the values 0 to 3 and no
		// other.
		HashSet<int> uv = new HashSet<int>();
		for (int i = 0; i < 25; i++)
		{
			Gra.Klatki(1);
			uv.Add(Plansza_Kierownik.UVindex);
		}
		Assert.Equal(new HashSet<int> { 0, 1, 2, 3 }, uv);
	}

	[Fact]
	public void Wolna_gra_buduje_labirynt_LevelFree_na_LevelFree()
	{
		Gra.Tytul();
		Prezydent.LevelFree = 6;
		Gra.Graj("LoadFreeGame");
		string[] kafle = Kafle();
		// Both four-digit parts of each name, after any leading K, must lie in 0 to 5, so
		// LevelFree 6 gives a 6 × 6 grid of 30 to 36 tiles.
		Assert.All(kafle, k => Assert.InRange(int.Parse(k.TrimStart('K').Substring(0, 4)), 0, 5));
		Assert.All(kafle, k => Assert.InRange(int.Parse(k.TrimStart('K').Substring(4, 4)), 0, 5));
		Assert.InRange(kafle.Length, 30, 36);
		Assert.Contains(kafle, k => k.StartsWith("K"));
	}

	[Fact]
	public void Dotkniecie_obraca_kafel_o_cwierc_liczy_klik_i_zmienia_ekran()
	{
		Plansza();
		// The touch is sent without settling. Three frames in, the angle is expected strictly
		// between 270 and 360 and the turn unfinished. Scena.Klatki then settles it at exactly
		// 270.
		Scena.Wykonaj("Dotknij K00000001");
		Gra.Klatki(3);
		Assert.InRange(Kat("K00000001"), 271f, 359f);
		Assert.False(Scena.Obiekt("K00000001").GetComponent<Klikniecie>().SkonczonyObrot());
		Scena.Klatki();
		Assert.Equal(270f, Kat("K00000001"));
		Assert.Equal(1, Prezydent.LiczbaKlikowAdv);

		Dotknij("K00000001", 2);
		// Two more quarter turns take the tile from 270 to 90. The test pairs this tile with place
		// (0, 1), which now lights and turns its screen pixel green.
		Assert.Equal(90f, Kat("K00000001"));
		Assert.True(Plansza_Kierownik.CzySwieci(0, 1));
		Color ekran = Ekran("K00000001");
		Assert.True(ekran.g > 0.3f && ekran.r < 0.2f);
	}

	[Fact]
	public void Krawedzie_ktore_stykaja_sie_z_jednej_strony_nie_swieca()
	{
		Plansza();
		// Turning only K00020001 leaves (2, 1) dark. It lights once its neighbour 00010001 has
		// been turned as well.
		Dotknij("K00020001", 3);
		Assert.False(Plansza_Kierownik.CzySwieci(2, 1));
		Dotknij("00010001", 3);
		Assert.True(Plansza_Kierownik.CzySwieci(2, 1));
	}

	[Fact]
	public void Rozwiazany_poziom_daje_punkty_wybucha_robak_odkrywa_i_zapisuje_nastepny()
	{
		Plansza();
		Dotknij("K00000001", 3);
		Dotknij("00010001", 3);
		Dotknij("K00020001", 3);
		Dotknij("K00010002", 1);
		// The last touch is sent without settling. One frame later the flash has started: leading
		// digit hidden, Cyfra2 showing 3, points not yet added, while WyleczonychAdv is already 3.
		Scena.Wykonaj("Dotknij K00010002");
		Gra.Klatki(1);
		Assert.Equal(1, Plansza_Kierownik.UruchomioneAnimacje);
		Assert.False(Scena.Obiekt("Cyfra0").activeSelf);
		Assert.Equal("3", Scena.Obiekt("Cyfra2").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0, Prezydent.PunktyAdv);
		Assert.Equal(3, Prezydent.WyleczonychAdv);

		// After 55 more frames the 30 points are added and shown, while RobakNext is hidden and
		// its particles are playing.
		Gra.Klatki(55);
		Assert.Equal(30, Prezydent.PunktyAdv);
		Assert.Equal("Score: 30", Gra.Tekst("TextPunkty"));
		Assert.False(Scena.Obiekt("RobakNext").GetComponent<Renderer>().enabled);
		Assert.True(Scena.Obiekt("RobakNext").GetComponent<ParticleSystem>().isPlaying);

		Scena.Klatki();
		Assert.Null(Scena.Obiekt("PunktyFlesz"));
		Assert.Equal(0, Plansza_Kierownik.UruchomioneAnimacje);
		Assert.True(Scena.Obiekt("RobakNext").GetComponent<Renderer>().enabled);
		Assert.Contains("K00030000", Kafle());
		// The in-memory value is lowered to 1 before loading, so reading 2 back shows that 2 was
		// saved.
		Prezydent.OdkrytyPoziomAdv = 1;
		Plansza_Kierownik.Labirynt_Level_LoadScore();
		Assert.Equal(2, Prezydent.OdkrytyPoziomAdv);
		Assert.Equal(2, Prezydent.LevelAdv);
	}

	[Fact]
	public void Nastepny_i_poprzedni_poziom_w_granicach_odkrytych()
	{
		Gra.Tytul();
		Prezydent.OdkrytyPoziomAdv = 2;
		Gra.Graj("LoadAdvancedGame", "Dotknij ButtonNext");
		Assert.Contains("K00030000", Kafle());
		Gra.Graj("Dotknij ButtonNext");
		Assert.Equal(2, Prezydent.LevelAdv);
		// Next past the unlocked level keeps LevelAdv at 2, and two Prev steps stop at level 1.
		Gra.Graj("Dotknij ButtonPrev", "Dotknij ButtonPrev");
		Assert.Equal(1, Prezydent.LevelAdv);
		Assert.Contains("K00020001", Kafle());
	}

	[Fact]
	public void Statystyki_i_nick_przetrwaja_restart_a_brak_pliku_zostawia_domyslne()
	{
		// Gra.Nowa gives an empty save folder, so loading finds no file and keeps the default. The
		// twelve distinct values then catch any two fields swapped by save or load.
		Gra.Nowa();
		Plansza_Kierownik.Labirynt_Level_LoadScore();
		Assert.Equal(1, Prezydent.OdkrytyPoziomAdv);
		Prezydent.PunktyAdv = 1;
		Prezydent.WyleczonychAdv = 2;
		Prezydent.OszczednosciAdv = 3;
		Prezydent.OdkrytyPoziomAdv = 4;
		Prezydent.LiczbaKlikowAdv = 5;
		Prezydent.LevelAdv = 6;
		Prezydent.PunktyFree = 7;
		Prezydent.WyleczonychFree = 8;
		Prezydent.OszczednosciFree = 9;
		Prezydent.OdkrytyPoziomFree = 10;
		Prezydent.LiczbaKlikowFree = 11;
		Prezydent.LevelFree = 12;
		Prezydent.nickname = "Ala 1";
		Plansza_Kierownik.Labirynt_Level_SaveScore();
		Gra.Domyslne();
		Plansza_Kierownik.Labirynt_Level_LoadScore();
		Assert.Equal(new long[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 }, new long[] {
			Prezydent.PunktyAdv, Prezydent.WyleczonychAdv, Prezydent.OszczednosciAdv, Prezydent.OdkrytyPoziomAdv, Prezydent.LiczbaKlikowAdv, Prezydent.LevelAdv,
			Prezydent.PunktyFree, Prezydent.WyleczonychFree, Prezydent.OszczednosciFree, Prezydent.OdkrytyPoziomFree, Prezydent.LiczbaKlikowFree, Prezydent.LevelFree });
		Assert.Equal("Ala 1", Prezydent.nickname);
	}
}
