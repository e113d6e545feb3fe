/*
 * Sets up Google Play Games in Start and tries a sign-in whose result is ignored. SignIn
 * authenticates if needed. When authenticated, it posts the saved bestRecord (0 if never saved) to
 * the leaderboard and opens the leaderboard UI from the report callback, whatever the report's
 * success.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using UnityEngine;

public class LeaderBoard : MonoBehaviour
{
    private System.Action<bool> signInCallback;
    private string leaderBoardId = "YOUR_LEADERBOARD_ID";

    void Start()
    {
        PlayGamesPlatform.InitializeInstance(new PlayGamesClientConfiguration.Builder().Build());
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

        PlayGamesPlatform.Instance.Authenticate((success) =>
        {
            return;
        });
    }

    public void SignIn()
    {
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            PlayGamesPlatform.Instance.Authenticate(signInCallback);
        }

        if (PlayGamesPlatform.Instance.IsAuthenticated())
        {
            int bestRecord = PlayerPrefs.GetInt("bestRecord");

            Social.ReportScore(bestRecord, leaderBoardId, (bool success) => {
                PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderBoardId);
            });
        }
    }
}
