/*
 * Defines the serializable shapes a gusset style can take: an unknown style with no data, and flat
 * and round styles that share width, depth, angle and round radius. Gusset.Style builds these from
 * the gusset's internal type and turns them back into command data when written. The constructors
 * store values without any checks.
 */
using System;

namespace OblaLio.Api.V19
{
  [Serializable]
  public abstract class GussetStyle
  {
    #region Constructor
    protected GussetStyle()
    { }
    #endregion
  }

  [Serializable]
  public class UnknownGusset : GussetStyle
  {
    #region Constructor
    public UnknownGusset() : base()
    { }
    #endregion
  }

  [Serializable]
  public abstract class RegularGusset : GussetStyle
  {
    #region Constructor
    protected RegularGusset(double width, double depth) : base()
    {
      this.Width = width;
      this.Depth = depth;
      // These are the defaults a style keeps when the gusset provides no angle or radius: π/4
      // radians and zero.
      this.Angle = Math.PI / 4;
      this.RoundRadius = 0;
    }
    #endregion
    #region Properties
    public double Width
    { get; set; }

    public double Depth
    { get; set; }

    public double Angle
    { get; set; }

    public double RoundRadius
    { get; set; }
    #endregion
  }

  [Serializable]
  public class FlatGusset : RegularGusset
  {
    #region Constructor
    public FlatGusset(double width, double depth) : base(width, depth)
    { }
    #endregion
  }

  [Serializable]
  public class RoundGusset : RegularGusset
  {
    #region Constructor
    public RoundGusset(double width, double depth) : base(width, depth)
    { }
    #endregion
  }
}
