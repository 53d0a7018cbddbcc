/*
 * Draws the in-game overlay with Unity's immediate-mode GUI. It shows a pause button, then a
 * pause, game-over or mission-complete panel, chosen by shared static flags. playerauto reads
 * IsPause and gameOver and sets missioncomplete, while collision.gameover starts the game-over
 * path. Pausing and every end panel freeze play through Time.timeScale, and each panel button
 * clears IsPause before loading build index 1 or 0.
 */
using UnityEngine;

public class gameUI1 : MonoBehaviour
{

    /// <summary>
    /// Instance flag so the mission-complete ad call runs once per loaded scene; OnGUI clears it
    /// after the first call.
    /// </summary>
    public bool isDeathAds = true;

    private int coinCount = 0;

    private bool limitedCoin = false;

    [System.NonSerialized]
    public static bool IsPause = false;
    [System.NonSerialized]
    public static bool gameOver = false;
    [System.NonSerialized]
    public static bool gameOverAd = true;
    public Texture texPause;
    public Texture texGameOver;
    public Texture missionover;

    public GUISkin guiSkin;

    public Texture pause;

    [System.NonSerialized]
    public static bool missioncomplete = false;


    // Use this for initialization
    void Start()
    {
        // Static fields keep their values across Application.LoadLevel, so they and the time scale
        // are reset here; otherwise a reload after pausing or losing would start frozen or show
        // the old panel.
        coinCount = 0;
        limitedCoin = false;
        IsPause = false;
        missioncomplete = false;
        gameOver = false;
        gameOverAd = true;
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {

        GUI.skin = guiSkin;

        // The pause button is placed from both screen sides: on 1920x1080 it sits at x = 1920 -
        // 230.4 = 1689.6, y = 54, and is 144 by 118.8 pixels. It is hidden once any end state or
        // the pause panel shows.
        if (!collision.gameover && !IsPause && !missioncomplete && GUI.Button(new Rect(Screen.width - Screen.width * 0.12f, Screen.height * 0.05f,
          Screen.width * 0.075f, Screen.height * 0.11f), pause, guiSkin.customStyles[0]))
        {
            if (Application.platform != RuntimePlatform.WindowsEditor)
            {
                AdsAPI.Instance.PauseMenuAD();
            }
            IsPause = true;
            // A zero time scale freezes physics and scaled timers, and muting the listener
            // silences all audio until a panel button sets volume back to 1.
            Time.timeScale = 0;
            AudioListener.volume = 0;
        }
        
        // OnGUI runs at least once per frame, so Invoke is queued again on each pass while
        // collision.gameover holds. The panel appears only after GameOver has set gameOver, and
        // gameOverAd keeps its ad call to one.
        if (collision.gameover && !IsPause)
        {
            Invoke("GameOver", 2.5f);
            if (gameOver)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.2f, Screen.width * 0.98f, Screen.height * 0.5f), texGameOver);

                // Button widths use Screen.height so buttons keep their shape on any aspect ratio:
                // at 1080 pixels high each is 378 by 172.8.
                if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.48f,
                    Screen.height * 0.35f, Screen.height * 0.16f), " ", guiSkin.customStyles[6]))
                {
                    IsPause = false;
                    Application.LoadLevel(1);
                }

                if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.48f, Screen.height * 0.35f,
                    Screen.height * 0.16f), " ", guiSkin.customStyles[5]))
                {
                    IsPause = false;
                    Application.LoadLevel(0);
                    AudioListener.volume = 1;
                }

            }
        }


        if (IsPause)
        {
            Time.timeScale = 0;
            GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.2f, Screen.width * 0.98f, Screen.height * 0.5f), texPause);

            // Resume restores both the time scale and the volume that the pause button changed.
            if (GUI.Button(new Rect(Screen.width * 0.10f, Screen.height * 0.44f, Screen.height * 0.35f,
                Screen.height * 0.16f), " ", guiSkin.customStyles[7]))
            {
                IsPause = false;
                Time.timeScale = 1;
                AudioListener.volume = 1;
            }

            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.44f, Screen.height * 0.35f,
                Screen.height * 0.16f), " ", guiSkin.customStyles[6]))
            {
                IsPause = false;
                Application.LoadLevel(1);
                AudioListener.volume = 1;
            }
            if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.44f, Screen.height * 0.35f,
                Screen.height * 0.16f), " ", guiSkin.customStyles[5]))
            {
                IsPause = false;
                Application.LoadLevel(0);
                AudioListener.volume = 1;
            }


        }

        if (missioncomplete)
        {
            missioncompleteend();

            if (isDeathAds)
            {
                AdsAPI.Instance.PauseMenuAD();
                isDeathAds = false;
            }
        }
    }

    
    /// <summary>
    /// Reached through the Invoke in OnGUI; setting gameOver reveals the panel on the next GUI
    /// pass.
    /// </summary>
    public void GameOver()
    {
        gameOver = true;
        Time.timeScale = 0;
        if (gameOverAd)
        {
            gameOverAd = false;
            AdsAPI.Instance.PauseMenuAD();
        }
    }

    /// <summary>
    /// Called on every OnGUI pass while missioncomplete holds, because immediate-mode GUI must
    /// redraw the panel and buttons each pass; it also keeps the time scale at zero.
    /// </summary>
    public void missioncompleteend()
    {
        Time.timeScale = 0;
        GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.2f, Screen.width * 0.98f, Screen.height * 0.5f), missionover);
        if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.48f,
            Screen.height * 0.35f, Screen.height * 0.16f), " ", guiSkin.customStyles[6]))
        {
            IsPause = false;
            Application.LoadLevel(1);
        }
        if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.48f, Screen.height * 0.35f,
             Screen.height * 0.16f), " ", guiSkin.customStyles[5]))
        {
            IsPause = false;
            Application.LoadLevel(0);
            AudioListener.volume = 1;
        }
    }

}
