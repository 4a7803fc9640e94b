// Stand-in for the engine: HideFlags.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Editor visibility and saving flags of an object. The stand-in only stores them.
    /// </summary>
    [Flags]
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1
    }
}
