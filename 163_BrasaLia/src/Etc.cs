using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BrasaLia
{
  /// <summary>
  /// The Win32 declarations the scene and its touch cursors use: the layered popup windows of the touch cursors
  /// (window class, creation, painting, per-pixel alpha update, placement) and the keyboard, system version and
  /// multi-touch queries.
  /// </summary>
  internal static class Etc
  {
    public const uint WM_CREATE = 0x0001;
    public const uint WM_DESTROY = 0x0002;
    public const uint WM_PAINT = 0x000F;
    public const uint WM_NCCREATE = 0x0081;

    public const int GWLP_USERDATA = -21;
    public const int HWND_TOPMOST = -1;

    private const int SM_DIGITIZER = 94;
    private const int NID_MULTI_INPUT = 0x40;
    private const int NID_READY = 0x80;

    public delegate int WNDPROC(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam);

    [Flags]
    public enum ClassStyles : uint
    {
      CS_VREDRAW = 0x0001,
      CS_HREDRAW = 0x0002
    }

    public enum StockObjs
    {
      WHITE_BRUSH = 0
    }

    [Flags]
    public enum WindowStyles : uint
    {
      WS_POPUP = 0x80000000
    }

    [Flags]
    public enum SetWindowPosFlags : uint
    {
      SWP_NOSIZE = 0x0001,
      SWP_NOMOVE = 0x0002,
      SWP_NOZORDER = 0x0004,
      SWP_NOACTIVATE = 0x0010,
      SWP_SHOWWINDOW = 0x0040,
      SWP_HIDEWINDOW = 0x0080
    }

    [Flags]
    public enum RedrawWindowFlags : uint
    {
      RDW_INVALIDATE = 0x0001,
      RDW_UPDATENOW = 0x0100
    }

    public enum BlendOps : byte
    {
      AC_SRC_OVER = 0x00,
      AC_SRC_ALPHA = 0x01
    }

    public enum ULW
    {
      ULW_ALPHA = 0x02
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct WNDCLASSEX
    {
      public uint cbSize;
      public uint style;
      [MarshalAs(UnmanagedType.FunctionPtr)]
      public WNDPROC wndProc;
      public int cbClsExtra;
      public int cbWndExtra;
      public IntPtr hInstance;
      public IntPtr hIcon;
      public IntPtr hCursor;
      public IntPtr hbrBackground;
      public string menuName;
      public string className;
      public IntPtr hIconSm;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CREATESTRUCT
    {
      public IntPtr lpCreateParams;
      public IntPtr hInstance;
      public IntPtr hMenu;
      public IntPtr hwndParent;
      public int cy;
      public int cx;
      public int y;
      public int x;
      public int style;
      public IntPtr lpszName;
      public IntPtr lpszClass;
      public uint dwExStyle;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PAINTSTRUCT
    {
      public IntPtr hdc;
      public int fErase;
      public int left;
      public int top;
      public int right;
      public int bottom;
      public int fRestore;
      public int fIncUpdate;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
      public byte[] rgbReserved;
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

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BLENDFUNCTION
    {
      public byte BlendOp;
      public byte BlendFlags;
      public byte SourceConstantAlpha;
      public byte AlphaFormat;
    }

    /// <summary>Windows 7 (6.1) or later, where multi-touch input is reported.</summary>
    public static bool IsWin7
    {
      get
      {
        OperatingSystem os = Environment.OSVersion;
        return os.Platform == PlatformID.Win32NT && os.Version >= new Version(6, 1);
      }
    }

    /// <summary>A digitizer that takes several touches at once is present and ready.</summary>
    public static bool IsMultiTouchPresent()
    {
      int digitizer = GetSystemMetrics(SM_DIGITIZER);
      return (digitizer & NID_MULTI_INPUT) != 0 && (digitizer & NID_READY) != 0;
    }

    /// <summary>The key is down now (the high bit of its asynchronous state).</summary>
    public static bool IsKeyDown(Keys key)
    {
      return (GetAsyncKeyState((int)key) & 0x8000) != 0;
    }

    [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern ushort RegisterClassEx([In] ref WNDCLASSEX lpwcx);

    [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern bool UnregisterClass(string lpClassName, IntPtr hInstance);

    [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern IntPtr CreateWindowEx(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle,
      int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam);

    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool DestroyWindow(IntPtr hWnd);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    public static extern int DefWindowProc(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam);

    [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

    [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy,
      SetWindowPosFlags uFlags);

    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

    /// <summary>The update rectangle is passed as a RECT: callers give one at the origin, where X, Y, Width,
    /// Height read as left, top, right, bottom.</summary>
    [DllImport("user32.dll")]
    public static extern bool RedrawWindow(IntPtr hWnd, ref Rectangle lprcUpdate, IntPtr hrgnUpdate, uint flags);

    [DllImport("user32.dll")]
    public static extern IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint);

    [DllImport("user32.dll")]
    public static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint);

    [DllImport("user32.dll")]
    public static extern IntPtr GetDC(IntPtr hWnd);

    [DllImport("user32.dll")]
    public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize,
      IntPtr hdcSrc, ref Point pptSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);

    [DllImport("user32.dll")]
    private static extern int GetSystemMetrics(int nIndex);

    [DllImport("user32.dll")]
    private static extern short GetAsyncKeyState(int vKey);

    [DllImport("gdi32.dll")]
    public static extern IntPtr GetStockObject(StockObjs fnObject);

    [DllImport("gdi32.dll", SetLastError = true)]
    public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

    [DllImport("gdi32.dll")]
    public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

    [DllImport("gdi32.dll")]
    public static extern bool DeleteObject(IntPtr hObject);

    [DllImport("gdi32.dll")]
    public static extern bool DeleteDC(IntPtr hdc);
  }
}
