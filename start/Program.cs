// Starts the game as the engine would: the title scene and its frames, then a player's commands from
// standard input, one a line (see the README). After each command it prints what changed at once and
// what changed once the frames have settled; on the board, also the tiles.
using System;
using UnityEngine;

bool koniec = false;
Application.quitting += () => koniec = true;
Scena.Start();
Pokaz(false);
string linia;
while (!koniec && (linia = Console.ReadLine()) != null)
{
	if (linia.Trim() == "")
		continue;
	Console.WriteLine("> " + linia);
	Scena.Wykonaj(linia);
	Pokaz(true);
}
if (koniec)
	Console.WriteLine("(the game quit)");

void Pokaz(bool odRazu)
{
	if (odRazu)
		foreach (string zmiana in Scena.Zmiany())
			Console.WriteLine("  " + zmiana);
	Scena.Klatki();
	foreach (string zmiana in Scena.Zmiany())
		Console.WriteLine("  " + zmiana);
	foreach (string wiersz in Scena.Plansza())
		Console.WriteLine("  | " + wiersz);
}
