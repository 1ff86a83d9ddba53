using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace OblaLio.Win32
{
    /// <summary>
    /// Declarations of the Windows API functions, structures and constants that the program calls
    /// (user32, kernel32, gdi32, comdlg32, imm32, psapi, shcore), plus a few small helpers built on
    /// them. The functions are only reached on Windows.
    /// </summary>
    public static class UnsafeNativeMethods
    {
        #region Window messages and other constants

        public const int WM_DESTROY = 0x0002;
        public const int WM_SIZE = 0x0005;
        public const int WM_COPYDATA = 0x004A;
        public const int WM_NOTIFY = 0x004E;
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_INITDIALOG = 0x0110;
        public const int WM_VSCROLL = 0x0115;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_RBUTTONDOWN = 0x0204;
        public const int WM_MBUTTONDOWN = 0x0207;

        public const int CB_GETCURSEL = 0x0147;
        public const int EM_SETCUEBANNER = 0x1501;
        public const int BCM_SETSHIELD = 0x160C;

        public const int SB_VERT = 1;
        public const int SB_THUMBPOSITION = 4;
        public const int SIF_POS = 0x0004;

        public const int SWP_NOACTIVATE = 0x0010;
        public const int SWP_HIDEWINDOW = 0x0080;

        public const int GWL_STYLE = -16;
        public const int WS_MAXIMIZE = 0x01000000;

        public const int WH_KEYBOARD = 2;
        public const int WH_MOUSE = 7;

        public const uint GR_GDIOBJECTS = 0;
        public const uint GR_USEROBJECTS = 1;

        public const int TOUCHINPUTF_MOVE = 0x0001;
        public const int TOUCHINPUTF_DOWN = 0x0002;
        public const int TOUCHINPUTF_UP = 0x0004;

        public const int ULW_ALPHA = 0x00000002;
        public const byte AC_SRC_OVER = 0x00;
        public const byte AC_SRC_ALPHA = 0x01;

        private const uint SPI_GETSCREENSAVERRUNNING = 0x0072;

        #endregion

        #region Enumerations

        public enum WindowsMessages : uint
        {
            WM_KEYDOWN = 0x0100,
            WM_KEYUP = 0x0101,
            WM_SYSKEYDOWN = 0x0104,
            WM_SYSKEYUP = 0x0105,
        }

        [Flags]
        public enum SetWindowPosFlags : uint
        {
            NoSize = 0x0001,
            NoZOrder = 0x0004,
            NoActivate = 0x0010,
            ShowWindow = 0x0040,
            HideWindow = 0x0080,
        }

        public enum WindowShowStyle
        {
            ShowNoActivate = 4,
        }

        public enum HookType
        {
            WH_KEYBOARD = 2,
        }

        public enum GetAncestorFlags : uint
        {
            GetRoot = 2,
        }

        [Flags]
        public enum PeekMessageFlags : uint
        {
            Remove = 0x0001,
        }

        public enum JobObjectInfoClass
        {
            JobObjectBasicAccountingInformation = 1,
        }

        /// <summary>
        /// The font families of the high nibble of a LOGFONT's pitch-and-family byte. UNKNOWN is no
        /// GDI family: it stands for fonts that have none, such as the stroke fonts.
        /// </summary>
        public enum FontFamilies
        {
            UNKNOWN = -1,
            FF_DONTCARE = 0x00,
            FF_ROMAN = 0x10,
            FF_SWISS = 0x20,
            FF_MODERN = 0x30,
            FF_SCRIPT = 0x40,
            FF_DECORATIVE = 0x50,
        }

        /// <summary>Flags of the OPENFILENAME structure.</summary>
        [Flags]
        public enum OFN
        {
            OVERWRITEPROMPT = 0x00000002,
            ENABLEHOOK = 0x00000020,
            ENABLETEMPLATEHANDLE = 0x00000080,
            PATHMUSTEXIST = 0x00000800,
            EXPLORER = 0x00080000,
            ENABLESIZING = 0x00800000,
        }

        /// <summary>
        /// Common dialog notifications, as the low word of the NMHDR code (CDN_FIRST is -601, so
        /// CDN_SELCHANGE = -602 and CDN_TYPECHANGE = -607).
        /// </summary>
        public enum CDN : ushort
        {
            SELCHANGE = 0xFDA6,
            TYPECHANGE = 0xFDA1,
        }

        /// <summary>Common dialog messages (CDM_FIRST is WM_USER + 100).</summary>
        public enum CDM : uint
        {
            GETFILEPATH = 0x0465,
        }

        public static class TaskDialog
        {
            /// <summary>
            /// TASKDIALOG_COMMON_BUTTON_FLAGS: OK 0x01, Yes 0x02, No 0x04, Cancel 0x08, Close 0x20.
            /// </summary>
            [Flags]
            public enum TaskDialogCommonButtons
            {
                None = 0,
                OK = 0x0001,
                Cancel = 0x0008,
                Close = 0x0020,
                OKCancel = OK | Cancel,
                YesNo = 0x0002 | 0x0004,
                YesNoCancel = YesNo | Cancel,
            }
        }

        #endregion

        #region Structures and delegates

        public delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        public delegate IntPtr OFNHookProc(IntPtr hWnd, ushort msg, int wParam, int lParam);

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;

            public POINT(System.Drawing.Point point)
            {
                x = point.X;
                y = point.Y;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Point
        {
            public int x;
            public int y;

            public Point(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Size
        {
            public int cx;
            public int cy;

            public Size(int cx, int cy)
            {
                this.cx = cx;
                this.cy = cy;
            }
        }

        /// <summary>MSG.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Message
        {
            public IntPtr hWnd;
            public int msg;
            public IntPtr wParam;
            public IntPtr lParam;
            public int time;
            public POINT pt;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MouseHookStruct
        {
            public POINT pt;
            public int hWnd;
            public int wHitTestCode;
            public IntPtr dwExtraInfo;
        }

        /// <summary>WINDOWPOS.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WindowPos
        {
            public IntPtr hwnd;
            public IntPtr hwndInsertAfter;
            public int x;
            public int y;
            public int cx;
            public int cy;
            public uint Flags;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SCROLLINFO
        {
            public uint cbSize;
            public uint fMask;
            public int nMin;
            public int nMax;
            public uint nPage;
            public int nPos;
            public int nTrackPos;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct PAINTSTRUCT
        {
            public IntPtr hdc;
            public bool fErase;
            public RECT rcPaint;
            public bool fRestore;
            public bool fIncUpdate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] rgbReserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COMPOSITIONFORM
        {
            public int dwStyle;
            public POINT ptCurrentPos;
            public RECT rcArea;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct TOUCHINPUT
        {
            /// <summary>Screen x in hundredths of a pixel.</summary>
            public int x;
            /// <summary>Screen y in hundredths of a pixel.</summary>
            public int y;
            public IntPtr hSource;
            public int dwID;
            public int dwFlags;
            public int dwMask;
            public int dwTime;
            public IntPtr dwExtraInfo;
            public int cxContact;
            public int cyContact;

            /// <summary>The contact point in screen pixels (TOUCH_COORD_TO_PIXEL).</summary>
            public System.Drawing.Point ScreenPoint
            {
                get { return new System.Drawing.Point(x / 100, y / 100); }
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MOUSEMOVEPOINT
        {
            public static readonly int Size = Marshal.SizeOf(typeof(MOUSEMOVEPOINT));

            public int x;
            public int y;
            public int time;
            public IntPtr dwExtraInfo;

            public MOUSEMOVEPOINT(int x, int y)
            {
                this.x = x;
                this.y = y;
                time = 0;
                dwExtraInfo = IntPtr.Zero;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct PROCESS_MEMORY_COUNTERS
        {
            public uint cb;
            public uint PageFaultCount;
            public UIntPtr PeakWorkingSetSize;
            public UIntPtr WorkingSetSize;
            public UIntPtr QuotaPeakPagedPoolUsage;
            public UIntPtr QuotaPagedPoolUsage;
            public UIntPtr QuotaPeakNonPagedPoolUsage;
            public UIntPtr QuotaNonPagedPoolUsage;
            public UIntPtr PagefileUsage;
            public UIntPtr PeakPagefileUsage;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct JOBOBJECT_BASIC_ACCOUNTING_INFORMATION
        {
            public long TotalUserTime;
            public long TotalKernelTime;
            public long ThisPeriodTotalUserTime;
            public long ThisPeriodTotalKernelTime;
            public uint TotalPageFaultCount;
            public uint TotalProcesses;
            public uint ActiveProcesses;
            public uint TotalTerminatedProcesses;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AVICOMPRESSOPTIONS
        {
            public uint fccType;
            public uint fccHandler;
            public uint dwKeyFrameEvery;
            public uint dwQuality;
            public uint dwBytesPerSecond;
            public uint dwFlags;
            public IntPtr lpFormat;
            public uint cbFormat;
            public IntPtr lpParms;
            public uint cbParms;
            public uint dwInterleaveEvery;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct LOGFONT
        {
            public int lfHeight;
            public int lfWidth;
            public int lfEscapement;
            public int lfOrientation;
            public int lfWeight;
            public byte lfItalic;
            public byte lfUnderline;
            public byte lfStrikeOut;
            public byte lfCharSet;
            public byte lfOutPrecision;
            public byte lfClipPrecision;
            public byte lfQuality;
            public byte lfPitchAndFamily;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lfFaceName;
        }

        /// <summary>16.16 fixed-point number.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FIXED
        {
            public ushort fract;
            public short value;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct POINTFX
        {
            public FIXED x;
            public FIXED y;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MAT2
        {
            public FIXED eM11;
            public FIXED eM12;
            public FIXED eM21;
            public FIXED eM22;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct GLYPHMETRICS
        {
            public uint gmBlackBoxX;
            public uint gmBlackBoxY;
            public POINT gmptGlyphOrigin;
            public short gmCellIncX;
            public short gmCellIncY;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct TTPOLYGONHEADER
        {
            public int cb;
            public int dwType;
            public POINTFX pfxStart;
        }

        /// <summary>
        /// The fixed part of TTPOLYCURVEHEADER; its cpfx POINTFX entries follow it in the buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TTPOLYCURVEHEADER
        {
            public ushort wType;
            public ushort cpfx;
        }

        /// <summary>OPENFILENAME (wide), with its strings in buffers the caller owns.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct OpenFileName
        {
            public int lStructSize;
            public IntPtr hwndOwner;
            public IntPtr hInstance;
            public IntPtr lpstrFilter;
            public IntPtr lpstrCustomFilter;
            public int nMaxCustFilter;
            public int nFilterIndex;
            public IntPtr lpstrFile;
            public int nMaxFile;
            public IntPtr lpstrFileTitle;
            public int nMaxFileTitle;
            public IntPtr lpstrInitialDir;
            public IntPtr lpstrTitle;
            public int Flags;
            public short nFileOffset;
            public short nFileExtension;
            public IntPtr lpstrDefExt;
            public IntPtr lCustData;
            public OFNHookProc lpfnHook;
            public IntPtr lpTemplateName;
            public IntPtr pvReserved;
            public int dwReserved;
            public int FlagsEx;
        }

        /// <summary>
        /// An empty child dialog template (DLGTEMPLATE followed by no menu, the default class and
        /// no title), styled as the child dialog an Explorer-style file dialog hook needs.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public class DlgTemplate
        {
            // WS_CHILD | WS_VISIBLE | WS_CLIPSIBLINGS | DS_CONTROL | DS_3DLOOK
            public int style = 0x40000000 | 0x10000000 | 0x04000000 | 0x0400 | 0x0004;
            public int extendedStyle;
            public short numItems;
            public short x;
            public short y;
            public short cx;
            public short cy;
            public short menu;
            public short windowClass;
            public short title;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NMHDR
        {
            public int hwndFrom;
            public int idFrom;
            /// <summary>Low word of the notification code.</summary>
            public ushort code;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NMHDR64
        {
            public long hwndFrom;
            public long idFrom;
            /// <summary>Low word of the notification code.</summary>
            public ushort code;
        }

        /// <summary>OFNOTIFY as laid out by a 32-bit process.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct OfNotify
        {
            public NMHDR hdr;
            public int lpOFN;
            public int pszFile;
        }

        /// <summary>OFNOTIFY as laid out by a 64-bit process.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct OfNotify64
        {
            public NMHDR64 hdr;
            public long lpOFN;
            public long pszFile;
        }

        #endregion

        #region user32

        [DllImport("user32.dll")]
        internal static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, StringBuilder lParam);

        [DllImport("user32.dll")]
        internal static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr SendMessage(HandleRef hWnd, uint Msg, int wParam, string lParam);

        [DllImport("user32.dll")]
        internal static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        internal static extern bool SendNotifyMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        internal static extern bool PeekMessage(out Message lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

        [DllImport("user32.dll")]
        internal static extern bool PeekMessage(out Message lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, PeekMessageFlags wRemoveMsg);

        [DllImport("user32.dll")]
        internal static extern bool TranslateMessage(ref Message lpMsg);

        [DllImport("user32.dll")]
        internal static extern IntPtr DispatchMessage(ref Message lpMsg);

        [DllImport("user32.dll")]
        internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, SetWindowPosFlags uFlags);

        [DllImport("user32.dll")]
        internal static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll")]
        internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        internal static extern int GetWindowRect(IntPtr hWnd, ref RECT lpRect);

        [DllImport("user32.dll")]
        internal static extern bool ScreenToClient(IntPtr hWnd, ref POINT lpPoint);

        [DllImport("user32.dll")]
        internal static extern bool ClientToScreen(IntPtr hWnd, ref POINT lpPoint);

        [DllImport("user32.dll")]
        internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll")]
        internal static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern bool InvalidateRect(IntPtr hWnd, IntPtr lpRect, int bErase);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetAncestor(IntPtr hwnd, GetAncestorFlags gaFlags);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetDlgItem(IntPtr hDlg, int nIDDlgItem);

        [DllImport("user32.dll")]
        internal static extern bool EndDialog(IntPtr hDlg, IntPtr nResult);

        [DllImport("user32.dll")]
        internal static extern bool LockWindowUpdate(IntPtr hWndLock);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetActiveWindow();

        [DllImport("user32.dll")]
        internal static extern IntPtr SetActiveWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetFocus();

        [DllImport("user32.dll")]
        internal static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetCapture();

        [DllImport("user32.dll")]
        internal static extern IntPtr SetCapture(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern int GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        [DllImport("user32.dll")]
        internal static extern bool AttachThreadInput(IntPtr idAttach, IntPtr idAttachTo, bool fAttach);

        [DllImport("user32.dll")]
        internal static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll")]
        internal static extern bool UnhookWindowsHookEx(int idHook);

        [DllImport("user32.dll")]
        internal static extern int CallNextHookEx(int idHook, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern short GetAsyncKeyState(int vKey);

        [DllImport("user32.dll")]
        internal static extern uint MapVirtualKey(uint uCode, uint uMapType);

        [DllImport("user32.dll")]
        internal static extern bool ClipCursor(IntPtr lpRect);

        [DllImport("user32.dll")]
        internal static extern int GetMouseMovePointsEx(int cbSize, ref MOUSEMOVEPOINT lppt, [In, Out] MOUSEMOVEPOINT[] lpptBuf, int nBufPoints, int resolution);

        [DllImport("user32.dll")]
        internal static extern bool RegisterTouchWindow(IntPtr hWnd, uint ulFlags);

        [DllImport("user32.dll")]
        internal static extern bool GetTouchInputInfo(IntPtr hTouchInput, int cInputs, [In, Out] TOUCHINPUT[] pInputs, int cbSize);

        [DllImport("user32.dll")]
        internal static extern void CloseTouchInputHandle(IntPtr lParam);

        [DllImport("user32.dll")]
        internal static extern int GetScrollInfo(IntPtr hwnd, int fnBar, ref SCROLLINFO lpsi);

        [DllImport("user32.dll")]
        internal static extern int SetScrollInfo(IntPtr hwnd, int fnBar, ref SCROLLINFO lpsi, bool fRedraw);

        [DllImport("user32.dll")]
        internal static extern IntPtr BeginPaint(IntPtr hwnd, ref PAINTSTRUCT lpPaint);

        [DllImport("user32.dll")]
        internal static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll")]
        internal static extern IntPtr WindowFromDC(IntPtr hDC);

        [DllImport("user32.dll")]
        internal static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pprSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);

        [DllImport("user32.dll")]
        internal static extern uint GetGuiResources(IntPtr hProcess, uint uiFlags);

        [DllImport("user32.dll")]
        internal static extern IntPtr MonitorFromWindow(IntPtr hwnd, uint dwFlags);

        [DllImport("user32.dll")]
        internal static extern IntPtr SetThreadDpiAwarenessContext(IntPtr dpiContext);

        [DllImport("user32.dll")]
        private static extern bool SystemParametersInfo(uint uiAction, uint uiParam, ref bool pvParam, uint fWinIni);

        #endregion

        #region kernel32, psapi, shcore

        [DllImport("kernel32.dll")]
        internal static extern int GetLastError();

        [DllImport("kernel32.dll")]
        internal static extern IntPtr GetCurrentThreadId();

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32.dll")]
        internal static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        internal static extern int GetLongPathName(string lpszShortPath, StringBuilder lpszLongPath, int cchBuffer);

        [DllImport("kernel32.dll")]
        internal static extern bool QueryPerformanceCounter(ref long lpPerformanceCount);

        [DllImport("kernel32.dll")]
        internal static extern bool QueryPerformanceFrequency(ref long lpFrequency);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr CreateJobObject(IntPtr lpJobAttributes, IntPtr lpName);

        [DllImport("kernel32.dll")]
        internal static extern uint AssignProcessToJobObject(IntPtr hJob, IntPtr hProcess);

        [DllImport("kernel32.dll")]
        internal static extern bool QueryInformationJobObject(IntPtr hJob, JobObjectInfoClass JobObjectInfoClass, out JOBOBJECT_BASIC_ACCOUNTING_INFORMATION lpJobObjectInfo, int cbJobObjectInfoLength, out IntPtr lpReturnLength);

        [DllImport("kernel32.dll")]
        internal static extern bool CloseHandle(IntPtr hObject);

        [DllImport("psapi.dll")]
        internal static extern bool GetProcessMemoryInfo(IntPtr hProcess, out PROCESS_MEMORY_COUNTERS counters, uint size);

        [DllImport("shcore.dll")]
        internal static extern int GetDpiForMonitor(IntPtr hmonitor, int dpiType, out uint dpiX, out uint dpiY);

        #endregion

        #region gdi32, comdlg32, imm32

        [DllImport("gdi32.dll")]
        internal static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32.dll")]
        internal static extern bool DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        internal static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32.dll")]
        internal static extern bool DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr CreateFont(int nHeight, int nWidth, int nEscapement, int nOrientation, int fnWeight,
            uint fdwItalic, uint fdwUnderline, uint fdwStrikeOut, uint fdwCharSet, uint fdwOutputPrecision,
            uint fdwClipPrecision, uint fdwQuality, uint fdwPitchAndFamily, string lpszFace);

        [DllImport("gdi32.dll", SetLastError = true)]
        internal static extern uint GetGlyphOutlineW(IntPtr hdc, uint uChar, uint uFormat, out GLYPHMETRICS lpgm,
            uint cbBuffer, IntPtr lpvBuffer, ref MAT2 lpmat2);

        [DllImport("comdlg32.dll", CharSet = CharSet.Unicode)]
        internal static extern bool GetOpenFileName(ref OpenFileName ofn);

        [DllImport("comdlg32.dll", CharSet = CharSet.Unicode)]
        internal static extern bool GetSaveFileName(ref OpenFileName ofn);

        [DllImport("imm32.dll")]
        internal static extern IntPtr ImmGetContext(IntPtr hWnd);

        [DllImport("imm32.dll")]
        internal static extern bool ImmReleaseContext(IntPtr hWnd, IntPtr hIMC);

        [DllImport("imm32.dll")]
        internal static extern bool ImmSetCompositionWindow(IntPtr hIMC, ref COMPOSITIONFORM lpCompForm);

        #endregion

        #region Helpers

        /// <summary>LOWORD: the low 16 bits.</summary>
        internal static ushort LoWord(uint value)
        {
            return (ushort)(value & 0xFFFF);
        }

        /// <summary>MAKELONG: low word in the low 16 bits, high word in the high 16 bits.</summary>
        internal static uint MakeUInt32(short low, short high)
        {
            return (uint)(ushort)low | ((uint)(ushort)high << 16);
        }

        /// <summary>MAKELPARAM of a point: x in the low word, y in the high word.</summary>
        internal static IntPtr PointToIntPtr(System.Drawing.Point pt)
        {
            return new IntPtr(unchecked((int)MakeUInt32((short)pt.X, (short)pt.Y)));
        }

        /// <summary>Whether the key is down now, as the keyboard reports it, not the message queue.</summary>
        internal static bool IsKeyDown(Keys key)
        {
            return (GetAsyncKeyState((int)key) & 0x8000) != 0;
        }

        internal static bool IsScreenSaverRunning()
        {
            bool running = false;
            SystemParametersInfo(SPI_GETSCREENSAVERRUNNING, 0, ref running, 0);
            return running;
        }

        /// <summary>The outermost window of the chain of parents of hWnd (hWnd itself if it has none).</summary>
        internal static IntPtr GetTopParent(IntPtr hWnd)
        {
            IntPtr parent;
            while ((parent = GetParent(hWnd)) != IntPtr.Zero)
                hWnd = parent;
            return hWnd;
        }

        #endregion
    }
}
