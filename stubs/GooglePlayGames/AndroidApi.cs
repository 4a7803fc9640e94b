// Stand-in for the Play Games plugin's Android API bindings (Com.Google.Android.Gms): the types its fragments name.
namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// The status of a result; named by the result fragment only.
    /// </summary>
    public class Status
    {
    }

    /// <summary>
    /// A result still to come; named by the stats fragment only.
    /// </summary>
    public class PendingResult<R>
    {
    }

    /// <summary>
    /// The connection to the Google services; named by the stats fragment only.
    /// </summary>
    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// The loaded player statistics; named by the stats fragment only.
    /// </summary>
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
