/*
 * Rocks the object about its y axis at 90°/s. The counter starts at 45, so the first turn-around
 * comes after 46 frames and each one after that comes every 91 frames.
 */
using UnityEngine;

public class MrygajaceRobakiLight : MonoBehaviour
{
	private float licznik = 45f;

	private float krok = 1f;

	private float kierunek = -1f;

	private void Start()
	{
	}

	private void Update()
	{
		this.licznik += this.krok;
		if (this.licznik > 90f)
		{
			if (this.kierunek > 0f)
			{
				this.kierunek = -1f;
			}
			else
			{
				this.kierunek = 1f;
			}
			this.licznik = 0f;
		}
		base.transform.Rotate(0f, 90f * Time.deltaTime * this.kierunek, 0f);
	}
}
