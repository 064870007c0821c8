/*
 * Runs one floating points popup on a particle-system object. Ustaw sets the delay, colour, four
 * digit sprites and a linked object. Update waits out the delay once, then plays the particles and
 * animation and adds the points to the current mode's total in Prezydent. When the particles stop,
 * it decrements Plansza_Kierownik.UruchomioneAnimacje and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PunktyFlesz : MonoBehaviour {
    public GameObject dozabicia;
    public GameObject Cyfra0;
    public GameObject Cyfra1;
    public GameObject Cyfra2;
    public GameObject Cyfra3;

    private float czas;
    private float opoznienie;

    private int dodaj;
    private bool czeka = true;

	// Use this for initialization
	void Awake () {
        // These defaults make the popup fire one second after Awake if Ustaw is never called.
        czas = Time.time;
        opoznienie = 1f;
    }
    void Start () {
		
	}
    public void Ustaw(float _opoznienie, int punkty, GameObject _dozabicia,Color kolor)
    {

        // Restarts the delay from the moment Ustaw is called.
        czas = Time.time;
        opoznienie = _opoznienie;
        var main = GetComponent<ParticleSystem>().main;
        main.startColor = new ParticleSystem.MinMaxGradient(kolor);

        // "0000" pads to four digits: for 42 that gives "0042". The leading digit is hidden when
        // it is zero, but Cyfra1 is still drawn, so the popup shows "042".
        if (punkty.ToString("0000").Substring(0, 1) != "0")
        {
            Cyfra0.GetComponent<SpriteRenderer>().sprite = Plansza_Kierownik.CyfrySpritesy[int.Parse(punkty.ToString("0000").Substring(0, 1))];
            Cyfra0.GetComponent<SpriteRenderer>().color = kolor;
        } else
        {
            Cyfra0.SetActive(false);
        }
        // Each character is parsed back to 0–9 and used as an index into
        // Plansza_Kierownik.CyfrySpritesy.
        Cyfra1.GetComponent<SpriteRenderer>().sprite = Plansza_Kierownik.CyfrySpritesy[int.Parse(punkty.ToString("0000").Substring(1, 1))];
        Cyfra1.GetComponent<SpriteRenderer>().color = kolor;
        Cyfra2.GetComponent<SpriteRenderer>().sprite = Plansza_Kierownik.CyfrySpritesy[int.Parse(punkty.ToString("0000").Substring(2, 1))];
        Cyfra2.GetComponent<SpriteRenderer>().color = kolor;
        Cyfra3.GetComponent<SpriteRenderer>().sprite = Plansza_Kierownik.CyfrySpritesy[int.Parse(punkty.ToString("0000").Substring(3, 1))];
        Cyfra3.GetComponent<SpriteRenderer>().color = kolor;

        dozabicia = _dozabicia;
        dodaj = punkty;
    }
        // Update is called once per frame
    void Update () {
        // czeka makes the scoring branch run once; after that, Update only polls for the particles
        // to finish.
        if(czeka)
        {
            if(Time.time> czas+ opoznienie)
            {
                czeka = false;
                gameObject.GetComponent<ParticleSystem>().Play();
                gameObject.GetComponentInChildren<Animation>().Play();
                if (!Prezydent.GraFree)
                {
                    Prezydent.PunktyAdv += dodaj;
                } else
                {
                    Prezydent.PunktyFree += dodaj;
                }
                Plansza_Kierownik.Punkty();
                // Only an object named "RobakNext" gets Eksplozja here; later it is also excluded
                // from destruction.
                if (dozabicia != null && dozabicia.name== "RobakNext")
                {
                    dozabicia.GetComponent<Robak>().Eksplozja();
                }
            }
        } 
        else
        {
            // This teardown waits until the particle system started above has stopped playing.
            if (!gameObject.GetComponent<ParticleSystem>().isPlaying)
            {
                Plansza_Kierownik.UruchomioneAnimacje--;
                Destroy(gameObject);
                if (dozabicia != null && dozabicia.name != "RobakNext")
                {
                    Destroy(dozabicia);
                }
            }
        }
	}
}
