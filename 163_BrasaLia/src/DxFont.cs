/*
 * Wraps a DxWrapper Direct3D font so callers pass the DrawStringFormat enum, which each method
 * casts to the integer flags the font takes.
 */
using System;
using System.Drawing;
using DxWrapper.Direct3D;
using DrawStringFormat = DxWrapper.DrawStringFormat;

namespace BrasaLia
{
  public struct DxFont
  {
    /// <summary>
    /// A default DxFont leaves this null, so only a value built with the constructor can measure or
    /// draw.
    /// </summary>
    DxWrapper.Direct3D.Font font;

    public DxFont(DxWrapper.Direct3D.Font font)
    {
      this.font = font;
    }

    public Rectangle MeasureString(String text, DrawStringFormat format)
    {
      return font.MeasureString(text, (int)format);
    }

    public void DrawString(Sprite sprite, String text, Rectangle? rect, DrawStringFormat format, Color color)
    {
      font.DrawString(sprite, text, rect, (int)format, color);
    }

    public void DrawString(String text, Rectangle? rect, DrawStringFormat format, Color color)
    {
      font.DrawString((Sprite)null, text, rect, (int)format, color);
    }
  }
}
