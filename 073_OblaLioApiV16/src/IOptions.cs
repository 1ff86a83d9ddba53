namespace OblaLio.Api.V16
{
    /// <summary>
    /// Options that stand for a group of user settings (as V17's): Capture reads the current ones,
    /// Apply writes these.
    /// </summary>
    internal interface IOptions
    {
        IOptions Capture(UserSettings settings);

        void Apply(UserSettings settings);
    }
}
