namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Where popups are shown on the screen.
    /// </summary>
    public enum Gravity
    {
        /// <summary>
        /// Values are not sequential and none is 0, so default(Gravity) names no position.
        /// </summary>
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1
    };
}
