// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi): configuration and activation only; sign-in answers not signed in.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    public enum SignInInteractivity { NoPrompt, CanPromptAlways, CanPromptOnce }

    public enum SignInStatus { Success, NotAuthenticated }

    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder RequestEmail() { return this; }
            public Builder RequestServerAuthCode(bool forceRefresh) { return this; }
            public Builder RequestIdToken() { return this; }
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        static PlayGamesPlatform instance = new PlayGamesPlatform();

        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesPlatform Instance { get { return instance; } }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { }

        public static PlayGamesPlatform Activate() { return instance; }

        public void Authenticate(SignInInteractivity interactivity, Action<SignInStatus> callback)
        {
            Debug.Log("PlayGamesPlatform: not signed in (no Google Play here)");
            // The callback runs at once, before Authenticate returns. The real plugin answers only
            // after a sign-in attempt.
            callback(SignInStatus.NotAuthenticated);
        }
    }
}
