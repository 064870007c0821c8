using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class TytulTesty
{
	/// <summary>
	/// The cast requires the panel's transform to be a RectTransform.
	/// </summary>
	static float Wysokosc(string panel) => ((RectTransform)Scena.Obiekt(panel).transform).sizeDelta.y;

	[Fact]
	public void Tytul_wczytuje_statystyki_wypelnia_napisy_chowa_panele_buduje_robaki_i_kreci_swiatlem()
	{
		// 777 is saved, then zeroed in memory, so reading it back after Scena.Start shows the
		// title scene loads the saved statistics.
		Gra.Nowa();
		Prezydent.PunktyAdv = 777;
		Plansza_Kierownik.Labirynt_Level_SaveScore();
		Prezydent.PunktyAdv = 0;
		Scena.Start();
		Scena.Klatki();

		Assert.Equal(777, Prezydent.PunktyAdv);
		Assert.Equal(Prezydent.Texty[8], Gra.Tekst("TextDonate"));
		Assert.Equal(Prezydent.Texty[9], Gra.Tekst("Text9"));
		Assert.Equal(Prezydent.Texty[13], Gra.Tekst("Placeholder"));
		Assert.Equal(Prezydent.Texty[0], Gra.Tekst("TextInfoPanel"));
		foreach (string panel in new[] { "PanelHighScores", "PanelDonate", "PanelStatistic", "PanelNickname" })
			Assert.False(Scena.Obiekt(panel).activeSelf);
		// Each of NullRobakA and NullRobakB is expected to hold 77 children, and RobakB to have 77
		// filled entries.
		Assert.Equal(77, Scena.Obiekt("NullRobakA").transform.Cast<Transform>().Count());
		Assert.Equal(77, Scena.Obiekt("NullRobakB").transform.Cast<Transform>().Count());
		Assert.Equal(77, Plansza_Tytulowa.RobakB.Count(k => k != null));
		Assert.NotEqual(0f, Scena.Obiekt("Light").transform.eulerAngles.y);
	}

	[Fact]
	public void Panel_otwiera_sie_rosnac_a_drugie_klikniecie_go_zamyka()
	{
		Gra.Tytul();
		// Sent without frames, the click opens the panel at once at height 0. After 10 frames it
		// is growing, and once settled it reaches 1200 while ButtonStatistic collapses to 0.
		Scena.Wykonaj("Klik Donate");
		Assert.True(Scena.Obiekt("PanelDonate").activeSelf);
		Assert.Equal(0f, Wysokosc("PanelDonate"));
		Gra.Klatki(10);
		Assert.InRange(Wysokosc("PanelDonate"), 1f, 1199f);
		Scena.Klatki();
		Assert.Equal(1200f, Wysokosc("PanelDonate"));
		Assert.Equal(0f, Wysokosc("ButtonStatistic"));

		Gra.Graj("Klik Donate");
		Assert.False(Scena.Obiekt("PanelDonate").activeSelf);
		Assert.Equal(150f, Wysokosc("ButtonStatistic"));
	}

	[Fact]
	public void Statystyki_pokazuja_zapisane_liczby_w_grupach()
	{
		Gra.Tytul();
		Prezydent.PunktyAdv = 12345;
		Prezydent.LiczbaKlikowFree = 1234567;
		Gra.Graj("Klik Statistic");
		// Numbers are expected in groups of three digits separated by spaces.
		Assert.Equal("12 345", Gra.Tekst("TextAdvPunkty"));
		Assert.Equal("1 234 567", Gra.Tekst("TextFreeKliki"));
		Assert.Equal("3", Gra.Tekst("TextFreePoziom"));
	}

	[Fact]
	public void Nick_wolny_zapisany_i_zablokowany_zajety_odrzucony_pusty_prosi_o_nick()
	{
		Gra.Serwer();
		Gra.Tytul();
		Gra.Graj("Klik Nickname", "Wpisz InputFieldNickname Ola#1");
		// The # in the typed nick is expected to become _, and the field is locked once the nick
		// is accepted.
		Assert.Equal("Ola_1", Prezydent.nickname);
		Assert.Equal(Prezydent.Texty[35], Gra.Tekst("TextNickname"));
		Assert.False(Scena.Obiekt("InputFieldNickname").GetComponent<UnityEngine.UI.InputField>().interactable);
		Prezydent.nickname = "";
		// The nick is cleared in memory, so reading Ola_1 back shows it was saved.
		Plansza_Kierownik.Labirynt_Level_LoadScore();
		Assert.Equal("Ola_1", Prezydent.nickname);

		// This gives a fresh save folder and defaults but the same server, since Gra.Serwer starts
		// it only once. The nick taken above is expected to be refused, leaving nickname empty.
		Gra.Tytul();
		Gra.Graj("Klik Nickname", "Wpisz InputFieldNickname Ola_1");
		Assert.Equal("", Prezydent.nickname);
		Assert.Equal("Nickname is already used! Ola_1", Gra.Tekst("TextNickname"));

		Gra.Graj("Wpisz InputFieldNickname");
		Assert.Equal(Prezydent.Texty[0], Gra.Tekst("TextInfoPanel"));
	}

	/// <summary>A player of its own title session who sends its scores from that position.</summary>
	static void Gracz(string nick, long punktyAdv, string lokalizacja)
	{
		// Each player gets a new title session with default statics and its own save folder. Nick
		// and points are set after the title has loaded, and only then are high scores requested.
		Gra.Tytul(lokalizacja);
		Prezydent.nickname = nick;
		Prezydent.PunktyAdv = punktyAdv;
		Gra.Graj("Klik HighScores");
	}

	[Fact]
	public void Wyniki_w_zakresach_z_wyroznionym_graczem_i_jego_miejscem_poza_piatka()
	{
		Gra.Serwer();
		for (int i = 1; i <= 5; i++)
			Gracz("Top" + i, 1000 * i, "-33.8688,151.2093");
		Gracz("Ja", 50, "-32.9283,151.7817");

		Assert.Equal("OK", Gra.Tekst("TextInfoPanel"));
		Assert.Equal("Top of World", Gra.Tekst("TextZakres"));
		// Lines are joined with \n\r. The five best come in descending order, then the player's
		// own name and place in the highlight colour, since 50 ranks sixth.
		Assert.Equal("Top5\n\rTop4\n\rTop3\n\rTop2\n\rTop1\n\r<color=#A02222>Ja</color>", Gra.Tekst("TextNames_Adv"));
		Assert.Equal("1.\n\r2.\n\r3.\n\r4.\n\r5.\n\r<color=#A02222>6.</color>", Gra.Tekst("TextLP_Adv"));
		Assert.StartsWith("5 000\n\r", Gra.Tekst("TextScores_Adv"));

		Gra.Graj("NextZakres", "NextZakres");
		Assert.Equal("Top of 100 km", Gra.Tekst("TextZakres"));
		// In the 100 km range only the player's line is filled, followed by five empty separators.
		Assert.Equal("<color=#A02222>Ja</color>\n\r\n\r\n\r\n\r\n\r", Gra.Tekst("TextNames_Adv"));
		Assert.Equal("Zakres2", Scena.Obiekt("ImageZakresIkona").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Gra.Graj("PrevZakres", "PrevZakres", "PrevZakres");
		Assert.Equal("Top of 10 km", Gra.Tekst("TextZakres"));
	}

	[Fact]
	public void Bez_nicku_prosba_bez_lokalizacji_blad_a_nick_spoza_znakow_blad_kodowania_zawiodla_lokalizacja_i_serwer_poza_zasiegiem_bledy()
	{
		Gra.Serwer();
		Gra.Tytul("52.2297,21.0122");
		Gra.Graj("Klik HighScores");
		Assert.Equal(Prezydent.Texty[0], Gra.Tekst("TextInfoPanel"));
		Assert.False(Scena.Obiekt("ButtonNext").activeSelf);

		Gra.Graj("WlaczamDebug 1", "WlaczamDebug 1", "WlaczamDebug 2", "WlaczamDebug 3", "Wpisz InputFieldDebugNickname Zo#", "Klik HighScores", "Klik HighScores");
		Assert.Equal(Prezydent.Texty[3], Gra.Tekst("TextInfoPanel"));

		// A null location removes UNITY_LOCATION, so isEnabledByUser is false.
		Gracz("Ktos", 0, null);
		Assert.Equal(Prezydent.Texty[5], Gra.Tekst("TextInfoPanel"));

		// A value without a comma splits into one part, so LocationService.Start sets status
		// Failed.
		Gracz("Ktos", 0, "nigdzie");
		Assert.Equal(Prezydent.Texty[7], Gra.Tekst("TextInfoPanel"));

		// Port 0 lets the system pick a free port, and stopping the listener releases it. The
		// proxy then points where nothing listens, so WWW reports an error. Later tests restore
		// the proxy through Gra.Serwer.
		var zamkniety = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		zamkniety.Start();
		System.Environment.SetEnvironmentVariable("http_proxy", "http://" + zamkniety.LocalEndpoint);
		zamkniety.Stop();
		Gracz("Ktos", 0, "52.2297,21.0122");
		Assert.StartsWith(Prezydent.Texty[4], Gra.Tekst("TextInfoPanel"));
	}

	[Fact]
	public void Sklep_odmawia_z_powodem_a_po_wplacie_spada_40_monet_ktore_PoWplacie_usuwa()
	{
		Gra.Tytul();
		// Sent without frames, the text changes at once. Scena.Klatki then runs past the store's
		// one-second wait, and the reason PurchasingUnavailable is expected split into words.
		Scena.Wykonaj("Sklep");
		Assert.Equal(Prezydent.Texty[28], Gra.Tekst("TextPoWplacie"));
		Scena.Klatki();
		Assert.Equal(Prezydent.Texty[30] + "\n\rPurchasing Unavailable", Gra.Tekst("TextPoWplacie"));
		Assert.True(Scena.Obiekt("ButtonWplata").activeSelf);
		Gra.Graj("PoWplacie");
		Assert.False(Scena.Obiekt("ButtonWplata").activeSelf);

		// Reset in finally, because paid is static and would otherwise make later purchases
		// succeed.
		IAPButton.paid = true;
		try
		{
			Gra.Graj("Sklep");
		}
		finally
		{
			IAPButton.paid = false;
		}
		Assert.Equal(Prezydent.Texty[29], Gra.Tekst("TextPoWplacie"));
		Transform[] monety = Scena.Obiekt("Dolary").transform.Cast<Transform>().ToArray();
		Assert.Equal(40, monety.Length);
		// Each of the 40 coins is expected to fall at a speed between 1 and 3 and to sit between
		// -1.6 and 1.5.
		Assert.All(monety, m => Assert.InRange(m.GetComponent<Dolar>().speed, 1f, 3f));
		Assert.All(monety, m => Assert.InRange(m.localPosition.y, -1.6f, 1.5f));
		Gra.Graj("PoWplacie");
		Assert.Empty(Scena.Obiekt("Dolary").transform.Cast<Transform>());
		Assert.False(Scena.Obiekt("ButtonWplata").activeSelf);
	}

	[Fact]
	public void Debug_wlacza_sie_po_kolei_i_pola_zmieniaja_punkty()
	{
		Gra.Tytul();
		// After these four taps the version still reads Ver 1.2 and the debug fields stay hidden.
		// Two more taps switch debug on.
		Gra.Graj("WlaczamDebug 3", "WlaczamDebug 1", "WlaczamDebug 2", "WlaczamDebug 1");
		Assert.Equal("Ver 1.2", Gra.Tekst("TextVersion"));
		Assert.False(Scena.Obiekt("InputFieldPktADV").activeSelf);
		Gra.Graj("WlaczamDebug 2", "WlaczamDebug 3");
		Assert.Equal("Ver 1.D", Gra.Tekst("TextVersion"));
		Assert.True(Prezydent.DEBAGOWANIE);
		Assert.Equal("0", Gra.Pole("InputFieldPktFREE"));
		Gra.Graj("Wpisz InputFieldPktADV 42", "Wpisz InputFieldPktFREE 7");
		Assert.Equal(42, Prezydent.PunktyAdv);
		Assert.Equal(7, Prezydent.PunktyFree);
	}

	[Fact]
	public void Gra_wybiera_tryb_i_laduje_plansze()
	{
		Gra.Tytul();
		Gra.Graj("LoadFreeGame");
		Assert.True(Prezydent.GraFree);
		// LoadScene empties the title's objects at the end of the frame, so PanelGlowny is gone
		// once the board is built.
		Assert.Null(Scena.Obiekt("PanelGlowny"));
		Assert.NotEmpty(Scena.Obiekt("Plansza").transform.Cast<Transform>());
	}

	[Fact]
	public void Wyjscie_konczy_gre()
	{
		Gra.Tytul();
		bool koniec = false;
		System.Action wyjscie = () => koniec = true;
		Application.quitting += wyjscie;
		Scena.Wykonaj("ExitGame");
		// The handler is removed right away so that later Quit calls do not reach this test's
		// variable.
		Application.quitting -= wyjscie;
		Assert.True(koniec);
	}
}
