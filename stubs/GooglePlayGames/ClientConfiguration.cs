// Stand-in for the Play Games plugin (GooglePlayGames): configuration and the types its fragments name.
namespace GooglePlayGames
{
    /// <summary>
    /// Makes tokens for the signed-in player; named by the client fragment only.
    /// </summary>
    public class TokenClient
    {
    }
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The client configuration passed to PlayGamesPlatform.InitializeInstance.
    /// </summary>
    public class PlayGamesClientConfiguration
    {
        public static readonly PlayGamesClientConfiguration DefaultConfiguration = new PlayGamesClientConfiguration();
    }

    /// <summary>
    /// Status codes of the service calls; named by the client fragment only.
    /// </summary>
    public enum CommonStatusCodes
    {
    }

    /// <summary>
    /// How a service call ended; named by the events fragment only.
    /// </summary>
    public enum ResponseStatus
    {
    }

    /// <summary>
    /// The player's statistics; named by the client fragment only.
    /// </summary>
    public class PlayerStats
    {
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// A game event; named by the events fragment only.
    /// </summary>
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A multiplayer invitation; named by the invitation fragment only.
    /// </summary>
    public class Invitation
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    /// <summary>
    /// The native platform configuration; named by the client fragment only.
    /// </summary>
    public class PlatformConfiguration
    {
    }
}

// Namespaces the fragments' using directives name, with nothing in them.
namespace GooglePlayGames.BasicApi.SavedGame
{
}

namespace GooglePlayGames.OurUtils
{
}

namespace GooglePlayGames.Android
{
}
