/*
 * Shows up to three topmost layered popup markers at touch points. The windows are created once in
 * Initialize and addressed directly by ids 0 to 2. Each marker is drawn by clipping a primary or
 * secondary image to a pie slice whose sweep is the shared Angle, painted over a fresh empty base
 * image, and pushed to the screen with per-pixel alpha. Show, Update and Hide set the per-id
 * visible and primary flags and the one shared screen position, then move the window and redraw it
 * at once, so DrawCursor reads the values just set.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaLia
{
  class TouchCursorOld
  {
    /// <summary>
    /// Fixed slot count; every id passed to the public methods must be below it.
    /// </summary>
    private static int cursorCnt = 3;
    private static bool[] primary = new bool[cursorCnt];
    private static bool[] visible = new bool[cursorCnt];
    private static IntPtr[] cursors = new IntPtr[cursorCnt];

    private static int cursorWidth = 128;
    private static int cursorHeight = 128;
    private static int cursorCenterX = cursorWidth / 2;
    private static int cursorCenterY = cursorWidth / 2;
    private static Rectangle cursorRectangle = new Rectangle(0, 0, cursorWidth, cursorHeight);
    private static Point textOffset = new Point(0, 25);

    private static Control owner;
    private static Bitmap imageCursorPrimary;
    private static Bitmap imageCursorSecondary;
    /// <summary>
    /// One position shared by all windows; DrawCursor places whichever window it paints at the
    /// value left by the latest Show, Update or Hide.
    /// </summary>
    private static Point screenCursorPosition;
    private static Etc.WNDCLASSEX cursorClass;
    /// <summary>
    /// Sweep of the visible slice in degrees, read at each draw.
    /// </summary>
    private static int angle;

    private TouchCursorOld()
    {
    }

    /// <summary>
    /// Destroys each window whose handle WM_DESTROY has not already zeroed, unregisters the class,
    /// and sets cursors to null so no second pass runs.
    /// </summary>
    ~TouchCursorOld()
    {
      if(cursors != null)
      {
        foreach(IntPtr hWnd in cursors)
        {
          if(hWnd != IntPtr.Zero)
            Etc.DestroyWindow(hWnd);
        }
        Etc.UnregisterClass(cursorClass.className, cursorClass.hInstance);
        cursors = null;
      }
    }

    /// <summary>
    /// Registers the class and creates all three windows without a visible style, so they start
    /// hidden; later calls do nothing because owner is already set.
    /// </summary>
    public static void Initialize(Control form)
    {
      if(owner == null)
      {
        owner = form;

        cursorClass = new Etc.WNDCLASSEX();
        cursorClass.cbSize = (uint)Marshal.SizeOf(typeof(Etc.WNDCLASSEX));
        cursorClass.style = ((uint)((((Etc.ClassStyles.CS_HREDRAW | Etc.ClassStyles.CS_VREDRAW))))); ;
        // Keeping the delegate in this static field stops it from being garbage-collected while
        // native code still calls it.
        cursorClass.wndProc = new Etc.WNDPROC(WinProc);
        cursorClass.cbClsExtra = 0;
        cursorClass.cbWndExtra = 0;
        cursorClass.hInstance = IntPtr.Zero;
        cursorClass.hIcon = IntPtr.Zero;
        cursorClass.hCursor = IntPtr.Zero;
        cursorClass.hbrBackground = Etc.GetStockObject(Etc.StockObjs.WHITE_BRUSH);
        cursorClass.menuName = "";
        cursorClass.className = "58D1152E-90CB-46dd-A80A-596E59D773CD";
        cursorClass.hIconSm = IntPtr.Zero;

        Etc.RegisterClassEx(ref cursorClass);

        for(int i = 0; i != cursors.Length; ++i)
        {
          cursors[i] = Etc.CreateWindowEx(
            0x00080080, cursorClass.className, String.Empty,
            (uint)Etc.WindowStyles.WS_POPUP,
            0, 0, cursorWidth, cursorHeight, owner.Handle,
            IntPtr.Zero, cursorClass.hInstance, IntPtr.Zero);
        }

        imageCursorPrimary = new Bitmap(BrasaLia.Properties.Resources.MultiTouchCircle);
        imageCursorSecondary = new Bitmap(BrasaLia.Properties.Resources.MultiTouchCircleAlt);
      }
    }

    public static void DrawCursor(IntPtr hWnd, Graphics graphics, int id, bool drawBackground)
    {
      // A new copy of the empty base image is made for each draw, so slices from earlier draws
      // never accumulate.
      using(Bitmap image = new Bitmap(BrasaLia.Properties.Resources.MultiTouchCircleEmpty))
      {
        Image marker = primary[id] ? imageCursorPrimary : imageCursorSecondary;
        using(Graphics g = Graphics.FromImage(image))
        {
          using(System.Drawing.Drawing2D.GraphicsPath pie = new System.Drawing.Drawing2D.GraphicsPath())
          {
            // A hidden id leaves the path empty, so the clip region is empty and only the base
            // image is pushed; Hide relies on this to clear the marker. The slice starts at -90
            // degrees, the top, and sweeps clockwise, so an Angle of 90 covers the top-right
            // quarter.
            if(visible[id])
            {
              pie.AddPie(0, 0, cursorWidth, cursorHeight, -90, angle);
            }
            using(Region clippingRegion = new Region(pie))
            {
              g.Clip = clippingRegion;
              g.DrawImage(marker, 0, 0);

              Etc.Point ptSrc = new Etc.Point(0, 0);
              Etc.Point ptDst = new Etc.Point(screenCursorPosition.X, screenCursorPosition.Y);
              Etc.Size size = new Etc.Size(cursorWidth, cursorHeight);
              IntPtr screenDc = Etc.GetDC(IntPtr.Zero);
              IntPtr memDc = Etc.CreateCompatibleDC(screenDc);
              // The handles are released in reverse order of creation, with the old bitmap
              // selected back before hBitmap is deleted, because GDI cannot delete a bitmap still
              // selected into a DC.
              IntPtr hBitmap = image.GetHbitmap(Color.Empty);
              IntPtr oldBitmap = Etc.SelectObject(memDc, hBitmap);

              Etc.BLENDFUNCTION blend = new Etc.BLENDFUNCTION();
              blend.BlendOp = (byte)Etc.BlendOps.AC_SRC_OVER;
              blend.BlendFlags = 0;
              blend.SourceConstantAlpha = 255;
              blend.AlphaFormat = (byte)Etc.BlendOps.AC_SRC_ALPHA;

              Etc.UpdateLayeredWindow(hWnd, screenDc, ref ptDst, ref size, memDc, ref ptSrc, 0, ref blend, (int)Etc.ULW.ULW_ALPHA);

              Etc.SelectObject(memDc, oldBitmap);
              Etc.DeleteObject(hBitmap);
              Etc.DeleteDC(memDc);
              Etc.ReleaseDC(IntPtr.Zero, screenDc);
            }
          }
        }
      }
    }

    private static int OnPaint(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam)
    {
      Etc.PAINTSTRUCT ps = new Etc.PAINTSTRUCT();
      IntPtr dc;
      if(wParam == IntPtr.Zero)
        dc = Etc.BeginPaint(hWnd, ref ps);
      else
        dc = wParam;

      using(Graphics graphics = Graphics.FromHdc(dc))
      {
        // Finds the id by matching the handle in cursors; an unknown handle falls back to id 0.
        int id = 0;
        for(int i = 0; i < cursorCnt; i++)
        {
          if(cursors[i] == hWnd) { id = i; break; }
        }
        DrawCursor(hWnd, graphics, id, true);
      }
      if(wParam == IntPtr.Zero)
        Etc.EndPaint(hWnd, ref ps);

      return 0;
    }

    private static int WinProc(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam)
    {
      int result = -1;

      switch(uMsg)
      {
        case Etc.WM_PAINT:
          result = OnPaint(hWnd, uMsg, wParam, lParam);
          break;
        case Etc.WM_DESTROY:
          // Zeroing the slot stops the finalizer from destroying a window that is already gone.
          for(int i = 0; i != cursorCnt; i++)
          {
            if(cursors[i] == hWnd)
            {
              cursors[i] = IntPtr.Zero;
              break;
            }
          }
          break;
        case 0x14:
          result = 1;
          break;
      }
      // Negative results fall back to DefWindowProc.
      if(result >= 0)
        return result;
      else
        return Etc.DefWindowProc(hWnd, uMsg, wParam, lParam);
    }

    public static void Show(int id, Point location, bool isprimary)
    {
      screenCursorPosition = location;
      // Top-left is the point minus half the 128-pixel size, so (300, 300) becomes (236, 236).
      screenCursorPosition.X -= cursorCenterX;
      screenCursorPosition.Y -= cursorCenterY;

      primary[id] = isprimary;

      Etc.SetWindowPos(
        cursors[id], (IntPtr)Etc.HWND_TOPMOST,
        screenCursorPosition.X, screenCursorPosition.Y, 0, 0,
        Etc.SetWindowPosFlags.SWP_SHOWWINDOW |
        Etc.SetWindowPosFlags.SWP_NOSIZE |
        Etc.SetWindowPosFlags.SWP_NOACTIVATE);
      visible[id] = true;
      // visible is set first so this redraw paints the slice.
      Etc.RedrawWindow(cursors[id], ref cursorRectangle, IntPtr.Zero,
        (uint)(Etc.RedrawWindowFlags.RDW_UPDATENOW | Etc.RedrawWindowFlags.RDW_INVALIDATE));
    }

    public static void Update(int id, Point location)
    {
      screenCursorPosition = location;
      screenCursorPosition.X -= cursorCenterX;
      screenCursorPosition.Y -= cursorCenterY;
      // A hidden id only records the position; a visible one moves without changing its z-order
      // and repaints at once, which also picks up the current Angle.
      if(visible[id])
      {
        Etc.SetWindowPos(
          cursors[id], (IntPtr)Etc.HWND_TOPMOST,
          screenCursorPosition.X, screenCursorPosition.Y, 0, 0,
          Etc.SetWindowPosFlags.SWP_NOSIZE |
          Etc.SetWindowPosFlags.SWP_NOZORDER |
          Etc.SetWindowPosFlags.SWP_NOACTIVATE);
        Etc.RedrawWindow(cursors[id], ref cursorRectangle, IntPtr.Zero,
          (uint)(Etc.RedrawWindowFlags.RDW_UPDATENOW | Etc.RedrawWindowFlags.RDW_INVALIDATE));
      }
    }

    /// <summary>
    /// Works like the two-argument Update but also switches between the primary and secondary
    /// image.
    /// </summary>
    public static void Update(int id, Point location, bool isprimary)
    {
      screenCursorPosition = location;
      screenCursorPosition.X -= cursorCenterX;
      screenCursorPosition.Y -= cursorCenterY;

      primary[id] = isprimary;
      if(visible[id])
      {
        Etc.SetWindowPos(
          cursors[id], (IntPtr)Etc.HWND_TOPMOST,
          screenCursorPosition.X, screenCursorPosition.Y, 0, 0,
          Etc.SetWindowPosFlags.SWP_NOSIZE |
          Etc.SetWindowPosFlags.SWP_NOZORDER |
          Etc.SetWindowPosFlags.SWP_NOACTIVATE);
        Etc.RedrawWindow(cursors[id], ref cursorRectangle, IntPtr.Zero,
          (uint)(Etc.RedrawWindowFlags.RDW_UPDATENOW | Etc.RedrawWindowFlags.RDW_INVALIDATE));
      }
    }

    /// <summary>
    /// Setting the angle draws nothing by itself; the new sweep appears at each window's next
    /// redraw.
    /// </summary>
    public static int Angle
    {
      get { return angle; }
      set { angle = value; }
    }

    public static void Hide(int id)
    {
      if(visible[id])
      {
        // visible is cleared before the redraw so the empty slice is pushed, then the window is
        // hidden without being moved.
        visible[id] = false;
        Etc.RedrawWindow(cursors[id], ref cursorRectangle, IntPtr.Zero, (uint)(Etc.RedrawWindowFlags.RDW_UPDATENOW | Etc.RedrawWindowFlags.RDW_INVALIDATE));
        Etc.SetWindowPos(cursors[id], (IntPtr)Etc.HWND_TOPMOST, 0, 0, 0, 0,
          Etc.SetWindowPosFlags.SWP_NOSIZE |
          Etc.SetWindowPosFlags.SWP_NOMOVE |
          Etc.SetWindowPosFlags.SWP_NOACTIVATE |
          Etc.SetWindowPosFlags.SWP_HIDEWINDOW);
        // Leaves the shared position at (-1, -1) until the next Show or Update.
        screenCursorPosition = new Point(-1, -1);
      }
    }

    /// <summary>
    /// An id outside 0 to 2 throws, since it indexes the array directly.
    /// </summary>
    public static bool IsVisible(int id)
    {
      return visible[id];
    }
  }
}
