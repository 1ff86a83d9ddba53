using System;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Base of the hem shapes; serializable so that styles can be passed by value.
  /// </summary>
  [Serializable]
  public abstract class HemStyle
  {
    #region Constructor
    protected HemStyle()
    { }
    #endregion
  }

  /// <summary>
  /// Length is checked in GetTypeAndParameters against the sheet thickness plus twice KMin.
  /// </summary>
  [Serializable]
  public class ClosedHem : HemStyle
  {
    #region Constructor
    public ClosedHem(double length) : base()
    {
      this.Length = length;
    }
    #endregion
    #region Properties
    public double Length
    { get; set; }
    #endregion
  }

  /// <summary>
  /// Gap must be at least KMin, and Length must exceed half the gap plus the thickness by KMin.
  /// </summary>
  [Serializable]
  public class OpenHem : HemStyle
  {
    #region Constructor
    public OpenHem(double length, double gap) : base()
    {
      this.Length = length;
      this.Gap = gap;
    }
    #endregion
    #region Properties
    public double Length
    { get; set; }

    public double Gap
    { get; set; }
    #endregion
  }

  /// <summary>
  /// Height must exceed twice the thickness by KMin, and Length must exceed Height by KMin.
  /// </summary>
  [Serializable]
  public class TeardropHem : HemStyle
  {
    #region Constructor
    public TeardropHem(double length, double height) : base()
    {
      this.Length = length;
      this.Height = height;
    }
    #endregion
    #region Properties
    public double Length
    { get; set; }

    public double Height
    { get; set; }
    #endregion
  }

  /// <summary>
  /// Stored as a diameter of twice InnerRadius, which is fixed once the style is constructed.
  /// </summary>
  [Serializable]
  public class RolledHem : HemStyle
  {
    #region Constructor
    public RolledHem(double innerRadius) : base()
    {
      this.InnerRadius = innerRadius;
    }
    #endregion
    #region Properties
    public double InnerRadius
    { get; private set; }
    #endregion
  }
}
