namespace GooglePlayGames
{
    using GooglePlayGames.Android;
    using GooglePlayGames.BasicApi;
    using UnityEngine;

    /// <summary>
    /// Creates the Play Games client for the current platform: a
    /// <see cref="GooglePlayGames.BasicApi.DummyClient"/> in the editor,
    /// otherwise a <see cref="GooglePlayGames.Android.AndroidClient"/>.
    /// </summary>
    internal class PlayGamesClientFactory
    {
        public PlayGamesClientFactory()
        {
        }

        /// <summary>
        /// Returns a new client on every call, so callers that need one shared client must keep the
        /// result themselves.
        /// </summary>
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            // The editor cannot reach the Android plugin, so it gets a client that needs no
            // device.
            if (Application.isEditor)
            {
                return new DummyClient();
            }

            return new AndroidClient();
        }
    }

}
