namespace OblaLio.Api.V23 {
    /// <summary>
    /// Capture takes a snapshot of user settings so that Apply can write it back later.
    /// </summary>
    internal interface IOptions {
        IOptions Capture(UserSettings settings);
        void Apply(UserSettings settings);
    }
}
