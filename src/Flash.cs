/*
 * Shows an animated frame from a sprite sheet laid out as four columns by five rows on the
 * object's renderer. TypRuchu turns a movement code into a sheet row, Update picks the column from
 * the shared Plansza_Kierownik.UVindex every frame, and Wlacz/Wylacz show or hide the renderer.
 * Start must have built the offset table before Update draws a chosen shape.
 */
using UnityEngine;

public class Flash : MonoBehaviour
{
	/// <summary>
	/// Texture offsets indexed [shape, frame]. Rows 0–4 walk the columns left to right at heights
	/// 0.8 down to 0; rows 5–9 repeat those heights with the columns in reverse order.
	/// </summary>
	private Vector2[,] pozycjeUV;

	/// <summary>
	/// A value of -1 means no shape is chosen, and Update then leaves the material alone.
	/// </summary>
	private int ksztalt = -1;

	private void Start()
	{
		this.pozycjeUV = new Vector2[,]
		{
			{
				new Vector2(0f, 0.8f),
				new Vector2(0.25f, 0.8f),
				new Vector2(0.5f, 0.8f),
				new Vector2(0.75f, 0.8f)
			},
			{
				new Vector2(0f, 0.6f),
				new Vector2(0.25f, 0.6f),
				new Vector2(0.5f, 0.6f),
				new Vector2(0.75f, 0.6f)
			},
			{
				new Vector2(0f, 0.4f),
				new Vector2(0.25f, 0.4f),
				new Vector2(0.5f, 0.4f),
				new Vector2(0.75f, 0.4f)
			},
			{
				new Vector2(0f, 0.2f),
				new Vector2(0.25f, 0.2f),
				new Vector2(0.5f, 0.2f),
				new Vector2(0.75f, 0.2f)
			},
			{
				new Vector2(0f, 0f),
				new Vector2(0.25f, 0f),
				new Vector2(0.5f, 0f),
				new Vector2(0.75f, 0f)
			},
			{
				new Vector2(0.75f, 0.8f),
				new Vector2(0.5f, 0.8f),
				new Vector2(0.25f, 0.8f),
				new Vector2(0f, 0.8f)
			},
			{
				new Vector2(0.75f, 0.6f),
				new Vector2(0.5f, 0.6f),
				new Vector2(0.25f, 0.6f),
				new Vector2(0f, 0.6f)
			},
			{
				new Vector2(0.75f, 0.4f),
				new Vector2(0.5f, 0.4f),
				new Vector2(0.25f, 0.4f),
				new Vector2(0f, 0.4f)
			},
			{
				new Vector2(0.75f, 0.2f),
				new Vector2(0.5f, 0.2f),
				new Vector2(0.25f, 0.2f),
				new Vector2(0f, 0.2f)
			},
			{
				new Vector2(0.75f, 0f),
				new Vector2(0.5f, 0f),
				new Vector2(0.25f, 0f),
				new Vector2(0f, 0f)
			}
		};
	}

	/// <summary>
	/// Codes ending in an even digit pick rows 0–4, and the matching odd code adds odwrocone to
	/// pick the reversed row; for example 41 gives 7, which steps through x offsets 0.75, 0.5,
	/// 0.25, 0 at height 0.4. Unknown codes set -1 and stop the animation.
	/// </summary>
	public void TypRuchu(int typ_ruchu)
	{
		int odwrocone = 5;
		switch (typ_ruchu)
		{
		case 20:
			this.ksztalt = 0;
			break;
		case 21:
			this.ksztalt = odwrocone + 0;
			break;
		case 30:
			this.ksztalt = 0;
			break;
		case 31:
			this.ksztalt = odwrocone + 0;
			break;
		case 40:
			this.ksztalt = 2;
			break;
		case 41:
			this.ksztalt = odwrocone + 2;
			break;
		case 42:
			this.ksztalt = 3;
			break;
		case 43:
			this.ksztalt = odwrocone + 3;
			break;
		case 44:
			this.ksztalt = 4;
			break;
		case 45:
			this.ksztalt = odwrocone + 4;
			break;
		case 50:
			this.ksztalt = 1;
			break;
		case 51:
			this.ksztalt = odwrocone + 1;
			break;
		default:
			this.ksztalt = -1;
			break;
		}
	}

	public void Wlacz()
	{
		base.gameObject.GetComponent<Renderer>().enabled = true;
	}

	public void Wylacz()
	{
		base.gameObject.GetComponent<Renderer>().enabled = false;
	}

	private void Update()
	{
		if (this.ksztalt < 0)
		{
			return;
		}
		// A scale of 0.25 by 0.2 crops the texture to one frame of the 4×5 grid.
		base.gameObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(0.25f, 0.2f));
		// UVindex must lie between 0 and 3, because each row holds only four frames.
		base.gameObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", this.pozycjeUV[this.ksztalt, Plansza_Kierownik.UVindex]);
	}
}
