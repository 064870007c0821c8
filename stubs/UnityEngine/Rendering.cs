// Stand-in for the Unity engine's rendering and effects: Texture2D with real pixels, Renderer,
// MeshRenderer, Material, Sprite, SpriteRenderer, ParticleSystem, Animation, BoxCollider and TextAsset.
// Nothing is drawn: each keeps what the scripts set, for the scene and the tests to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat { RGBA32 }

	public class Texture2D : Object
	{
		readonly Color[] piksele;

		public int width { get; }
		public int height { get; }

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = width;
			this.height = height;
			piksele = new Color[width * height];
		}

		/// <summary>A pixel outside the texture is left out.</summary>
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height)
				piksele[y * width + x] = color;
		}

		/// <summary>Outside the texture the nearest edge pixel is read.</summary>
		public Color GetPixel(int x, int y) => piksele[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];

		/// <summary>The engine sends the pixels to the graphics card here; there is none.</summary>
		public void Apply()
		{
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> skale = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> przesuniecia = new Dictionary<string, Vector2>();

		public Texture2D mainTexture { get; set; }

		internal Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			skale = new Dictionary<string, Vector2>(source.skale);
			przesuniecia = new Dictionary<string, Vector2>(source.przesuniecia);
		}

		public void SetTextureScale(string name, Vector2 value) => skale[name] = value;
		public void SetTextureOffset(string name, Vector2 value) => przesuniecia[name] = value;
		public Vector2 GetTextureScale(string name) => skale.GetValueOrDefault(name, new Vector2(1f, 1f));
		public Vector2 GetTextureOffset(string name) => przesuniecia.GetValueOrDefault(name);
	}

	public abstract class Renderer : Component
	{
		Material[] materialy = { new Material() };

		public Material sharedMaterial { get => materialy[0]; set => materialy[0] = value; }
		public Material material => materialy[0];

		/// <summary>Set, each renderer gets its own copies, as the engine's instances.</summary>
		public Material[] materials
		{
			get => materialy;
			set => materialy = Array.ConvertAll(value, m => new Material(m));
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class BoxCollider : Component
	{
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; }
	}

	/// <summary>Plays for one second: no particles are drawn.</summary>
	public class ParticleSystem : Component
	{
		const float czasTrwania = 1f;
		float koniec = -1f;
		MinMaxGradient kolor;

		public MainModule main => new MainModule(this);
		public bool isPlaying => Time.time < koniec;

		public void Play()
		{
			koniec = Time.time + czasTrwania;
		}

		public struct MainModule
		{
			readonly ParticleSystem system;

			internal MainModule(ParticleSystem system)
			{
				this.system = system;
			}

			public MinMaxGradient startColor { get => system.kolor; set => system.kolor = value; }
		}

		public struct MinMaxGradient
		{
			public Color color;

			public MinMaxGradient(Color color)
			{
				this.color = color;
			}
		}
	}

	/// <summary>Has no clips: once played, it stays playing.</summary>
	public class Animation : Component
	{
		public bool isPlaying { get; private set; }

		public bool Play()
		{
			isPlaying = true;
			return true;
		}
	}
}
