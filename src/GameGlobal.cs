/*
 * Keeps the game's shared state in static fields and saves it through PlayerPrefs, with one key
 * for each field plus one key per level for stars and high scores. The first Awake calls
 * LoadProgress. LoadProgress sets default values, replaces them with any saved ones, takes the
 * language from the device locale if none was saved, and applies the sound setting to the
 * AudioListener. SaveProgress writes everything back and reports the sum of the level high scores
 * online. VSChangeText is the shared helper that sets the text of a named EasyFontTextMesh.
 */
using UnityEngine;

public class GameGlobal : MonoBehaviour {

    /// <summary>
    /// Both arrays are indexed by level number and have 1000 slots, which matches the loop bounds
    /// in SaveProgress and LoadProgress.
    /// </summary>
    public static int[] LevelStars = new int[1000];
    public static int[] LevelHighScore = new int[1000];
    public static int AnimLucky = 0;
    public static int CurrentLevel = 0;
    public static int LevelMax = 0;
    public static int LevelMaxReach = 0;
    public static int LevelScore = 0;
    public static int CurrentLevelStars = 0;

    public static int GM_Sound = 0;
    public static int GM_Music = 0;
    public static int GM_Control = 0;
    public static int GM_Language = 0;
    public static int GM_Reset_Flag = 0;

    /// <summary>
    /// These start at 99999999 and keep that value unless a saved key replaces it in LoadProgress.
    /// </summary>
    public static int GM_ExtraBallsIN = 99999999;
    public static int GM_ExtraShootgunIN = 99999999;

    public static int Flag_ExtaBalls = 99999999;
    public static int Flag_ExtraShootgun = 99999999;
    public static int Scene_count = 0;
    public static int FlagReplayInGame = 0;
    public static int FirstTimeLaunch = 0;
    public static int[] langConfig = new int[]{1, 1, 1, 1, 1, 1, 1, 1};

    //FIRST START
    private static bool FirstStart = true;

    public static void SaveProgress()
    {
        PlayerPrefs.SetInt("AnimLucky", GameGlobal.AnimLucky);
        PlayerPrefs.SetInt("CurrentLevel", GameGlobal.CurrentLevel);
        PlayerPrefs.SetInt("LevelMax", GameGlobal.LevelMax);
        PlayerPrefs.SetInt("LevelMaxReach", GameGlobal.LevelMaxReach);
        PlayerPrefs.SetInt("LevelScore", GameGlobal.LevelScore);
        PlayerPrefs.SetInt("CurrentLevelStars", GameGlobal.CurrentLevelStars);
        // The sum uses a long because adding up to 1000 int high scores can go past the int range.
        long scoreAcc = 0;
        for (int i = 0; i < 1000; i++)
        {
            PlayerPrefs.SetInt("LevelStars" + i, GameGlobal.LevelStars[i]);
            PlayerPrefs.SetInt("LevelHighScore" + i, GameGlobal.LevelHighScore[i]);
            scoreAcc += GameGlobal.LevelHighScore[i];
        }

        PlayerPrefs.SetInt("GM_Sound", GameGlobal.GM_Sound);
        PlayerPrefs.SetInt("GM_Music", GameGlobal.GM_Music);
        PlayerPrefs.SetInt("GM_Control", GameGlobal.GM_Control);
        PlayerPrefs.SetInt("GM_Language", GameGlobal.GM_Language);
        PlayerPrefs.SetInt("GM_Reset_Flag", GameGlobal.GM_Reset_Flag);

        PlayerPrefs.SetInt("Scene_count", GameGlobal.Scene_count);

        PlayerPrefs.SetInt("FlagReplayInGame", GameGlobal.FlagReplayInGame);

        PlayerPrefs.SetInt("GM_ExtraBallsIN", GameGlobal.GM_ExtraBallsIN);
        PlayerPrefs.SetInt("GM_ExtraShootgunIN", GameGlobal.GM_ExtraShootgunIN);
		// Nothing is reported while the total is zero, for example on a fresh save.
		if(scoreAcc > 0)
		{
			// The online score is the total of all levels' high scores, not a single level's
			// score.
			VSSocial.ReportScore(scoreAcc, "BESTSCORE");
		}
    }

    /// <summary>
    /// Reads the device's default locale through the Android Java bridge and maps its language code
    /// to a language index: fr gives 0, de 2, es 3, it 4, and anything else 1. This is the same
    /// order as the text arguments of ChangeLanguage.VsChangeTextMulti: French, English, German,
    /// Spanish, Italian. The bridge is only on Android, so elsewhere (the editor among them) the
    /// answer is 1.
    /// </summary>
    public static int getCountry(){        
        if(Application.platform != RuntimePlatform.Android){
            return 1;
        }
        AndroidJavaObject locale = new AndroidJavaClass("java/util/Locale").CallStatic<AndroidJavaObject>("getDefault");
        string lang = locale.Call<string>("getLanguage");
        if(lang == "fr"){
            return 0;
        }else if(lang == "de"){
            return 2;
        }else if(lang == "es"){
            return 3;
        }else if(lang == "it"){
            return 4;
        }else{
            return 1;
        }
    }
    public static void LoadProgress()
    {
        // A saved language choice wins over the device locale, so the locale is only read when no
        // language has been saved.
        if (PlayerPrefs.HasKey("GM_Language"))
        {
            GameGlobal.GM_Language = PlayerPrefs.GetInt("GM_Language");
        }else{
            GameGlobal.GM_Language = GameGlobal.getCountry();
        }

        // These are the defaults, and each one stays only if its key is missing. LevelMaxReach
        // starts at -1 because CurrentLevel was just set to 0.
        GameGlobal.CurrentLevel = 0;
        GameGlobal.LevelMax = 100;
        GameGlobal.LevelMaxReach = GameGlobal.CurrentLevel - 1;

        if (PlayerPrefs.HasKey("AnimLucky"))
        {
            GameGlobal.AnimLucky = PlayerPrefs.GetInt("AnimLucky");
        }
        if (PlayerPrefs.HasKey("CurrentLevel"))
        {
            GameGlobal.CurrentLevel = PlayerPrefs.GetInt("CurrentLevel");
        }
        if (PlayerPrefs.HasKey("LevelMax"))
        {
            GameGlobal.LevelMax = PlayerPrefs.GetInt("LevelMax");
        }
        if (PlayerPrefs.HasKey("LevelMaxReach"))
        {
            GameGlobal.LevelMaxReach = PlayerPrefs.GetInt("LevelMaxReach");
        }
        if (PlayerPrefs.HasKey("LevelScore"))
        {
            GameGlobal.LevelScore = PlayerPrefs.GetInt("LevelScore");
        }
        if (PlayerPrefs.HasKey("CurrentLevelStars"))
        {
            GameGlobal.CurrentLevelStars = PlayerPrefs.GetInt("CurrentLevelStars");
        }
        // A missing per-level key leaves that array slot unchanged, which is zero on a first load.
        for (int i = 0; i < 1000; i++)
        {
            if (PlayerPrefs.HasKey("LevelStars" + i))
            {
                GameGlobal.LevelStars[i] = PlayerPrefs.GetInt("LevelStars" + i);
            }
            if (PlayerPrefs.HasKey("LevelHighScore" + i))
            {
                GameGlobal.LevelHighScore[i] = PlayerPrefs.GetInt("LevelHighScore" + i);
            }
        }


        if (PlayerPrefs.HasKey("GM_Sound"))
        {
            GameGlobal.GM_Sound = PlayerPrefs.GetInt("GM_Sound");
        }
        if (PlayerPrefs.HasKey("GM_Music"))
        {
            GameGlobal.GM_Music = PlayerPrefs.GetInt("GM_Music");
        }
        if (PlayerPrefs.HasKey("GM_Control"))
        {
            GameGlobal.GM_Control = PlayerPrefs.GetInt("GM_Control");
        }
        if (PlayerPrefs.HasKey("GM_Reset_Flag"))
        {
            GameGlobal.GM_Reset_Flag = PlayerPrefs.GetInt("GM_Reset_Flag");
        }

        if (PlayerPrefs.HasKey("Scene_count"))
        {
            GameGlobal.Scene_count = PlayerPrefs.GetInt("Scene_count");
        }

        if (PlayerPrefs.HasKey("FlagReplayInGame"))
        {
            GameGlobal.FlagReplayInGame = PlayerPrefs.GetInt("FlagReplayInGame");
        }

        if (PlayerPrefs.HasKey("GM_ExtraBallsIN"))
        {
            GameGlobal.GM_ExtraBallsIN = PlayerPrefs.GetInt("GM_ExtraBallsIN");
        }
        if (PlayerPrefs.HasKey("GM_ExtraShootgunIN"))
        {
            GameGlobal.GM_ExtraShootgunIN = PlayerPrefs.GetInt("GM_ExtraShootgunIN");
        }

        // When GM_Sound is 0, the whole AudioListener is paused; it is not just set to volume
        // zero.
        if (GameGlobal.GM_Sound == 0)
        {
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }
        // The cheat codes are loaded only after all settings have been restored.
        ChangeLanguage.LoadCheatCodes();
    }
    /// <summary>
    /// Finds a GameObject by name, sets the text of its EasyFontTextMesh, and rebuilds the mesh so
    /// the new text appears. If no object has that name, nothing happens. The object that is found
    /// must carry an EasyFontTextMesh.
    /// </summary>
    public static void VSChangeText(string name, string text)
    {
        GameObject label = GameObject.Find(name);
        if (label != null)
        {
            EasyFontTextMesh textMesh = (EasyFontTextMesh)label.GetComponent(typeof(EasyFontTextMesh));
            textMesh.Text = text;
            textMesh.RefreshMeshEditor();
        }
    }
    void Awake() {
        // FirstTimeLaunch is static, so this setup runs only for the first GameGlobal of an app
        // run; later scenes skip straight to the Scene_count check.
        if (FirstTimeLaunch == 0)
        {
            // The volume is kept at zero while LoadProgress runs and is put back only after the
            // pause state has been set from the sound setting.
            float vol = AudioListener.volume;
            AudioListener.volume = 0;
            AudioListener.pause = false;
            
            Application.targetFrameRate = 60;
            
            LoadProgress();
            if (GM_Sound == 0) {
                AudioListener.pause = true;
            }else{
                AudioListener.pause = false;
            }
            AudioListener.volume = vol;

            FirstTimeLaunch = 1;
			//ASE_Flurry
			ASE_Flurry.Init("YOUR_FLURRY_API_KEY");
        }

        // This only moves Scene_count from 0 to 1; a nonzero value that was loaded from the save
        // is left as it is.
        if (Scene_count == 0) {
            Scene_count++;
        }
    }
    // Use this for initialization
    void Start () {
        if( FirstStart){
            VSSocial.Init();
            FirstStart = false;
        }
    }

    // Update is called once per frame
    void Update () {
        
    }
    /// <summary>
    /// Applies the sound setting again when the app pauses or resumes. The result depends only on
    /// GM_Sound; the paused argument is not used.
    /// </summary>
    void OnApplicationPause( bool paused ) {
        if (GM_Sound == 0) {
            AudioListener.pause = true;
        }else{
            AudioListener.pause = false;
        }
    }
}
