using UnityEngine;
using Xunit;

public class KomponentyTesty
{
	[Fact]
	public void Flash_wybiera_wiersz_klatek_z_kodu_i_kolumne_z_UVindex()
	{
		PlayerLoop.Clear();
		GameObject g = new GameObject("Flash", typeof(MeshRenderer), typeof(Flash));
		Flash flash = g.GetComponent<Flash>();
		Material material = g.GetComponent<Renderer>().material;
		// With UVindex 2, the expected y offset of 0.4 is two rows of the 0.2 row height. From
		// code 41 to 40 only x moves, from 0.25 to 0.5.
		Plansza_Kierownik.UVindex = 2;
		flash.TypRuchu(41);
		PlayerLoop.Frame();
		Assert.Equal(new Vector2(0.25f, 0.2f), material.GetTextureScale("_MainTex"));
		Assert.Equal(new Vector2(0.25f, 0.4f), material.GetTextureOffset("_MainTex"));
		flash.TypRuchu(40);
		PlayerLoop.Frame();
		Assert.Equal(new Vector2(0.5f, 0.4f), material.GetTextureOffset("_MainTex"));
		// Code 99, with UVindex now 0, is expected to leave the offset of code 40 as it was.
		flash.TypRuchu(99);
		Plansza_Kierownik.UVindex = 0;
		PlayerLoop.Frame();
		Assert.Equal(new Vector2(0.5f, 0.4f), material.GetTextureOffset("_MainTex"));

		flash.Wylacz();
		Assert.False(g.GetComponent<Renderer>().enabled);
		flash.Wlacz();
		Assert.True(g.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void Dolar_kreci_sie_spada_i_wraca_na_gore()
	{
		PlayerLoop.Clear();
		Dolar dolar = new GameObject("Dolar", typeof(Dolar)).GetComponent<Dolar>();
		dolar.speed = 2f;
		// One Frame runs Start and then the first Update, so at speed 2 the coin has already
		// fallen 2 × 0.02 = 0.04.
		PlayerLoop.Frame();
		Assert.Equal(-2f * PlayerLoop.frameLength, dolar.transform.localPosition.y, 4);
		Assert.NotEqual(0f, dolar.transform.eulerAngles.x);
		dolar.transform.localPosition = new Vector3(0f, -1.5f, 0f);
		PlayerLoop.Frame();
		Assert.Equal(1.5f, dolar.transform.localPosition.y);
	}

	[Fact]
	public void Oczko_obraca_krawedzie_i_rotacje_w_obie_strony()
	{
		Oczko oczko = new Oczko();
		oczko.Krawedzie(2, 0);
		Assert.Equal((false, false, true, true), (oczko.top, oczko.right, oczko.bottom, oczko.left));
		// A step of 1 moves every edge one place on: top takes left's value, right takes top's,
		// and so on. A step of -2 moves them two places back.
		oczko.Obroc_Krawedzie(1);
		Assert.Equal((true, false, false, true), (oczko.top, oczko.right, oczko.bottom, oczko.left));
		oczko.Obroc_Krawedzie(-2);
		Assert.Equal((false, true, true, false), (oczko.top, oczko.right, oczko.bottom, oczko.left));

		oczko.rotacja = 3;
		oczko.Obroc_Rotacje(1);
		Assert.Equal(0, oczko.rotacja);
		oczko.Obroc_Rotacje(-1);
		Assert.Equal(3, oczko.rotacja);
	}

	[Fact]
	public void PunktyFlesz_pokazuje_cyfry_dodaje_punkty_i_niszczy_siebie_oraz_cel()
	{
		Gra.Nowa();
		PlayerLoop.Clear();
		Plansza_Kierownik.CyfrySpritesy = Resources.LoadAll<Sprite>("Cyfry");
		new GameObject("TextPunkty", typeof(UnityEngine.UI.Text));
		GameObject cel = new GameObject("Cel");
		GameObject flesz = new GameObject("PunktyFlesz", typeof(ParticleSystem), typeof(PunktyFlesz));
		PunktyFlesz pf = flesz.GetComponent<PunktyFlesz>();
		GameObject[] cyfry = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			cyfry[i] = new GameObject("Cyfra" + i, typeof(SpriteRenderer));
			// As children, the digits go with the flash when it is destroyed, because destroying a
			// GameObject destroys its children first.
			cyfry[i].transform.SetParent(flesz.transform);
		}
		new GameObject("Animacja", typeof(Animation)).transform.SetParent(flesz.transform);
		(pf.Cyfra0, pf.Cyfra1, pf.Cyfra2, pf.Cyfra3) = (cyfry[0], cyfry[1], cyfry[2], cyfry[3]);
		Plansza_Kierownik.UruchomioneAnimacje = 1;
		pf.Ustaw(0.5f, 1234, cel, Color.green);
		Assert.True(cyfry[0].activeSelf);
		Assert.Equal("1", cyfry[0].GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(Color.green, cyfry[3].GetComponent<SpriteRenderer>().color);

		// 30 frames move Time on by 0.6 s, and 60 more bring it to 1.8 s. Destroyed objects leave
		// PlayerLoop.objects only at the end of a frame.
		for (int i = 0; i < 30; i++)
			PlayerLoop.Frame();
		Assert.Equal(1234, Prezydent.PunktyAdv);
		Assert.True(flesz.GetComponentInChildren<Animation>().isPlaying);
		for (int i = 0; i < 60; i++)
			PlayerLoop.Frame();
		Assert.Equal(0, Plansza_Kierownik.UruchomioneAnimacje);
		Assert.DoesNotContain(flesz, PlayerLoop.objects);
		Assert.DoesNotContain(cel, PlayerLoop.objects);
	}

	[Fact]
	public void LoadLevel_daje_linie_poziomu_albo_null()
	{
		Assert.StartsWith("0020403", Prezydent.LoadLevel(2));
		Assert.Null(Prezydent.LoadLevel(9));
	}
}
