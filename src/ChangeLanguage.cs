/*
 * Sets the text of named on-screen labels to the language chosen in GameGlobal.GM_Language. Awake
 * calls LoadConfigLang once, then Start calls Change. Change first runs LanguageAdaptor, which
 * moves GM_Language onto a language that GameGlobal.langConfig marks as enabled. It then calls
 * VsChangeTextMulti once per label, passing the French, English, German, Spanish and Italian
 * strings. Change is public and static, so other code can call it again after changing GM_Language
 * to refresh every label.
 */
using UnityEngine;

public class ChangeLanguage : MonoBehaviour
{
    /// <summary>
    /// Per-instance flag that limits the LoadConfigLang call to the first Awake of this component.
    /// </summary>
    private bool firstAwake = true;

    public static void LoadCheatCodes()
    {
        string contents = string.Empty;
        TextAsset textFile;
        // The resource holds 1 when the cheats are on; they do what the Options cheat button does.
        textFile = Resources.Load("CheatCodes") as TextAsset;
        if (textFile != null)
        {
            contents = textFile.text.Trim();
            if (contents == "1")
            {
                GameGlobal.LevelMaxReach = 100;
                GameGlobal.LevelMax = 100;
                GameGlobal.GM_ExtraBallsIN = 99;
                GameGlobal.GM_ExtraShootgunIN = 99;
            }
        }
     }

    /* LOAD LANGUAGE CONFIG */
    private static void LoadConfigLang()
    {
        string contents = string.Empty;
        TextAsset textFile;
        // One 0 or 1 per language, in the order fr, en, de, es, it; 1 means enabled.
        textFile = Resources.Load("LanguageConfig") as TextAsset;
        if (textFile != null)
        {
            contents = textFile.text;
            string[] values = contents.Split(new char[] { ' ', '\t', '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < values.Length && i < 5; i++)
            {
                GameGlobal.langConfig[i] = int.Parse(values[i]);
            }
        }
    }

    /* CHANGE TEXT MULTILANGAGES */
    public static void VsChangeTextMulti(string gobj, string fr, string en, string de, string es, string it)
    {
        // Labels are found by GameObject name, so a name with no active object in the scene is
        // skipped without error.
        if (GameObject.Find(gobj) != null)
        {
            GameObject gobj_;
            gobj_ = GameObject.Find(gobj);
            EasyFontTextMesh txtRef;
            // The found object must carry an EasyFontTextMesh; if it does not, txtRef is null and
            // the text assignments below throw.
            txtRef = (EasyFontTextMesh)gobj_.GetComponent(typeof(EasyFontTextMesh));

            // A missing translation falls back to the French text wrapped in markers; for example,
            // fr "menu" with en "" gives "*T*menu*T*". Only the empty string triggers this; a null
            // argument is left as null.
            if (en == string.Empty)
            {
                en = "*T*" + fr + "*T*";
            }

            if (de == string.Empty)
            {
                de = "*T*" + fr + "*T*";
            }

            if (es == string.Empty)
            {
                es = "*T*" + fr + "*T*";
            }

            if (it == string.Empty)
            {
                it = "*T*" + fr + "*T*";
            }

            // Index 0 to 4 selects the parameters in order: fr, en, de, es, it. Any other value
            // matches no branch and leaves the label's text unchanged.
            if (GameGlobal.GM_Language == 0)
            {
                txtRef.Text = fr;
            }

            if (GameGlobal.GM_Language == 1)
            {
                txtRef.Text = en;
            }

            if (GameGlobal.GM_Language == 2)
            {
                txtRef.Text = de;
            }

            if (GameGlobal.GM_Language == 3)
            {
                txtRef.Text = es;
            }

            if (GameGlobal.GM_Language == 4)
            {
                txtRef.Text = it;
            }

        }


    }

    /// <summary>
    /// Moves GameGlobal.GM_Language onto an enabled language, where langConfig[i] == 1 means
    /// enabled. It also counts the enabled languages and records the first and last of them.
    /// </summary>
    private static void LanguageAdaptor()
    {
        int langCount = 0;
        int lastLang = 0;
        int firstLang = 0;


        for (int newLang = 0; newLang <= 4; newLang++)
        {
            // If the current language is disabled, the index steps forward by one, and the next
            // loop pass checks the new index. For example, with langConfig {1,0,0,1,0} and
            // GM_Language 1, pass 1 moves it to 2, pass 2 moves it to 3, and pass 3 finds 3
            // enabled, so it stays at 3.
            if (GameGlobal.langConfig[newLang] == 0 && GameGlobal.GM_Language == newLang)
            {
                GameGlobal.GM_Language++;
            }
            if (GameGlobal.langConfig[newLang] == 1)
            {
                if (langCount == 0)
                {
                    firstLang = newLang;
                }
                langCount++;
                lastLang = newLang;
            }
            // Running past Italian wraps to the first enabled language found. With langConfig
            // {0,1,0,0,0} and GM_Language 4, pass 4 makes it 5, which becomes firstLang 1. If no
            // language is enabled, firstLang is still 0.
            if (GameGlobal.GM_Language > 4)
            {
                GameGlobal.GM_Language = firstLang;
            }

        }

        // With exactly one enabled language, that language is forced as the result, whatever the
        // stepping above produced.
        if (langCount == 1)
        {
            GameGlobal.GM_Language = lastLang;
        }

     }

    /* CHANGE LANGUAGE */
    public static void Change()
    {
        // Must run before the label updates, because every VsChangeTextMulti call reads
        // GM_Language.
        LanguageAdaptor();

        /* MENU SELECT HOME */

        VsChangeTextMulti("GUI_SOCIAL", "amis", "friends", "Freunde", "amigos", "amici");
        VsChangeTextMulti("GUI_SHOP", "boutique", "shop", "Laden", "tienda", "negozio");
        VsChangeTextMulti("GUI_PLAY", "Jouer", "Play", "Spielen", "Jugar", "Gioca");

        VsChangeTextMulti("Text_Play", "Jouer", "Play", "Spielen", "Jugar", "Gioca");




        /* MENU OPTION */
        VsChangeTextMulti("TextOptions_back", "retour", "back", "zurück", "volver", "indietro");
        VsChangeTextMulti("GUI_back", "retour", "back", "zurück", "volver", "indietro");
        VsChangeTextMulti("GUI_back_2", "retour", "back", "zurück", "volver", "indietro");
        VsChangeTextMulti("GUI_back_3", "retour", "back", "zurück", "volver", "indietro");
        VsChangeTextMulti("Options_Back", "retour", "back", "zurück", "volver", "indietro");

        VsChangeTextMulti("GUI_Facebook_Invitation", "inviter", "invite", "einladen", "invitar", "invita");
        VsChangeTextMulti("GUI_Facebook_Login", "connexion\nfacebook", "facebook\nlogin", "Facebook\nAnmeldung", "entrar en\nfacebook", "accesso\nfacebook");
        VsChangeTextMulti("GUI_Facebook_Share", "partager", "share", "teilen", "compartir", "condividi");
        VsChangeTextMulti("GUI_Facebook_JoinUS", "rejoindre", "join us", "Verfolge uns", "únete a nosotros", "unisciti a noi");
        VsChangeTextMulti("GUI_Facebook_LeaderBoard", "classement", "leaderboard", "Bestenliste", "clasificación", "classifica");

        VsChangeTextMulti("GUI_Play", "Jouer", "Play", "Spielen", "Jugar", "Gioca");

        // Giving the same string in all five slots makes the label identical in every language,
        // and no slot gets the "*T*" fallback.
        VsChangeTextMulti("GUI_InApp_Text_1", "PACK 1", "PACK 1", "PACK 1", "PACK 1", "PACK 1");
        VsChangeTextMulti("GUI_InApp_Text_2", "PACK 2", "PACK 2", "PACK 2", "PACK 2", "PACK 2");

        VsChangeTextMulti("GUI_InApp_Text_Sub_1", "munitions", "pack bullets", "Paket Kugeln", "paquete de balas", "pacchetto proiettili");
        VsChangeTextMulti("GUI_InApp_Text_Sub_2", "winchester", "winchester", "Winchester", "winchester", "winchester");


        VsChangeTextMulti("TextOptions", "Options", "Options", "Optionen", "Opciones", "Opzioni");
        VsChangeTextMulti("Text_Options", "Options", "Options", "Optionen", "Opciones", "Opzioni");
        VsChangeTextMulti("TextOptions_Sound", "Son", "Sound", "Ton", "Sonido", "Effetti sonori");
        VsChangeTextMulti("TextOptions_Language", "Langue", "Language", "Sprache", "Idioma", "Lingua");
        VsChangeTextMulti("TextOptions_Credits", "générique", "credits", "Mitwirkende", "créditos", "riconoscimenti");
        VsChangeTextMulti("TextOptions_reset", "paramètres par défaut", "reset the game", "Spiel zurücksetzen", "reiniciar la partida", "resetta il gioco");
        VsChangeTextMulti("TextOptions_reset_sure", "paramètres par défaut ?", "reset the game ?", "Spiel zurücksetzen ?", "reiniciar la partida ?", "resetta il gioco ?");
        VsChangeTextMulti("TextOptions_reset_no", "non", "no", "nein", "no", "no");
        VsChangeTextMulti("TextOptions_reset_yes", "oui", "yes", "ja", "sí", "sì");

        /* BONUS */
        VsChangeTextMulti("GUI_Winchester_Text", "winchester", "winchester", "Winchester", "winchester", "winchester");


        VsChangeTextMulti("GUI_Extraballs", "EXTRA BALL !", "EXTRA BALL !", "EXTRA BALL !", "EXTRA BALL !", "EXTRA BALL !");

        VsChangeTextMulti("Text_Exit_2", "Quitter?", "Quit?", "Zu verlassen?", "Dejar?", "Lasciare?");
        VsChangeTextMulti("Text_Exit", "Quitter", "Quit", "Zu verlassen", "Dejar", "Lasciare");



        VsChangeTextMulti("GUI_PAUSE", "II", "II", "II", "II", "II");
        VsChangeTextMulti("GUI_Pause_Text", "pause", "pause", "Pause", "pausa", "pausa");
        VsChangeTextMulti("GUI_Pause_Text_2", "reprendre\nla partie", "resume\nthe match", "Spielrunde\nfortsetzen", "reanudar\nla partida", "riprendi\nla partita");
        VsChangeTextMulti("GUI_Pause_Text_3", "menu", "menu", "Menü", "menú", "menu");

        VsChangeTextMulti("GUI_bestscore_text_status", "Best Score", "M.SCORE", "B.Punktestand", "M.puntuación", "M.punteggio");
        VsChangeTextMulti("GUI_score_text", "score", "score", "Punktestand", "puntuación", "punteggio");
        VsChangeTextMulti("GUI_level_text_status", "niveau", "level", "Stufe", "nivel", "livello");


        VsChangeTextMulti("GUI_RETRY", "réessaie", "try again", "Versuche es erneut", "vuelve a intentarlo", "riprova");
        VsChangeTextMulti("GUI_RATECOWBOY", "raté cowboy !", "you missed it, cowboy!", "Verloren, Cowboy!", "¡fallaste, cowboy!", "è andata male cowboy!");
        VsChangeTextMulti("GUI_WELLDONE", "bien joué cowboy !", "good job, cowboy!", "Gut gemacht, Cowboy!", "¡muy bien, cowboy!", "complimenti cowboy!");
        VsChangeTextMulti("GUI_score_end", "score:", "score:", "Punktestand:", "puntuación:", "punteggio:");
        VsChangeTextMulti("GUI_highscore_end", "meilleur score:", "best score:", "Bester Punktestand:", "mejor puntuación:", "miglior punteggio:");
        VsChangeTextMulti("GUI_Can_Status", "c'est à toi cowboy", "your turn, cowboy", "Du bist dran, Cowboy", "adelante, cowboy", "tocca a te cowboy");

        VsChangeTextMulti("Text_Affiche_1", "tire ici", "shoot here", "Wirf hier", "dispara aquí", "spara qui");
        VsChangeTextMulti("Text_Affiche_2", "tourne toutes\nles canettes", "knock down\nall the cans", "Wirf alle\nDosen um", "tira todas\nlas latas", "rovescia tutte\nle lattine");
        VsChangeTextMulti("Text_Affiche_3", "tourne toutes\nles canettes", "knock down\nall the cans", "Wirf alle\nDosen um", "tira todas\nlas latas", "rovescia tutte\nle lattine");

        VsChangeTextMulti("Text_Panneau_1", "roule plus vite", "make it roll faster", "Lass die Kugel schneller rollen", "rueda más rápido", "falla rotolare più veloce");
        VsChangeTextMulti("__TextDescriptif", "attention\nça arrive!", "watch out,\nit's coming!", "Achtung,\nsie kommt!", "¡cuidado,\nque llega!", "attenzione\narriva!");
        VsChangeTextMulti("__TextDescriptif_2", "la suivante arrive !", "the next one's coming", "Die nächste kommt!", "¡llega la siguiente!", "arriva la prossima!");
        // This call names Text_Panneau_1 again and runs after the earlier call, so its text is the
        // one the label keeps.
        VsChangeTextMulti("Text_Panneau_1", "interdit de\ntirer ici", "no shooting\nhere", "Hier darf man\nnicht werfen", "prohibido\ndisparar aquí", "vietato\nsparare qui");

    }

    void Start()
    {
        // All labels are set once when this component starts, using the language as
        // LanguageAdaptor leaves it.
        Change();
    }

    void Update()
    {

    }

    void Awake()
    {
        // Awake runs before Start, so LoadConfigLang is called ahead of the first Change.
        if (firstAwake == true)
        {
            LoadConfigLang();
            firstAwake = false;
        }

    }

}
