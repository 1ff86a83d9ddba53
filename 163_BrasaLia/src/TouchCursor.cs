/*
 * Shows a floating marker image at screen points for touch contacts, using one topmost layered
 * popup window per contact. Initialize registers the window class and loads the bitmap once. The
 * static Show, Update and Hide methods map each touch id to a reusable slot in a fixed array and
 * forward to instance methods that move or hide that slot's window. Windows are created on demand.
 * The shared WinProc routes each message to its slot through the index stored in the window's user
 * data, and painting pushes the bitmap with per-pixel alpha.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaLia
{
  class TouchCursor
  {
    private static int cursorWidth = 64;
    private static int cursorHeight = 64;
    private static int cursorCenterX = cursorWidth / 2;
    private static int cursorCenterY = cursorHeight / 2;
    private static Rectangle cursorRectangle = new Rectangle(0, 0, cursorWidth, cursorHeight);
    /// <summary>
    /// Slots indexed by the value passed at window creation and kept in each window's user data; a
    /// slot keeps its window after its contact ends and is reused once hidden.
    /// </summary>
    private static TouchCursor[] cursors = new TouchCursor[20];
    /// <summary>
    /// Maps a touch id to its slot; an entry exists only from Show until Hide or HideAll.
    /// </summary>
    private static Dictionary<int, TouchCursor> cursorsTable = new Dictionary<int, TouchCursor>();

    /// <summary>
    /// Set by the first Initialize call, which also keeps later calls from registering the class
    /// again.
    /// </summary>
    private static Control owner;
    private int id;
    private IntPtr handle;
    private bool visible;
    private static Bitmap bmpCursor;
    private Point cursorCenter;
    private Point cursorTopLeft;
    private static Etc.WNDCLASSEX cursorClass;
    /// <summary>
    /// Number of slots filled so far; valid slot indices run from 0 to cursorCnt - 1.
    /// </summary>
    private static int cursorCnt = 0;

    private TouchCursor(Int32 id)
    {
      this.id = id;
    }

    /// <summary>
    /// Destroys every created window and unregisters the class, then sets cursors to null so the
    /// finalizers of other instances skip this work.
    /// </summary>
    ~TouchCursor()
    {
      if(cursors != null)
      {
        for(int i = 0; i != cursorCnt; ++i)
        {
          if(cursors[i] != null)
          {
            Etc.DestroyWindow(cursors[i].handle);
          }
        }
        Etc.UnregisterClass(cursorClass.className, cursorClass.hInstance);
        cursors = null;
      }
    }

    /// <summary>
    /// Must run before Show, which needs the registered class name and owner.Handle as the parent
    /// window.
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
        cursorClass.className = "590AE895-C26A-46a1-B4E0-979D16260BCA";
        cursorClass.hIconSm = IntPtr.Zero;

        Etc.RegisterClassEx(ref cursorClass);

        bmpCursor = new Bitmap(BrasaLia.Properties.Resources.MultiTouchSpot);
      }
    }

    /// <summary>
    /// Selects the bitmap into a memory DC and hands it to UpdateLayeredWindow at cursorTopLeft,
    /// using source-over blending with the bitmap's own alpha, so transparent pixels show what lies
    /// beneath.
    /// </summary>
    public void DrawCursor(IntPtr hWnd, Graphics graphics, bool drawBackground)
    {
      Bitmap bmpTmp = bmpCursor;
      Etc.Point ptSrc = new Etc.Point(0, 0);
      Etc.Point ptDst = new Etc.Point(cursorTopLeft.X, cursorTopLeft.Y);
      Etc.Size size = new Etc.Size(cursorWidth, cursorHeight);
      IntPtr screenDc = Etc.GetDC(IntPtr.Zero);
      IntPtr memDc = Etc.CreateCompatibleDC(screenDc);
      IntPtr hBitmap = bmpTmp.GetHbitmap(Color.Empty);
      IntPtr oldBitmap = Etc.SelectObject(memDc, hBitmap);

      Etc.BLENDFUNCTION blend = new Etc.BLENDFUNCTION();
      blend.BlendOp = (byte)Etc.BlendOps.AC_SRC_OVER;
      blend.BlendFlags = 0;
      blend.SourceConstantAlpha = 255;
      blend.AlphaFormat = (byte)Etc.BlendOps.AC_SRC_ALPHA;

      Etc.UpdateLayeredWindow(hWnd, screenDc, ref ptDst, ref size, memDc, ref ptSrc, 0, ref blend, (int)Etc.ULW.ULW_ALPHA);

      // The old bitmap is selected back before hBitmap is deleted, because GDI cannot delete a
      // bitmap still selected into a DC; the handles are freed in reverse order of creation.
      Etc.SelectObject(memDc, oldBitmap);
      Etc.DeleteObject(hBitmap);
      Etc.DeleteDC(memDc);
      Etc.ReleaseDC(IntPtr.Zero, screenDc);
    }

    private int OnPaint(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam)
    {
      Etc.PAINTSTRUCT ps = new Etc.PAINTSTRUCT();
      IntPtr dc;
      // A non-zero wParam is used as a ready device context; only otherwise are BeginPaint and
      // EndPaint called, as a pair.
      if(wParam == IntPtr.Zero)
        dc = Etc.BeginPaint(hWnd, ref ps);
      else
        dc = wParam;

      using(Graphics graphics = Graphics.FromHdc(dc))
      {
        DrawCursor(hWnd, graphics, true);
      }
      if(wParam == IntPtr.Zero)
        Etc.EndPaint(hWnd, ref ps);

      // Returning 0 keeps WinProc from passing the message on to DefWindowProc.
      return 0;
    }

    private static int WinProc(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam)
    {
      int index;
      // The last CreateWindowEx argument arrives here as lpCreateParams and is the slot index;
      // saving it in the user data lets later messages find the same slot, and the handle is
      // recorded here because Show discards the CreateWindowEx return value.
      if(uMsg == Etc.WM_CREATE || uMsg == Etc.WM_NCCREATE)
      {
        Etc.CREATESTRUCT createStruct = new Etc.CREATESTRUCT();
        createStruct = (Etc.CREATESTRUCT)Marshal.PtrToStructure(lParam, typeof(Etc.CREATESTRUCT));
        index = ((IntPtr)createStruct.lpCreateParams).ToInt32();
        cursors[index].handle = hWnd;
        Etc.SetWindowLong(hWnd, Etc.GWLP_USERDATA, index);
      }
      else
      {
        index = Etc.GetWindowLong(hWnd, Etc.GWLP_USERDATA);
      }

      // A negative result means the instance did not handle the message.
      int result = (cursors[index]).WndProc(hWnd, uMsg, wParam, lParam);
      if(result >= 0)
        return result;
      else
        return Etc.DefWindowProc(hWnd, uMsg, wParam, lParam);
    }

    private int WndProc(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam)
    {
      int result = -1;

      switch(uMsg)
      {
        case 0x2CC: // WM_TABLET_QUERYSYSTEMGESTURESTATUS
          result = 9;
          break;
        case 0x240: // WM_TOUCH
          result = 1;
          break;
        case Etc.WM_PAINT:
          result = OnPaint(hWnd, uMsg, wParam, lParam);
          break;
        // Leaves result at -1, so DefWindowProc still processes the destroy.
        case Etc.WM_DESTROY:
          OnDestroy();
          break;
      }
      return result;
    }

    private void OnDestroy()
    {
    }

    public static void Show(int id, Point location)
    {
      TouchCursor cursor;
      // An unmapped id takes the first hidden slot; if none is hidden, the loop leaves i equal to
      // cursorCnt and a new slot is made there. For example, with two slots that are both visible,
      // i ends at 2, cursorCnt becomes 3 and cursors[2] is created.
      if(!cursorsTable.TryGetValue(id, out cursor))
      {
        int i = 0;
        for(; i != cursorCnt; ++i)
        {
          if(!cursors[i].visible)
          {
            cursor = cursors[i];
            break;
          }
        }
        if(cursor == null)
        {
          ++cursorCnt;
          // The slot is filled before CreateWindowEx because WinProc reads cursors[i] during
          // creation.
          cursors[i] = cursor = new TouchCursor(i);

          Etc.CreateWindowEx(
            0x000800A0, cursorClass.className, String.Empty,
            (uint)Etc.WindowStyles.WS_POPUP,
            0, 0, cursorWidth, cursorHeight, owner.Handle,
            IntPtr.Zero, cursorClass.hInstance, new IntPtr(i));
        }
        cursorsTable[id] = cursor;
      }
      cursor.Show(location);
    }
    private void Show(Point location)
    {
      cursorCenter = location;
      // Top-left is the center minus half the size: a location of (100, 200) gives (68, 168) for
      // the 64-pixel bitmap.
      cursorTopLeft.X = cursorCenter.X - cursorCenterX;
      cursorTopLeft.Y = cursorCenter.Y - cursorCenterY;

      // The first Show after creation or Hide also makes the window visible and forces an
      // immediate paint; later calls only move it.
      if(!visible)
      {
        cursorTopLeft.X = cursorCenter.X - cursorCenterX;
        cursorTopLeft.Y = cursorCenter.Y - cursorCenterY;

        Etc.SetWindowPos(
          handle, (IntPtr)Etc.HWND_TOPMOST,
          cursorTopLeft.X, cursorTopLeft.Y, 0, 0,
          Etc.SetWindowPosFlags.SWP_SHOWWINDOW |
          Etc.SetWindowPosFlags.SWP_NOSIZE |
          Etc.SetWindowPosFlags.SWP_NOACTIVATE);
        Etc.RedrawWindow(handle, ref cursorRectangle, IntPtr.Zero,
          (uint)(Etc.RedrawWindowFlags.RDW_UPDATENOW | Etc.RedrawWindowFlags.RDW_INVALIDATE));

        visible = true;
      }
      else
      {
        Etc.SetWindowPos(
          handle, (IntPtr)Etc.HWND_TOPMOST,
          cursorTopLeft.X, cursorTopLeft.Y, 0, 0,
          Etc.SetWindowPosFlags.SWP_NOSIZE |
          Etc.SetWindowPosFlags.SWP_NOACTIVATE);
      }
    }

    public static void Update(int id, Point location)
    {
      TouchCursor cursor;
      if(cursorsTable.TryGetValue(id, out cursor))
      {
        cursor.Update(location);
      }
    }

    /// <summary>
    /// Does nothing when the point is unchanged; a hidden cursor only records the new point.
    /// </summary>
    private void Update(Point location)
    {
      if(cursorCenter != location)
      {
        cursorCenter = location;
        cursorTopLeft.X = cursorCenter.X - cursorCenterX;
        cursorTopLeft.Y = cursorCenter.Y - cursorCenterY;
        if(visible)
        {
          // The repaint argument is false, so a move does not redraw the bitmap.
          Etc.MoveWindow(handle, cursorTopLeft.X, cursorTopLeft.Y, cursorWidth, cursorHeight, false);
        }
      }
    }

    public static void HideAll()
    {
      foreach(TouchCursor cursor in cursorsTable.Values)
      {
        cursor.Hide();
      }
      // Clears every mapping after hiding, so all slots become free for reuse.
      cursorsTable.Clear();
    }

    public static void Hide(int id)
    {
      TouchCursor cursor;
      if(cursorsTable.TryGetValue(id, out cursor))
      {
        cursor.Hide();
        cursorsTable.Remove(id);
      }
    }
    /// <summary>
    /// Hides the window in place without moving or resizing it and clears the stored points;
    /// removing the id mapping is left to the static callers.
    /// </summary>
    public void Hide()
    {
      if(visible)
      {
        Etc.SetWindowPos(handle, (IntPtr)Etc.HWND_TOPMOST, 0, 0, 0, 0,
          Etc.SetWindowPosFlags.SWP_NOSIZE |
          Etc.SetWindowPosFlags.SWP_NOMOVE |
          Etc.SetWindowPosFlags.SWP_NOACTIVATE |
          Etc.SetWindowPosFlags.SWP_HIDEWINDOW);
        cursorCenter = Point.Empty;
        cursorTopLeft = Point.Empty;
        visible = false;
      }
    }

    /// <summary>
    /// Returns false for an id with no mapping.
    /// </summary>
    public static bool IsVisible(int id)
    {
      TouchCursor cursor;
      return cursorsTable.TryGetValue(id, out cursor) && cursor.visible;
    }
  }
}
