/*
 * Small support types for the API. Win32Window holds a raw window handle as an IWin32Window.
 * ColorHelper reads and sets color overrides through an appearance context, which must be a
 * DocObject wrapper.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using OblaLio.Api.V9.Display;
using OblaLio.Api.V9.Geometry;
using OblaLio.Api.V9.Modeler;

namespace OblaLio.Api.V9
{
  #region Native forms
  [Serializable]
  internal class Win32Window : IWin32Window
  {
    readonly IntPtr handle;
    public Win32Window(IntPtr handle)
    {
      this.handle = handle;
    }

    public IntPtr Handle
    {
      get { return handle; }
    }
  }
  #endregion

  #region Other
  internal static class ColorHelper
  {
    public static Color? GetColor(OblaLio.IHasColor hasColor, IAppearanceContext context)
    {
      // The context is cast to DocObject, unwrapped, and cast to IHasVisualOverride. Any other
      // context type fails at one of these casts.
      OblaLio.IHasVisualOverride overrideSubject = (OblaLio.IHasVisualOverride) DocObject.Unwrap("context", (DocObject) context);
      return OblaLio.UserInterface.AppearanceHelper.GetColorOverride(hasColor, overrideSubject);
    }

    public static void SetColor(OblaLio.IHasColor hasColor, IAppearanceContext context, Color? color)
    {
      OblaLio.IHasVisualOverride overrideSubject = (OblaLio.IHasVisualOverride) DocObject.Unwrap("context", (DocObject) context);
      OblaLio.UserInterface.AppearanceHelper.SetColor(hasColor, color, overrideSubject);
    }
  }
  #endregion
}
