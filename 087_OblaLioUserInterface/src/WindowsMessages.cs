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

        // The other mouse buttons and the wheel, as the scene's dialog message filter passes them on.
        public const int WM_RBUTTONDOWN = 0x0204;
        public const int WM_RBUTTONUP = 0x0205;
        public const int WM_MBUTTONDOWN = 0x0207;
        public const int WM_MBUTTONUP = 0x0208;
        public const int WM_MBUTTONDBLCLK = 0x0209;
        public const int WM_MOUSEWHEEL = 0x020A;
    }
}
