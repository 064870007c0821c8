// Starts the score server's stand-in on 127.0.0.1, its port the first argument or the setting SCORES_PORT
// (8080 when neither is given), and runs until it is stopped.
using System;
using System.Threading;

int port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SCORES_PORT") ?? "8080");
SerwerWynikow.Uruchom(port);
Console.WriteLine("Score server on 127.0.0.1:" + port + "; point the game's http_proxy at http://127.0.0.1:" + port);
Thread.Sleep(Timeout.Infinite);
