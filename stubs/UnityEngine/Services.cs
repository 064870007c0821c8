// Stand-in for the Unity engine's device and network services: Input.location and WWW.
// The location service takes the device's position from the setting UNITY_LOCATION ("latitude,longitude");
// without it the service is off. WWW makes a real HTTP GET when it is made, through the proxy that the
// setting http_proxy names.
using System;
using System.Globalization;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }

	public struct LocationInfo
	{
		public float latitude, longitude, altitude, horizontalAccuracy;
		public double timestamp;
	}

	public class LocationService
	{
		static string Ustawienie => Environment.GetEnvironmentVariable("UNITY_LOCATION");

		public bool isEnabledByUser => !string.IsNullOrEmpty(Ustawienie);
		public LocationServiceStatus status { get; private set; }
		public LocationInfo lastData { get; private set; }

		public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters)
		{
			string[] pozycja = (Ustawienie ?? "").Split(',');
			if (pozycja.Length == 2 && float.TryParse(pozycja[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float lat)
				&& float.TryParse(pozycja[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float lng))
			{
				lastData = new LocationInfo { latitude = lat, longitude = lng, horizontalAccuracy = desiredAccuracyInMeters, timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
				status = LocationServiceStatus.Running;
			}
			else
				status = LocationServiceStatus.Failed;
		}

		public void Stop()
		{
			status = LocationServiceStatus.Stopped;
		}
	}

	public static class Input
	{
		public static LocationService location { get; } = new LocationService();
	}

	public class WWW
	{
		public string text { get; } = string.Empty;
		public string error { get; }

		public WWW(string url)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			HttpClientHandler obsluga = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
			if (obsluga.UseProxy)
				obsluga.Proxy = new WebProxy(proxy);
			using HttpClient klient = new HttpClient(obsluga) { Timeout = TimeSpan.FromSeconds(10) };
			try
			{
				HttpResponseMessage odpowiedz = klient.GetAsync(url).Result;
				text = odpowiedz.Content.ReadAsStringAsync().Result;
				if (!odpowiedz.IsSuccessStatusCode)
					error = (int)odpowiedz.StatusCode + " " + odpowiedz.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}
}
