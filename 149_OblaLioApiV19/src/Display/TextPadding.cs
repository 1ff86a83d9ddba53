using OblaLio.Api.V19;

namespace OblaLio.Api.V19.Display
{
  /// <summary>
  /// The TextPadding structure represent amount of padding in all four directions surrounding a text string.
  /// </summary>
  [System.Serializable]
  public struct TextPadding
  {
    /// <summary>
    /// Gets or sets the size of the left padding, in pixels.
    /// </summary>
    public int Left { get; set; }

    /// <summary>
    /// Gets or sets the size of the top padding, in pixels.
    /// </summary>
    public int Top { get; set; }

    /// <summary>
    /// Gets or sets the size of the right padding, in pixels.
    /// </summary>
    public int Right { get; set; }

    /// <summary>
    /// Gets or sets the size of the bottom padding, in pixels.
    /// </summary>
    public int Bottom { get; set; }

    /// <summary>
    /// Returns a new padding structure using the specified size of left, top, right, and bottom padding, in pixels.
    /// </summary>
    public TextPadding(int left, int top, int right, int bottom) : this()
    {
      Left = left;
      Top = top;
      Right = right;
      Bottom = bottom;
    }

    /// <summary>
    /// Returns a new padding structure using the specified size of all four sides of padding, in pixels.
    /// </summary>
    public TextPadding(int padding)
      : this(padding, padding, padding, padding)
    {
    }

    /// <summary>
    /// Returns the total amount of horizontal padding.
    /// </summary>
    public int Horizontal
    {
      // Sums both sides, so TextPadding(3, 0, 5, 0) gives 8; a negative side lowers the total,
      // since no side is checked.
      get { return Left + Right; }
    }

    /// <summary>
    /// Returns the total amount of vertical padding.
    /// </summary>
    public int Vertical
    {
      // Same rule as Horizontal: TextPadding(0, 2, 0, 4) gives 6.
      get { return Top + Bottom; }
    }

    /// <summary>
    /// Returns an empty padding with no padding.
    /// </summary>
    public static readonly TextPadding Empty = new TextPadding(0);

    /// <summary>
    /// Copies each side by value from the internal padding, so later changes to either one do not
    /// reach the other.
    /// </summary>
    internal TextPadding(OblaLio.Display.Padding padding)
      : this()
    {
      Left = padding.Left;
      Top = padding.Top;
      Right = padding.Right;
      Bottom = padding.Bottom;
    }

    /// <summary>
    /// Inverse of the internal constructor; a round trip keeps all four sides unchanged.
    /// </summary>
    internal OblaLio.Display.Padding ToInternal()
    {
      return new OblaLio.Display.Padding
      {
        Left = Left,
        Top = Top,
        Right = Right,
        Bottom = Bottom,
      };
    }
  }
}
