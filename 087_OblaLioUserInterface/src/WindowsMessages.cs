namespace OblaLio.UserInterface
{
    /// <summary>
    /// The Windows message ids the graphics window's touch handling switches on (Message.Msg is an
    /// int, so these are int constants).
    /// </summary>
    internal static class WindowsMessages
    {
        public const int WM_MOUSEMOVE = 0x0200;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;
        public const int WM_LBUTTONDBLCLK = 0x0203;
        public const int WM_RBUTTONDBLCLK = 0x0206;
        public const int WM_INPUT = 0x00FF;
        public const int WM_MOUSELEAVE = 0x02A3;
        public const int WM_TOUCH = 0x0240;
        public const int WM_TABLET_QUERYSYSTEMGESTURESTATUS = 0x02CC;
    }
}
