/*
 * This internal contract covers client setup: building the platform configuration, creating a
 * TokenClient per player, and fetching player stats through a status callback.
 */
using System;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.Native;

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient(string playerId, bool reset);
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
    }
}
