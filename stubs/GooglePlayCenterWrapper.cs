// Stand-in for the Play Games sign-in plug-in: nobody is signed in here, so each call logs that.
using UnityEngine;

public static class GooglePlayCenterWrapper
{
    public static void showAcievements()
    {
        Debug.Log("Play Games: not signed in, no achievements shown");
    }

    public static void showLeaderboard(string leaderboardId)
    {
        Debug.Log("Play Games: not signed in, no leaderboard shown " + leaderboardId);
    }
}
