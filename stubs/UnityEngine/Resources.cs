// Stand-in for the Unity engine's Resources: reads the Resources folder that ships with the game (copied
// beside the build). A file's kind follows its extension: .txt a TextAsset, .png a Sprite, .mat a
// Material, .prefab a prefab whose lines name the components that it carries.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) => Load(path, typeof(Object));

		public static Object Load(string path, Type systemTypeInstance)
		{
			string sciezka = Path.Combine(Folder, path);
			string folder = Path.GetDirectoryName(sciezka);
			if (!Directory.Exists(folder))
				return null;
			return Directory.GetFiles(folder, Path.GetFileName(sciezka) + ".*").Select(Zasob).FirstOrDefault(systemTypeInstance.IsInstanceOfType);
		}

		/// <summary>In the order of the files' names.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string folder = Path.Combine(Folder, path);
			if (!Directory.Exists(folder))
				return new T[0];
			return Directory.GetFiles(folder).OrderBy(p => p, StringComparer.Ordinal).Select(Zasob).OfType<T>().ToArray();
		}

		static Object Zasob(string plik)
		{
			string nazwa = Path.GetFileNameWithoutExtension(plik);
			switch (Path.GetExtension(plik))
			{
				case ".txt":
					return new TextAsset(File.ReadAllText(plik)) { name = nazwa };
				case ".png":
					return new Sprite { name = nazwa };
				case ".mat":
					return new Material { name = nazwa };
				case ".prefab":
					Type[] typy = File.ReadAllLines(plik).Where(l => l.Trim() != "")
						.Select(l => AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(l.Trim())).First(t => t != null)).ToArray();
					return new GameObject(nazwa, true, typy);
			}
			return null;
		}
	}
}
