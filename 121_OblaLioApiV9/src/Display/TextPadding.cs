namespace OblaLio.Api.V9.Display
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents padding inside drawn text.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Sequential)]
  public struct TextPadding
  {
    /// <summary>
    /// An empty TextPadding padding.
    /// </summary>
    public static readonly TextPadding Empty = new TextPadding(0);

    /// <summary>
    /// Initializes a new instance of the <see cref="TextPadding"/> structure.
    /// </summary>
    /// <param name="left">Padding on the left edge.</param>
    /// <param name="top">Padding on the top edge.</param>
    /// <param name="right">Padding on the right edge.</param>
    /// <param name="bottom">Padding on the bottom edge.</param>
    public TextPadding(int left, int top, int right, int bottom) : this()
    {
      Left = left;
      Top = top;
      Right = right;
      Bottom = bottom;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TextPadding"/> structure, giving the same padding for all edges of the text.
    /// </summary>
    /// <param name="padding">Padding for each edge.</param>
    public TextPadding(int padding) : this(padding, padding, padding, padding) { }

    /// <summary>
    /// Gets or sets Padding on the left edge of the text.
    /// </summary>
    public int Left
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets Padding on the top edge of the text.
    /// </summary>
    public int Top
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets Padding on the right edge of the text.
    /// </summary>
    public int Right
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets Padding on the bottom edge of the text.
    /// </summary>
    public int Bottom
    {
      get;
      set;
    }

    /// <summary>
    /// Gets the total horizontal padding, in pixels (<code>Left + Right</code>).
    /// </summary>
    public int Horizontal
    {
      get
      {
        // For example, Left 3 and Right 5 give 8. No overflow check is made, so large ints wrap
        // around.
        return Left + Right;
      }
    }

    /// <summary>
    /// Gets the total vertical padding, in pixels (<code>Top + Bottom</code>).
    /// </summary>
    public int Vertical
    {
      get
      {
        return Top + Bottom;
      }
    }

    /// <summary>
    /// Copies the four edges one to one. For example, host padding 2, 4, 2, 4 gives Horizontal 4
    /// and Vertical 8.
    /// </summary>
    internal TextPadding(OblaLio.Display.Padding padding) : this()
    {
      Left = padding.Left;
      Top = padding.Top;
      Right = padding.Right;
      Bottom = padding.Bottom;
    }

    /// <summary>
    /// Returns a new host value with the same four edges; no range check is made, so negative
    /// values pass through.
    /// </summary>
    internal OblaLio.Display.Padding ToInternal()
    {
      return new OblaLio.Display.Padding()
      {
        Left = Left,
        Top = Top,
        Right = Right,
        Bottom = Bottom
      };
    }
  }
}
