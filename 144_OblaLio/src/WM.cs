namespace OblaLio
{
    /// <summary>
    /// Windows message identifiers (the WM_ values of winuser.h) that the message filters and
    /// window procedures compare Message.Msg with.
    /// </summary>
    internal static class WM
    {
        public const int SETFOCUS = 0x0007;
        public const int KILLFOCUS = 0x0008;
        public const int PAINT = 0x000F;
        public const int CONTEXTMENU = 0x007B;
        public const int KEYDOWN = 0x0100;
        public const int KEYUP = 0x0101;
        public const int CHAR = 0x0102;
        public const int SYSKEYDOWN = 0x0104;
        public const int SYSKEYUP = 0x0105;
        public const int LBUTTONDOWN = 0x0201;
    }
}
