// Stand-in for the sign-in and leaderboard service, which is not on this machine: nobody can sign in here.
// Only a test's own call may mark the user signed in; then scores are kept in memory under their leaderboard id.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public LocalUser localUser { get; } = new LocalUser();
        public Dictionary<string, long> scores = new Dictionary<string, long>();
        public string shownLeaderboard;

        public void Authenticate(Action<bool> callback, bool silent) => localUser.Authenticate(callback);

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated)
                scores[board] = score;
            callback(localUser.authenticated);
        }

        public void ShowLeaderboardUI(string leaderboardId) => shownLeaderboard = leaderboardId;
    }
}

namespace GooglePlayGames.BasicApi
{
    public class LocalUser
    {
        public bool authenticated;

        // There is no sign-in service here: every try fails.
        public void Authenticate(Action<bool> callback) => callback(false);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser => GooglePlayGames.PlayGamesPlatform.Instance.localUser;
    }
}
