namespace OblaLio.Api.V9.Display
{
  using System;
  using System.Drawing;
  using OblaLio.Api.V9;

  /// <summary>
  /// Represents the visual style for a <see cref="Display.Graphic">Graphic display</see> object.
  /// </summary>
  /// <remarks>
  /// <para>
  /// <b>API Availability:</b> Features that use the Display wrappers are available in the 
  /// Enterprise edition only.
  /// </para>
  /// <para>
  /// See <see href="/display/latest/Draw+in+and+Interact+with+the+3D+Graphics+Window">Draw in and Interact with the 3D Graphics Window</see>
  /// in the <cite>OblaLio API - User's Guide</cite> for general information about display graphics.
  /// </para>
  /// </remarks>
  [Serializable]
  public class GraphicStyle
  {
    /// <summary>
    /// Gets or sets a value indicating whether the graphics should be highlighted for preselection.
    /// </summary>
    public bool? IsPreselection { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether the graphics should be highlighted as the primary selection object.
    /// </summary>
    public bool? IsPrimarySelection { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether the graphics should be highlighted as a secondary selection object.
    /// </summary>
    public bool? IsSecondarySelection { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether the graphics be scaled up on high-DPI screens.
    /// </summary>
    public bool? IsPixelSpace { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether the mesh lines should be drawn over the shaded surface.
    /// </summary>
    public bool? IsFlatOn { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether the primitive should be rendered.
    /// </summary>
    public bool? IsVisible { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether the primitive should be selectable.
    /// </summary>
    public bool? IsSelectable { get; set; }
    /// <summary>
    /// Gets or sets the line color.
    /// </summary>
    public Color? LineColor { get; set; }
    /// <summary>
    /// Gets or sets the text color.
    /// </summary>
    public Color? TextColor { get; set; }
    /// <summary>
    /// Gets or sets the fill color.
    /// </summary>
    public Color? FillColor { get; set; }
    /// <summary>
    /// Gets or sets the line width for the primitive. Use this value to thicken the borders of an outlined, filled object or lines in a mesh.
    /// </summary>
    public float? LineWidth { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether the primitive should be drawn with depth buffer enabled.
    /// </summary>
    public bool? EnableDepthBuffer { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether the primitive should be drawn with back-face culling enabled.
    /// </summary>
    public bool? EnableCulling { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="GraphicStyle"/> class.
    /// </summary>
    public GraphicStyle() { }

    /// <summary>
    /// Copies every property from the host style one to one. A null value in the host means the
    /// value is unset.
    /// </summary>
    internal GraphicStyle(OblaLio.Display.GraphicStyle style)
    {
      IsPreselection = style.IsPreselection;
      IsPrimarySelection = style.IsPrimarySelection;
      IsSecondarySelection = style.IsSecondarySelection;
      IsPixelSpace = style.IsPixelSpace;
      IsFlatOn = style.IsFlatOn;
      IsVisible = style.IsVisible;
      IsSelectable = style.IsSelectable;
      LineColor = style.LineColor;
      TextColor = style.TextColor;
      FillColor = style.FillColor;
      LineWidth = style.LineWidth;
      EnableDepthBuffer = style.EnableDepthBuffer;
      EnableCulling = style.EnableCulling;
    }

    /// <summary>
    /// Builds a new host style on each call, so changes made to it later never flow back to this
    /// object.
    /// </summary>
    internal OblaLio.Display.GraphicStyle GetInternalStyle()
    {
      return new OblaLio.Display.GraphicStyle()
      {
        IsPreselection = IsPreselection,
        IsPrimarySelection = IsPrimarySelection,
        IsSecondarySelection = IsSecondarySelection,
        IsPixelSpace = IsPixelSpace,
        IsFlatOn = IsFlatOn,
        IsVisible = IsVisible,
        IsSelectable = IsSelectable,
        LineColor = LineColor,
        TextColor = TextColor,
        FillColor = FillColor,
        LineWidth = LineWidth,
        EnableDepthBuffer = EnableDepthBuffer,
        EnableCulling = EnableCulling
      };
    }
  }
}
