/*
 * Declares a result type whose only member reports its Status.
 */
using GooglePlayGames.Android;

namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
        Status getStatus();
    }
}
