/*
 * Runs the main menu: shows the saved high score, starts the game, toggles music, picks a graphics
 * quality and opens the Play Games leaderboard. Start loads the high score from PlayerPrefs and
 * tries to sign in. Update reapplies the saved settings every frame, so the buttons only write
 * PlayerPrefs or quality and Update reflects the change on the next frame. Quality is stored as 1,
 * 2, 4 or 5 and mapped to levels 0, 2, 4 and 5, with 0 meaning unset. Time and audio are frozen
 * while an ad shows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;

public class controlemenu : MonoBehaviour
{
    public Text highscore;
    int highscoreint;
    int mutar;
    public Image bttmutar;

    public Button btgrafico1;
    public Button btgrafico2;
    public Button btgrafico3;
    public Button btgrafico4;

    public Animator graficosanim;
    int qualidade;
    void Start()
    {
        // GetInt returns 0 when no high score has been saved yet.
        highscoreint = PlayerPrefs.GetInt("highscore");

        Social.localUser.Authenticate((bool success) =>
        {
            
        });

        
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.Authenticate(SignInCallback, false);
        }
    }

    public void start()
    {
        SceneManager.LoadScene("jogo");
    }

    void Update()
    {
        if (Advertisement.isShowing)
        {
            Time.timeScale = 0;
            AudioListener.volume = 0;
        }
        else if (GameObject.Find("pause") == null)
        {
            Time.timeScale = 1;
            AudioListener.volume = 1;
        }

        // An unset key reads as 0 and is rewritten to 2, so the medium branch runs from the next
        // frame on.
        qualidade = PlayerPrefs.GetInt("qualidade");
        if (qualidade == 0)
        {
            PlayerPrefs.SetInt("qualidade", 2); //2 é medio
        }
        // Each branch sets its level and disables the button for the active choice; a stored value
        // other than 1, 2, 4 or 5 changes nothing.
        if(qualidade == 1)
        {
            QualitySettings.SetQualityLevel(0, true); //ativa baixos graficos
            btgrafico1.interactable = false;
            btgrafico2.interactable = true;
            btgrafico3.interactable = true;
            btgrafico4.interactable = true;
        }
        if (qualidade == 2)
        {
            QualitySettings.SetQualityLevel(2, true); //ativa medio graficos
            btgrafico1.interactable = true;
            btgrafico2.interactable = false;
            btgrafico3.interactable = true;
            btgrafico4.interactable = true;
        }
        if (qualidade == 4)
        {
            QualitySettings.SetQualityLevel(4, true); //ativa alto graficos
            btgrafico1.interactable = true;
            btgrafico2.interactable = true;
            btgrafico3.interactable = false;
            btgrafico4.interactable = true;
        }
        if (qualidade == 5)
        {
            QualitySettings.SetQualityLevel(5, true); //ativa ultra graficos
            btgrafico1.interactable = true;
            btgrafico2.interactable = true;
            btgrafico3.interactable = true;
            btgrafico4.interactable = false;
        }
        
        // The #00000000 format pads to eight digits, so 1234 shows as 00001234.
        highscore.text = "HIGHSCORE: " + highscoreint.ToString("#00000000");
        mutar = PlayerPrefs.GetInt("musicafundo");
        // The ad check keeps this from undoing the silence set above while an ad is playing.
        if(mutar == 0 && !Advertisement.isShowing)
        {
            bttmutar.sprite = Resources.Load<Sprite>("mutar");
            AudioListener.volume = 1;
        }
        if(mutar == 1)
        {
            bttmutar.sprite = Resources.Load<Sprite>("mutado");
            AudioListener.volume = 0;

        }
    }

    /// <summary>
    /// Flips between 0 and 1, starting from the value Update last read; Update applies the new
    /// sprite and volume on the next frame.
    /// </summary>
    public void btmutar()
    {
        mutar += 1;
        if(mutar > 1)
        {
            mutar = 0;
        }
        PlayerPrefs.SetInt("musicafundo", mutar);
    }

    /// <summary>
    /// Each quality button applies its level at once and stores the code that Update keeps
    /// reapplying; low is stored as 1 rather than 0, because 0 means unset.
    /// </summary>
    public void btlow()
    {
        QualitySettings.SetQualityLevel(0, true);
        PlayerPrefs.SetInt("qualidade", 1);
    }
    public void btmedio()
    {
        QualitySettings.SetQualityLevel(2, true);
        PlayerPrefs.SetInt("qualidade", 2);
    }
    public void btalto() //alto
    {
        QualitySettings.SetQualityLevel(4, true);
        PlayerPrefs.SetInt("qualidade", 4);
    }
    public void btultra()
    {
        QualitySettings.SetQualityLevel(5, true);
        PlayerPrefs.SetInt("qualidade", 5);
    }
    public void saiugrafico()
    {
        graficosanim.SetTrigger("saiu");
    }
    public void btgraficos()
    {
        graficosanim.SetTrigger("entrou");
    }

    /// <summary>
    /// When signed in, reports the high score loaded in Start and opens the leaderboard in the
    /// callback whatever the result. Otherwise it starts sign-in and shows nothing.
    /// </summary>
    public void ranking()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ReportScore(highscoreint, "LEADERBOARD_ID_PLACEHOLDER", 
                (bool success) => {
                PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
                });
            return;
        }
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.Authenticate(SignInCallback, false);
        }


       
    }
    /// <summary>
    /// Only logs the sign-in result; no state changes on success or failure.
    /// </summary>
    public void SignInCallback(bool success)
    {
        if (success)
        {
            Debug.Log("(Lollygagger) Signed in!");
        }
        else
        {
            Debug.Log("(Lollygagger) Sign-in failed...");
        }
    }
    public void privacy()
    {
        Application.OpenURL("http://privacy.example/privacy_policy.html");
    }
}
