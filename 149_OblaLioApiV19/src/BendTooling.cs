using System;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// A serialiazable class that represents bend operation tooling, including die width and tool
  /// diameter. For punch and die tooling, the <see cref="DieWidth"/> represents the V-die
  /// opening width, and the <see cref="ToolRadius"/> represents the tip radius of the punch.
  /// These options work together to define the inside radius of a bend made with this tooling.
  /// </summary>
  [Serializable]
  public class BendTooling
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="BendTooling"/> class using a die
    /// width and tool radius.
    /// </summary>
    /// <param name="dieWidth">
    /// The V-die width, which is equal to V width from edge to edge of the typical v-shape.
    /// The actual V-die has some small rounding at the bottom of the V, and this width is
    /// multiplied by 0.16 to get the V bottom rounding radius.
    /// </param>
    /// <param name="toolRadius">The punch or tool tip radius.</param>
    public BendTooling( Double dieWidth, Double toolRadius )
  {
      // Both lengths must be positive, so a tooling object can never carry a zero or negative die
      // width or radius.
      Argument.LengthIsPositive( "dieWidth", dieWidth );
      Argument.LengthIsPositive( "toolRadius", toolRadius );

      this.DieWidth = dieWidth;
      this.ToolRadius = toolRadius;
    }

    /// <summary>
    /// Gets the die width, which is equal to V width from edge to edge of the typical v-shape.
    /// The actual V-die has some small rounding at the bottom of the V, and this width is
    /// multiplied by 0.16 to get the V bottom rounding radius.
    /// </summary>
    public Double DieWidth
    {
      // The setter is private, so values are fixed after construction and only the constructor's
      // checks apply.
      get;
      private set;
    }

    /// <summary>
    /// Gets the punch or tool tip radius.
    /// </summary>
    public Double ToolRadius
    {
      get;
      private set;
    }
  }
}
