/*
 * Holds the game's shared static state: UI strings picked by index, separate score, progress and
 * level counters for the Adventure and Free Tour modes, the player's nickname, a level-file path
 * and ASCII frames of a virus figure. Start fills in the path under persistent storage. LoadLevel
 * looks up one level's definition line in a bundled text resource. Other scripts read and write
 * these fields directly, as PunktyFlesz does with the point totals and GraFree.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class Prezydent : MonoBehaviour
{

    public static bool DEBAGOWANIE = false  ;
    public static bool TESTY = false;
    /// <summary>
    /// Strings are fetched by position, so the inline index markers must stay in step; inserting an
    /// entry shifts every later index.
    /// </summary>
    static public string[] Texty = new string[]
    {
        /* 0 */ "To get a High Scores\n\rplease enter your nickname first.",
        /* 1 */ "Please wait... Read location.",
        /* 2 */ "Please wait... Read scores.",
        /* 3 */ "Error decode!",
        /* 4 */ "There was an error getting the high score:",
        /* 5 */ "Error: location serviece is turn off",
        /* 6 */ "Error: GPS Timed out",
        /* 7 */ "Error: Unable to determine device location",
        /* 8 */ "Game is fully functioning with no hidden in-app purchases.\n\rIt also does not show any ad!\n\r\n\rIf you like our game, then remember that we want to develop it!\n\r\n\rThat why <color=#FF0000>you don't have to</color> but you can, help us by clicking button below to donate.\n\r\n\r<i>We appreciate any help</i>",
        /* 9 */ "Play Adventure",
        /* 10 */ "Play Free Tour",
        /* 11 */ "Nickname",
        /* 12 */ "Please enter your nickname",
        /* 13 */ "Enter your nickname",
        /* 14 */ "High Scores",
        /* 15 */ "Adventure High Scores",
        /* 16 */ "Free Tour High Scores",
        /* 17 */ "My Statistics",
        /* 18 */ "Adventure Game:",
        /* 19 */ "Level:",
        /* 20 */ "Save pipes:",
        /* 21 */ "Defended computers:",
        /* 22 */ "Clicks:",
        /* 23 */ "Free Tour Game:",
        /* 24 */ "Evolution",
        /* 25 */ "This room is defended!",
        /* 26 */ "Score:",
        /* 27 */ "Exit",
        /* 28 */ "Connecting to store...",
        /* 29 */ "Thank you for your payment!\n With your help,\nwe can still develop game.",
        /* 30 */ "Something went wrong.\nTry again, please.",
        /* 31 */ "Remember, you can NOT change it!",
        /* 32 */ "You can NOT change it!",
        /* 33 */ "Nickname is already used!",
        /* 34 */ "Check nickname, please wait...",
        /* 35 */ "Nickname saved. "
    };

    public static int rozmiar = 3;

    public static bool view3D = true;

    public static int maxSize = 50;
    /// <summary>
    /// Adventure-mode totals; PunktyFlesz adds points to PunktyAdv while GraFree is false.
    /// </summary>
    public static long PunktyAdv = 0;
    public static long WyleczonychAdv = 0;
    public static long OszczednosciAdv = 0;
    public static int OdkrytyPoziomAdv = 1;
    public static long LiczbaKlikowAdv = 0;
    public static int LastLevelAdv = 505;

    public static int LevelAdv = 1;

    /// <summary>
    /// Free Tour counterparts of the Adventure fields above, starting from different unlocked and
    /// current levels.
    /// </summary>
    public static long PunktyFree = 0;
    public static long WyleczonychFree = 0;
    public static long OszczednosciFree = 0;
    public static int OdkrytyPoziomFree = 25;
    public static long LiczbaKlikowFree = 0;
    public static int LastLevelFree = 25;
    public static int LevelFree = 3;

    /// <summary>
    /// Picks which point total PunktyFlesz adds to: true for PunktyFree, false for PunktyAdv.
    /// </summary>
    public static bool GraFree = false;

    public static string nickname = string.Empty;

    /// <summary>
    /// Stays null until Start runs, so code that reads it earlier gets null.
    /// </summary>
    public static string PLIK_Z_PLANSZAMI;

    /// <summary>
    /// A rectangular [5,7] array: five frames of seven rows, each row 11 characters, where '*'
    /// marks a filled cell.
    /// </summary>
    static public string[,] Wirus = new string[,] {
    {
        "  *     *  ",
        "   *   *   ",
        "  *******  ",
        " ** *** ** ",
        "***********",
        "* *     * *",
        "*  ** **  *"
    },
    {
        "   *   *   ",
        "   *   *   ",
        "  *******  ",
        " ** *** ** ",
        "***********",
        "* *     * *",
        "  **   **  "
    },
    {
        "    * *    ",
        "   *   *   ",
        "  *******  ",
        "***********",
        "***********",
        "  *     *  ",
        "  *     *  "
    },
    {
        "   *   *   ",
        "   *   *   ",
        "* ******* *",
        "***********",
        "***********",
        "  *     *  ",
        " **     ** "
    },
    {
        "  *     *  ",
        "*  *   *  *",
        "* ******* *",
        " ** *** ** ",
        "***********",
        "  *     *  ",
        "**       **"
    }
    };
    void Awake()
    {
    }
    void Start()
    {
        PLIK_Z_PLANSZAMI = Path.Combine(Application.persistentDataPath, "plansze");

    }
    // Update is called once per frame
    void Update()
    {
    }


    /// <summary>
    /// Reads the "lvls" text resource on every call and returns the whole matching line, including
    /// its three-digit number prefix, or null when no examined line matches.
    /// </summary>
    public static string LoadLevel(int nr)
    {
        TextAsset calytekst = Resources.Load("lvls") as TextAsset;
        string plansza = calytekst.text;

        // Splits only on "\r\n", so a resource saved with bare "\n" line endings comes back as a
        // single element.
        string[] linie = Regex.Split(plansza, "\r\n");
        // The final split element, which is the text after the last line break, is never examined.
        for (int i = 0; i < linie.Length - 1; i++)
        {
            // Every examined line must start with three digits, or int.Parse throws; for example,
            // a line beginning "007" matches nr 7.
            int lvl = int.Parse(linie[i].Substring(0, 3));
            if (nr == lvl)
            {
                return linie[i];
            }
        }
        return null;
    }
}
