namespace TalroDor
{
    /// <summary>
    /// Tab.
    /// </summary>
    public enum VSTab
    {
        /// <summary>
        /// Welcome is pinned to 0, the enum's default value.
        /// </summary>
        Welcome = 0
    }
}
