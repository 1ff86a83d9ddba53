using System;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Represents a simple attributed text object suitable for use in multi-line text object types, such as
  /// attributes.
  /// </summary>
  [Serializable]
  public class TextRun
  {
    /// <summary>
    /// True if the run begins a paragraph, otherwise false.
    /// </summary>
    public bool IsStartOfParagraph { get; set; }

    /// <summary>
    /// The actual text of the run.
    /// </summary>
    public string Text { get; set; }

    /// <summary>
    /// The name of the font to use for the text.
    /// </summary>
    public string FontName { get; set; }

    /// <summary>
    /// The size of the text.
    /// </summary>
    public double FontSize { get; set; }

    /// <summary>
    /// Whether the text is bold.
    /// </summary>
    public bool Bold { get; set; }

    /// <summary>
    /// Whether the text is italic.
    /// </summary>
    public bool Italic { get; set; }

    /// <summary>
    /// Whether the text is underlined.
    /// </summary>
    public bool Underline { get; set; }

    /// <summary>
    /// Whether the text has a strike through.
    /// </summary>
    public bool Strikethrough { get; set; }

  }
}
