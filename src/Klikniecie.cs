/*
 * Handles one clickable board tile, which also carries a 64×40 screen texture on its second
 * material. A tap sends the tile's grid position, read from its object name, to Plansza_Kierownik
 * through static fields. The screen is either green with a scrolling cursor (EkranON) or red with
 * a wandering pixel worm drawn from Prezydent.Wirus (EkranOFF). RotacjaAnimacja starts a short
 * z-rotation, and screen animation pauses until it ends.
 */
using System;
using UnityEngine;

public class Klikniecie : MonoBehaviour
{
	private int kursorX;

	private bool animacja_serwera;

	private Texture2D textura2D;

	/// <summary>
	/// -1 means no screen animation, 1 draws the worm and 2 draws the scrolling cursor.
	/// </summary>
	private int animacja_ekranu = -1;

	private int rx;

	private int ry;

	private int robakX;

	private int robakY;

	private int robakFaza;

	private int robakKrok = 1;

	private int robakFrame;

	private Color EkranKolorWyleczony = new Color(0.1015625f, 0.421875f, 0.06640625f);

	private Color EkranKolorZarazony = new Color(0.8125f, 0.06640625f, 0.06640625f);

	/// <summary>
	/// Rotation progress from 0 to 1 while a turn is running; -1 when idle.
	/// </summary>
	private float AnimacjaRotacja = -1f;

	private float RotacjaOd;

	private float RotacjaDo;

	private float Rtime;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	public void EkranClear()
	{
		// The name holds four x digits after one prefix character and then four y digits, so
		// "K00030007" gives x=3, y=7.
		int x = int.Parse(base.gameObject.name.Substring(1, 4));
		int y = int.Parse(base.gameObject.name.Substring(5, 4));
		this.textura2D = new Texture2D(64, 40, TextureFormat.RGBA32, false);
		for (int i = 0; i < this.textura2D.width; i++)
		{
			for (int j = 0; j < this.textura2D.height; j++)
			{
				if (Plansza_Kierownik.CzySwieci(x, y))
				{
					this.textura2D.SetPixel(i, j, this.EkranKolorWyleczony);
				}
				else
				{
					this.textura2D.SetPixel(i, j, this.EkranKolorZarazony);
				}
			}
		}
		base.gameObject.GetComponent<Renderer>().materials[1].mainTexture = this.textura2D;
		this.textura2D.Apply();
		this.kursorX = 0;
		// The start limits match the clamps in Update, which keep the worm's 11-column, 7-row
		// glyph near the texture.
		this.robakX = UnityEngine.Random.Range(0, 52);
		this.robakY = UnityEngine.Random.Range(0, 31);
		this.rx = 1;
		this.ry = 0;
	}

	public void EkranON()
	{
		this.animacja_ekranu = 2;
		this.EkranClear();
	}

	public void EkranOFF()
	{
		this.animacja_ekranu = 1;
		this.EkranClear();
	}

	public bool SkonczonyObrot()
	{
		return this.AnimacjaRotacja == -1f;
	}

	private void Update()
	{
		if (this.AnimacjaRotacja >= 0f)
		{
			// Each step comes at least 0.01 s after the last and adds 0.2, so a turn takes five
			// steps.
			if (Time.time - this.Rtime >= 0.01f)
			{
				this.AnimacjaRotacja += 0.2f;
				base.gameObject.transform.eulerAngles = new Vector3(0f, 0f, Mathf.LerpAngle(this.RotacjaOd, this.RotacjaDo, this.AnimacjaRotacja));
				this.Rtime = Time.time;
				if (this.AnimacjaRotacja >= 1f)
				{
					base.gameObject.transform.eulerAngles = new Vector3(0f, 0f, this.RotacjaDo);
					this.Repaint(this.RotacjaDo);
					this.AnimacjaRotacja = -1f;
				}
			}
			return;
		}
		if (this.animacja_ekranu == 2)
		{
			if (UnityEngine.Random.Range(0, 3) == 0)
			{
				this.kursorX += 2;
			}
			else
			{
				this.kursorX += 4;
			}
			// The cursor moves 2 or 4 pixels per frame. Once it passes the width, or by a 1-in-5
			// chance, rows are copied from two below so the lines move up, row 2 is cleared to
			// green, and the cursor restarts at 0.
			if (this.kursorX > this.textura2D.width || UnityEngine.Random.Range(0, 5) == 0)
			{
				for (int i = this.textura2D.height; i >= 0; i -= 2)
				{
					for (int j = 0; j < this.textura2D.width; j++)
					{
						this.textura2D.SetPixel(j, i, this.textura2D.GetPixel(j, i - 2));
					}
				}
				for (int k = 0; k < this.textura2D.width; k++)
				{
					this.textura2D.SetPixel(k, 2, this.EkranKolorWyleczony);
				}
				this.kursorX = 0;
			}
			this.textura2D.SetPixel(this.kursorX, 2, Color.white);
			base.gameObject.GetComponent<Renderer>().materials[1].mainTexture = this.textura2D;
			this.textura2D.Apply();
			return;
		}
		if (this.animacja_ekranu != 1)
		{
			return;
		}
		// The worm moves only on every third frame.
		if (++this.robakFrame % 3 != 0)
		{
			return;
		}
		for (int l = 0; l < this.textura2D.width; l++)
		{
			for (int m = 0; m < this.textura2D.height; m++)
			{
				this.textura2D.SetPixel(l, m, this.EkranKolorZarazony);
			}
		}
		// Each direction has a 1-in-50 chance per step, so the worm turns on about 4 steps in 50
		// and otherwise keeps its heading.
		switch (UnityEngine.Random.Range(0, 50))
		{
		case 0:
			this.rx = -1;
			this.ry = 0;
			break;
		case 1:
			this.rx = 1;
			this.ry = 0;
			break;
		case 2:
			this.rx = 0;
			this.ry = -1;
			break;
		case 3:
			this.rx = 0;
			this.ry = 1;
			break;
		}
		this.robakX += this.rx;
		this.robakY += this.ry;
		// At an edge the worm is held at the limit and sent straight back the other way.
		if (this.robakX > 52)
		{
			this.rx = -1;
			this.ry = 0;
			this.robakX = 52;
		}
		if (this.robakX < 0)
		{
			this.rx = 1;
			this.ry = 0;
			this.robakX = 0;
		}
		if (this.robakY > 31)
		{
			this.rx = 0;
			this.ry = -1;
			this.robakY = 31;
		}
		if (this.robakY < 0)
		{
			this.rx = 0;
			this.ry = 1;
			this.robakY = 0;
		}
		// The phase swings back and forth, 1,2,3,4,3,2,1,0,1…, choosing which glyph of
		// Prezydent.Wirus to draw.
		this.robakFaza += this.robakKrok;
		if (this.robakFaza > 4)
		{
			this.robakKrok = -1;
			this.robakFaza = 3;
		}
		if (this.robakFaza < 0)
		{
			this.robakKrok = 1;
			this.robakFaza = 1;
		}
		for (int n = 0; n < 7; n++)
		{
			string text = Prezydent.Wirus[this.robakFaza, n];
			for (int kolumna = 0; kolumna < 11; kolumna++)
			{
				// Each '*' in the glyph's 11-character row is drawn as one white pixel; the bounds
				// check clips any part that falls off the texture.
				if (text.Substring(kolumna, 1) == "*")
				{
					if (kolumna + this.robakX < this.textura2D.width && kolumna + this.robakX >= 0 && n + this.robakY < this.textura2D.height && n + this.robakY >= 0)
					{
						this.textura2D.SetPixel(kolumna + this.robakX, n + this.robakY, new Color(1f, 1f, 1f));
					}
				}
			}
		}
		base.gameObject.GetComponent<Renderer>().materials[1].mainTexture = this.textura2D;
		this.textura2D.Apply();
		// The counter is reset so that it never grows without limit; the reset keeps the
		// every-third-frame rhythm.
		if (this.robakFrame > 100000)
		{
			this.robakFrame = 0;
		}
	}

	public void Repaint(float rotacja)
	{
		// While a turn is running, outside rotation updates are ignored so the animation is not
		// overwritten.
		if (this.AnimacjaRotacja >= 0f)
		{
			return;
		}
		base.gameObject.transform.eulerAngles = new Vector3(0f, 0f, rotacja);
	}

	public void RotacjaAnimacja(float poprzedniaR, float docelowaR)
	{
		this.AnimacjaRotacja = 0f;
		this.RotacjaOd = poprzedniaR;
		this.RotacjaDo = docelowaR;
		this.Rtime = Time.time;
	}

	/// <summary>
	/// klik tells the manager what was tapped: 1 for a tile, 2 for next, 3 for previous. Names
	/// starting with "K" hold their digits after that letter; other names start with the digits.
	/// </summary>
	private void OnTouchDown()
	{
		if (base.gameObject.name == "Background")
		{
			return;
		}
		if (base.gameObject.name == "ButtonNext")
		{
			Plansza_Kierownik.klik = 2;
			return;
		}
		if (base.gameObject.name == "ButtonPrev")
		{
			Plansza_Kierownik.klik = 3;
			return;
		}
		if (base.gameObject.name.Substring(0, 1) == "K")
		{
			Plansza_Kierownik.klikX = int.Parse(base.gameObject.name.Substring(1, 4));
			Plansza_Kierownik.klikY = int.Parse(base.gameObject.name.Substring(5, 4));
		}
		else
		{
			Plansza_Kierownik.klikX = int.Parse(base.gameObject.name.Substring(0, 4));
			Plansza_Kierownik.klikY = int.Parse(base.gameObject.name.Substring(4, 4));
		}
		Plansza_Kierownik.klik = 1;
	}

	private void OnTouchUp()
	{
	}

	private void OnTouchStay()
	{
	}

	private void OnTouchExit()
	{
	}
}
