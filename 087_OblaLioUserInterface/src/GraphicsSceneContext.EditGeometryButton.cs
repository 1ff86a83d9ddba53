using System;
using System.Drawing;
using System.Windows.Forms;
using DxWrapper;
using Texture = DxWrapper.Texture;

namespace OblaLio.UserInterface
{
  public partial class GraphicsSceneContext
  {
    /// <summary>
    /// Draws the on-screen button that returns to the embedding host again, in the current UI language: the
    /// return image and the button text, with room on the right for the check icon the scene draws over it.
    /// The cached texture is made again from the new image.
    /// </summary>
    public static void UpdateEditGeometryButtonImage()
    {
      const int padding = 4;
      Bitmap icon = OblaLio.Properties.ImageResources.ReturnToAim;
      string text = OblaLio.Properties.Resources.EmbeddedReturnToAimOnscreenButtonText ?? string.Empty;
      int iconWidth = icon != null ? icon.Width : 0;
      int iconHeight = icon != null ? icon.Height : 0;
      int checkWidth = Check24x11ImageSource != null ? Check24x11ImageSource.Width / 2 + padding : 0;

      System.Drawing.Font font = SystemFonts.MessageBoxFont;
      Size textSize = TextRenderer.MeasureText(text, font);
      int width = padding + iconWidth + padding + textSize.Width + padding + checkWidth;
      int height = Math.Max(iconHeight, textSize.Height) + 2 * padding;

      var image = new Bitmap(width, height);
      using (Graphics graphics = Graphics.FromImage(image))
      {
        graphics.Clear(SystemColors.Control);
        if (icon != null)
          graphics.DrawImage(icon, padding, (height - iconHeight) / 2, iconWidth, iconHeight);
        TextRenderer.DrawText(graphics, text, font, new Point(padding + iconWidth + padding, (height - textSize.Height) / 2), SystemColors.ControlText);
      }

      EditGeometryButtonImage = image;

      if (editGeometryButtonTexture != null)
      {
        editGeometryButtonTexture.Dispose();
        editGeometryButtonTexture = null;
      }
      if (Gx.Device != null)
        editGeometryButtonTexture = Gx.Device.CreateTexture(image);
    }
  }
}
