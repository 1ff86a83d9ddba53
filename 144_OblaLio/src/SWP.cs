namespace OblaLio
{
    /// <summary>
    /// The SetWindowPos flags (SWP_*) that UnsafeNativeMethods.SetWindowPos takes, at their Win32 values.
    /// </summary>
    internal static class SWP
    {
        public const uint NOSIZE = 0x0001;
        public const uint NOMOVE = 0x0002;
        public const uint NOACTIVATE = 0x0010;
        public const uint SHOWWINDOW = 0x0040;
    }
}
