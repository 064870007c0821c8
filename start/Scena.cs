// The engine's part, which Unity's scenes and input do: builds the title scene and the board scene
// "Plansza" out of the objects that the scripts find by name, wires the buttons and fields as the scenes
// do, runs frames and carries out a player's commands. The start command and the tests both use it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scena
{
	// "parent: children" as the title scene holds them; no parent, the scene's root.
	static readonly string[] DrzewoTytulu = {
		": PanelGlowny TextVersion InputFieldPktADV InputFieldPktFREE InputFieldDebugNickname Dolary NullRobakA NullRobakB",
		"PanelGlowny: ButtonAdventure ButtonFree ButtonHighScores ButtonStatistic ButtonNickname ButtonDonate ButtonExit PanelHighScores PanelStatistic PanelNickname PanelDonate",
		"ButtonAdventure: Text9", "ButtonFree: Text10", "ButtonNickname: Text11", "ButtonHighScores: Text14",
		"ButtonStatistic: Text17", "ButtonDonate: Text24", "ButtonExit: Text27",
		"PanelHighScores: ImageAdvPrev ImageZakresIkona ImageAdvNext TextZakres ButtonPrev ButtonNext TextTytulAdv TextLP_Adv TextNames_Adv TextScores_Adv TextTytulFree TextLP_Free TextNames_Free TextScores_Free InfoPanel",
		"InfoPanel: TextInfoPanel",
		"PanelStatistic: TextAdv TextAdvPunkty TextAdvLevels TextAdvPoziom TextAdvOszczednosci TextAdvOszcz TextAdvSaveComputers TextAdvKomp TextAdvClicks TextAdvKliki TextFree TextFreePunkty TextFreeLevels TextFreePoziom TextFreeOszczednosci TextFreeOszcz TextFreeSaveComputers TextFreeKomp TextFreeClicks TextFreeKliki",
		"PanelNickname: TextNickname InputFieldNickname TextNickDenger", "InputFieldNickname: Placeholder",
		"PanelDonate: TextDonate ButtonSklep ButtonWplata TextPoWplacie"
	};

	static readonly Dictionary<GameObject, string> widziane = new Dictionary<GameObject, string>();
	public static Plansza_Tytulowa Tytul;

	/// <summary>Loads the title scene, as the engine does when the game starts.</summary>
	public static void Start()
	{
		PlayerLoop.Clear();
		widziane.Clear();
		SceneManager.sceneLoaded -= Zaladowana;
		SceneManager.sceneLoaded += Zaladowana;
		foreach (string linia in DrzewoTytulu)
		{
			string[] czesci = linia.Split(':');
			Transform rodzic = czesci[0] == "" ? null : Obiekt(czesci[0]).transform;
			foreach (string nazwa in czesci[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
				new GameObject(nazwa, typeof(RectTransform)).transform.SetParent(rodzic);
		}
		Obiekt("TextVersion").GetComponent<Text>().text = "Ver 1.0";
		new GameObject("Light", typeof(MrygajaceRobakiLight));
		new GameObject("Prezydent", typeof(Prezydent));
		Tytul = new GameObject("PlanszaTytulowa").AddComponent<Plansza_Tytulowa>();
		IAPButton sklep = Obiekt("ButtonSklep").AddComponent<IAPButton>();
		sklep.onPurchaseComplete = produkt => Tytul.Dotacja(1);
		sklep.onPurchaseFailed = Tytul.OnPurchaseFailed;
	}

	static void Zaladowana(Scene scena, LoadSceneMode tryb)
	{
		if (scena.name != "Plansza")
			return;
		new GameObject("RobakNext", typeof(MeshRenderer), typeof(ParticleSystem), typeof(Robak));
		foreach (string nazwa in new[] { "ButtonNext", "ButtonPrev", "Background" })
			new GameObject(nazwa, typeof(Klikniecie));
		new GameObject("TextPunkty", typeof(RectTransform), typeof(Text));
		new GameObject("Plansza", typeof(Plansza_Kierownik));
	}

	/// <summary>An object of the scene by name, hidden ones too.</summary>
	public static GameObject Obiekt(string nazwa)
	{
		foreach (GameObject g in PlayerLoop.objects)
			if (g.name == nazwa)
				return g;
		return null;
	}

	/// <summary>Frames for three seconds, then on while coroutines run, a minute at most.</summary>
	public static void Klatki()
	{
		float koniec = Time.time + 3f;
		while (Time.time < koniec || (PlayerLoop.runningCoroutines > 0 && Time.time < koniec + 60f))
			PlayerLoop.Frame();
	}

	/// <summary>
	/// One command as a player gives it: a public method of Plansza_Tytulowa with its argument, as the
	/// buttons call them; Wpisz FIELD TEXT types into a field; Sklep presses the store button; Dotknij
	/// NAME touches an object of the board.
	/// </summary>
	public static void Wykonaj(string linia)
	{
		string[] slowa = linia.Trim().Split(' ', 2);
		string reszta = slowa.Length > 1 ? slowa[1] : string.Empty;
		MethodInfo metoda = typeof(Plansza_Tytulowa).GetMethod(slowa[0]);
		if (slowa[0] == "Wpisz")
		{
			string[] pole = reszta.Split(' ', 2);
			Wpisz(pole[0], pole.Length > 1 ? pole[1] : string.Empty);
		}
		else if (slowa[0] == "Sklep")
		{
			Tytul.Dotacja(0);
			Obiekt("ButtonSklep").GetComponent<IAPButton>().PurchaseProduct();
		}
		else if (slowa[0] == "Dotknij" && GameObject.Find(reszta) != null)
			GameObject.Find(reszta).SendMessage("OnTouchDown");
		else if (metoda != null && Obiekt("PlanszaTytulowa") != null)
		{
			ParameterInfo[] parametry = metoda.GetParameters();
			try
			{
				metoda.Invoke(Tytul, parametry.Length == 0 ? null : new[] { Convert.ChangeType(reszta, parametry[0].ParameterType) });
			}
			catch (Exception e)
			{
				Debug.LogException(e.GetBaseException());
			}
		}
		else
			Console.WriteLine("? " + linia);
	}

	/// <summary>
	/// Types the text a character at a time into a field that can take it, and ends the edit: each field
	/// fires what the title scene wires it to.
	/// </summary>
	static void Wpisz(string nazwa, string tekst)
	{
		GameObject g = Obiekt(nazwa);
		if (g == null || !g.activeInHierarchy || !g.GetComponent<InputField>().interactable)
		{
			Console.WriteLine("? " + nazwa);
			return;
		}
		InputField pole = g.GetComponent<InputField>();
		pole.text = string.Empty;
		foreach (char znak in tekst)
		{
			pole.text += znak;
			if (nazwa == "InputFieldNickname")
				Tytul.OnChangeNickname();
		}
		if (nazwa == "InputFieldNickname")
			Tytul.OnChangedNickname();
		else
			Tytul.ZmianaReczna(nazwa);
	}

	/// <summary>Each text, field, icon and panel whose state changed since the last call.</summary>
	public static List<string> Zmiany()
	{
		List<string> zmiany = new List<string>();
		foreach (GameObject g in PlayerLoop.objects)
		{
			string stan = null;
			if (g.TryGetComponent(out Text tekst))
				stan = tekst.text.Replace("\r", "").Replace("\n", " | ");
			else if (g.TryGetComponent(out InputField pole))
				stan = "[" + pole.text + "]" + (pole.interactable ? "" : " locked") + (g.activeInHierarchy ? "" : " hidden");
			else if (g.TryGetComponent(out Image obraz))
				stan = obraz.sprite?.name;
			else if (g.name.StartsWith("Panel") && g.name != "PanelGlowny")
				stan = g.activeSelf ? "open, height " + ((RectTransform)g.transform).sizeDelta.y : "closed";
			else if (g.name.StartsWith("Button"))
				stan = g.activeSelf ? "shown" : "hidden";
			if (stan != null && (!widziane.TryGetValue(g, out string bylo) || bylo != stan))
			{
				widziane[g] = stan;
				zmiany.Add(g.name + ": " + stan);
			}
		}
		return zmiany;
	}

	/// <summary>The board's tiles by rows: name, angle and + when lit.</summary>
	public static List<string> Plansza()
	{
		List<string> wiersze = new List<string>();
		GameObject kierownik = GameObject.Find("Plansza");
		if (kierownik == null)
			return wiersze;
		foreach (Transform kafel in kierownik.transform)
		{
			string nazwa = kafel.name.TrimStart('K');
			int x = int.Parse(nazwa.Substring(0, 4)), y = int.Parse(nazwa.Substring(4, 4));
			while (wiersze.Count <= y)
				wiersze.Add(string.Empty);
			wiersze[y] += kafel.name + " " + kafel.eulerAngles.z + (Plansza_Kierownik.CzySwieci(x, y) ? " +" : " -") + "   ";
		}
		return wiersze;
	}
}
