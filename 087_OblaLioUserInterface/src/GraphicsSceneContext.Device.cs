using System;
using System.Drawing;
using System.Windows.Forms;
using DxWrapper;

namespace OblaLio.UserInterface
{
  public partial class GraphicsSceneContext
  {
    /// <summary>
    /// Starts the scenes' shared state once, when the main window is made: the graphics device on the
    /// window with the renderer asked for (its creation events tell whether that renderer could be had),
    /// the render list serializer, the drawing proxy, the lookup of host windows by id, the DirectX
    /// helper and the video player, and multi-touch unless noMultiTouch is given. graphicsMaxSize is the
    /// largest texture the device takes.
    /// </summary>
    public static void Initialize(Control control, Renderer renderer, bool noMultiTouch, IRenderListSerializer serializer, IDrawingProxy proxy, Func<int, IHostWindow> getHostWindowFromId, out Size graphicsMaxSize)
    {
      renderListSerializer = serializer;
      drawingProxy = proxy;
      if (getHostWindowFromId != null)
        GetHostWindowFromId = getHostWindowFromId;

      graphicsDevice = new GraphicsDevice(control, renderer);
      graphicsMaxSize = graphicsDevice.MaxTextureSize;

      if (d3dHelper == null)
        d3dHelper = new D3DHelper();
      if (directShow == null)
        directShow = new global::DirectShow.DirectShow();

      isMultiTouchEnabled = !noMultiTouch && isMultiTouchPresent && UserSettings.Default.MultiTouch;
    }

    /// <summary>
    /// Switches the graphics device to the renderer (nothing happens when it is the one in use) and
    /// redraws every window on the new device.
    /// </summary>
    public static void ChangeDevice(Renderer renderer)
    {
      if (graphicsDevice == null)
        return;
      graphicsDevice.ChangeDeviceInternal(renderer);
      foreach (IHostWindow hostWindow in hostWindows.Keys)
        hostWindow.UpdateScenes(UpdateSceneType.RedrawAll, true, true);
    }

    /// <summary>
    /// Ends the scenes' shared state with the main window: the graphics device, the DirectX helper, the
    /// video player and the print document are let go.
    /// </summary>
    public static void Destroy()
    {
      if (graphicsDevice != null)
        graphicsDevice.DestroyDevice();
      if (d3dHelper != null)
      {
        d3dHelper.Dispose();
        d3dHelper = null;
      }
      if (directShow != null)
      {
        directShow.Dispose();
        directShow = null;
      }
      if (printDocument != null)
      {
        printDocument.Dispose();
        printDocument = null;
      }
    }

    /// <summary>
    /// Recolours the zebra stripes of the reflection analysis (light and dark bands) and redraws every
    /// window with them.
    /// </summary>
    public static void UpdateZebra(Color light, Color dark)
    {
      if (graphicsDevice == null)
        return;
      graphicsDevice.UpdateZebra(light, dark);
      foreach (IHostWindow hostWindow in hostWindows.Keys)
        hostWindow.UpdateScenes(UpdateSceneType.RedrawAll, true, true);
    }

    /// <summary>
    /// The longest a transform gizmo's handle may be, in model units: a fifth of the view's smaller
    /// side, and never less than 90 pixels (the handle bounds of TransformToolHelper), in pixels of
    /// the given size.
    /// </summary>
    public static double GetGizmoMaxLength(IGraphics view, double pixelSize)
    {
      double pixels = Math.Max(90.0, 0.2 * Math.Min(view.Width, view.Height));
      return pixels * pixelSize;
    }
  }
}
