using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state and Prezydent's are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the start command does, through Scena.</summary>
static class Gra
{
	static int portSerwera;
	// Prezydent's statics as the game starts, before any test changes them.
	static readonly (FieldInfo pole, object wartosc)[] domyslne =
		typeof(Prezydent).GetFields(BindingFlags.Public | BindingFlags.Static).Select(p => (p, p.GetValue(null))).ToArray();

	/// <summary>Prezydent's defaults, an empty save folder and the device's position (none: off).</summary>
	public static void Nowa(string lokalizacja = null)
	{
		Domyslne();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
		Environment.SetEnvironmentVariable("UNITY_LOCATION", lokalizacja);
	}

	public static void Domyslne()
	{
		foreach ((FieldInfo pole, object wartosc) in domyslne)
			pole.SetValue(null, wartosc);
	}

	/// <summary>The title scene started and settled.</summary>
	public static void Tytul(string lokalizacja = null)
	{
		Nowa(lokalizacja);
		Scena.Start();
		Scena.Klatki();
	}

	/// <summary>The score server's stand-in on a free port of this machine, and the game's proxy at it.</summary>
	public static void Serwer()
	{
		if (portSerwera == 0)
			portSerwera = ((IPEndPoint)SerwerWynikow.Uruchom(0).LocalEndpoint).Port;
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + portSerwera);
	}

	public static void Graj(params string[] polecenia)
	{
		foreach (string polecenie in polecenia)
		{
			Scena.Wykonaj(polecenie);
			Scena.Klatki();
		}
	}

	public static string Tekst(string nazwa) => Scena.Obiekt(nazwa).GetComponent<Text>().text;
	public static string Pole(string nazwa) => Scena.Obiekt(nazwa).GetComponent<InputField>().text;

	public static void Klatki(int ile)
	{
		for (int i = 0; i < ile; i++)
			PlayerLoop.Frame();
	}
}
