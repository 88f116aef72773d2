/*
 * Handles the game-over buttons: send the high score to a Play Games leaderboard, or show an ad if
 * one is ready and then reload the game or menu scene. Update freezes time and mutes audio while
 * an ad plays, and restores both when no object named pause exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.Advertisements;

public class botoesgameover : MonoBehaviour
{
    void Start()
    {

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
    }
    public void rank()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // Reports respawinimigos.highscore and opens the leaderboard in the callback whether
            // or not reporting succeeded; when the user is not signed in, nothing happens.
            PlayGamesPlatform.Instance.ReportScore(respawinimigos.highscore, "LEADERBOARD_ID_PLACEHOLDER",
             (bool success) =>
             {
                 PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
             });
            return;
        }
    }

    public void restart()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        // The scene load is requested right after Show is called, without waiting for the ad to
        // end.
        SceneManager.LoadScene("jogo");


    }
    public void menu()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        SceneManager.LoadScene("menu");
    }
}
