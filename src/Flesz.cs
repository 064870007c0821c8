/// <summary>
/// Plain data record whose constructor copies each of its twelve arguments into the matching public
/// field without any checks, so every value, including negative coordinates, is stored exactly as
/// given.
/// </summary>
public class Flesz
{
    public int ksztalt, zrodlox, zrodloy, rotacja;
    public char znak;
    public int kierunek;
    //flesz pozycje dziecka
    public int dziecko1x, dziecko1y, dziecko2x, dziecko2y, dziecko3x, dziecko3y;
    
    //konstruktor wzoru
    public Flesz(int _ksztalt, int _zrodlox, int _zrodloy, int _rotacja, char _znak, int _kierunek,int _dziecko1x, int _dziecko1y, int _dziecko2x, int _dziecko2y, int _dziecko3x, int _dziecko3y)
    {
        ksztalt = _ksztalt;
        zrodlox = _zrodlox;
        zrodloy = _zrodloy;
        rotacja = _rotacja;
        znak = _znak;
        kierunek = _kierunek;

        dziecko1x = _dziecko1x;
        dziecko1y = _dziecko1y;

        dziecko2x = _dziecko2x;
        dziecko2y = _dziecko2y;

        dziecko3x = _dziecko3x;
        dziecko3y = _dziecko3y;
    }
}
