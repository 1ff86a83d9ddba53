using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace OblaLio.UserInterface
{
  public partial class GraphicsSceneContext
  {
    // The text caret of the note editor is the system caret of the scene's window: it has a
    // fixed size, so the editor shows it again (ShowCaret) when the zoom or the line height
    // changes, and only moves it (SetCaretPos) otherwise.

    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool CreateCaret(IntPtr hWnd, IntPtr hBitmap, int nWidth, int nHeight);

    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool DestroyCaret();

    [DllImport("user32.dll", EntryPoint = "ShowCaret", SetLastError = true)]
    private static extern bool NativeShowCaret(IntPtr hWnd);

    [DllImport("user32.dll", EntryPoint = "HideCaret", SetLastError = true)]
    private static extern bool NativeHideCaret(IntPtr hWnd);

    [DllImport("user32.dll", EntryPoint = "SetCaretPos", SetLastError = true)]
    private static extern bool NativeSetCaretPos(int x, int y);

    [DllImport("user32.dll", EntryPoint = "GetCaretPos", SetLastError = true)]
    private static extern bool NativeGetCaretPos(out Point point);

    /// <summary>
    /// Makes the caret in the scene's window: a line from startPoint to endPoint (pixels, the
    /// smaller coordinate of each axis at 0) placed at position (the window's pixels), and shows
    /// it. A caret shown before is destroyed first.
    /// </summary>
    public static void ShowCaret(GraphicsScene scene, Point startPoint, Point endPoint, Point position)
    {
      DestroyCurrentCaret();
      if (scene == null)
        return;

      IntPtr handle = scene.Handle;
      if (handle == IntPtr.Zero)
        return;

      caretScene = scene;
      caretStartPoint = startPoint;
      caretEndPoint = endPoint;
      caretPosition = position;
      int width = Math.Max(1, Math.Abs(endPoint.X - startPoint.X) + 1);
      int height = Math.Max(1, Math.Abs(endPoint.Y - startPoint.Y));
      if (CreateCaret(handle, IntPtr.Zero, width, height))
      {
        NativeSetCaretPos(position.X, position.Y);
        NativeShowCaret(handle);
      }
    }

    /// <summary>Moves the caret shown in the scene's window; does nothing while none is shown.</summary>
    public static void SetCaretPos(Point position)
    {
      if (caretScene == null)
        return;
      caretPosition = position;
      NativeSetCaretPos(position.X, position.Y);
    }

    /// <summary>The caret's position in its window's pixels; false while no caret is shown.</summary>
    public static bool GetCaretPos(out Point position)
    {
      if (caretScene == null)
      {
        position = Point.Empty;
        return false;
      }
      return NativeGetCaretPos(out position);
    }

    /// <summary>
    /// Takes the caret off the screen while the text is not edited (a drag, a dialog); the editor
    /// shows it again with ShowCaret.
    /// </summary>
    public static void SuspendCaret()
    {
      DestroyCurrentCaret();
    }

    /// <summary>Takes the caret away when the editing ends.</summary>
    public static void HideCaret()
    {
      DestroyCurrentCaret();
      caretStartPoint = caretEndPoint = caretPosition = Point.Empty;
    }

    private static void DestroyCurrentCaret()
    {
      if (caretScene == null)
        return;
      IntPtr handle = caretScene.Handle;
      if (handle != IntPtr.Zero)
        NativeHideCaret(handle);
      DestroyCaret();
      caretScene = null;
    }
  }
}
