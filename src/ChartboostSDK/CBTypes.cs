using UnityEngine;

namespace ChartboostSDK
{
    //
    // Level type is used for gaming applications in addition to location for determining what level
    // is currently being played in a CP campaign.
    // Unity passes level type through to the native SDKs which contain #defines so we must match these
    // for correct serialization.
    //
    public enum CBLevelType
    {
        /// <summary>
        /// Starts at 1 with no zero member, so default(CBLevelType) names no level type.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1, // CBLevelTypeHighestReached = 1
        CURRENT_AREA = 2,          // CBLevelTypeCurrentArea = 2
        CHARACTER_LEVEL = 3,       // CBLevelTypeCharacterLevel = 3
        OTHER_SEQUENTIAL = 4,      // CBLevelTypeOtherSequential = 4
        OTHER_NONSEQUENTIAL = 5,   // CBLevelTypeOtherNonsequential = 5
    };

    /// <summary>
    /// Implicit values 0 to 3 match the native codes in the trailing comments, so the members must
    /// not be reordered.
    /// </summary>
    public enum CBClickError
    {
        UriInvalid,             // CBClickErrorUriInvalid = 0,
        UriUnrecognized,        // CBClickErrorUriUnrecognized = 1,
        AgeGateFailure,         // CBClickErrorAgeGateFailure = 2,
        Internal                // CBClickErrorInternal = 3
    }

    //Unity passes the default behavior for CBSettings.status bar to the native ad units which filters the value
    //into either Respect or Ignore
    public enum CBStatusBarBehavior
    {
        /// <summary>
        /// Implicit values are Ignore 0, RespectButtons 1 and Respect 2. Keep this order, since the
        /// value is passed to the native units.
        /// </summary>
        Ignore,                 // CBStatusBarBehaviorIgnore
        RespectButtons,         // CBStatusBarBehaviorRespectButtons
        Respect                 // CBStatusBarBehaviorRespect
    };

}
