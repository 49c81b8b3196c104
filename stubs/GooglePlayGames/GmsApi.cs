// Stand-in for the Google Play services Java bindings that the plug-in's sources name: declarations only.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }

    // No Result constraint here: Result is declared in the game's own sources.
    public class PendingResult<R> { }

    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}
