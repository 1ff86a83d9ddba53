namespace OblaLio.UserInterface
{
    /// <summary>
    /// The values of a window's ShareTopoShowFreeBeamConnectivity, the count of its free-beam
    /// connectivity flags that are on: None of them, or All three (single, one-point and
    /// two-point beams); a count between means some.
    /// </summary>
    public static class ShareTopoColorType
    {
        public const int None = 0;
        public const int All = 3;
    }
}
