/*
 * Holds OBJ tessellation options on a SettingsBase subclass, together with three shared quality
 * presets. The Deviation, Angle, AspectRatio, MaxEdgeLength and ResolutionType setters return
 * early when the value is unchanged, and otherwise store it and pass the property name to
 * NotifyPropertyChanged. OverrideQuality, OverrideUnits and NewUnits assign directly without
 * notifying.
 */
using System.Windows.Forms;

namespace OblaLio
{
  public partial class ObjFileSettings : SettingsBase
  {
    #region Fields
    private double deviation;
    private double angle;
    private int aspectRatio;
    private double maxEdgeLength;
    #endregion

    #region Interface
    /// <summary>
    /// The Angle and Deviation setters do not check these bounds and accept any value.
    /// </summary>
    public const double MinimumAngle = 0.05;
    public const double MaximumAngle = 30;
    public const double MinimumDeviation = 0.00003;
    public const double MaximumDeviation = 0.002;
    /// <summary>
    /// Coarse, Medium and Fine pass 0.002, 0.00075, 0.0005 and 16, 8, 4 together with their
    /// matching ObjResolutionType; each is a single shared instance, so any property set on one is
    /// seen by every holder.
    /// </summary>
    public static readonly ObjFileSettings Coarse = new ObjFileSettings(MaximumDeviation, 16, ObjResolutionType.Coarse);
    public static readonly ObjFileSettings Medium = new ObjFileSettings(0.00075, 8, ObjResolutionType.Medium);
    public static readonly ObjFileSettings Fine = new ObjFileSettings(0.0005, 4, ObjResolutionType.Fine);
    public double Deviation
    {
      get { return deviation; }
      set
      {
        if (deviation == value) return;
        deviation = value;
        NotifyPropertyChanged("Deviation");
      }
    }

    public double Angle
    {
      get { return angle; }
      set
      {
        if (angle == value) return;
        angle = value;
        NotifyPropertyChanged("Angle");
      }
    }

    public int AspectRatio
    {
      get { return aspectRatio; }
      set
      {
        if (aspectRatio == value) return;
        aspectRatio = value;
        NotifyPropertyChanged("AspectRatio");
      }
    }

    public double MaxEdgeLength
    {
      get { return maxEdgeLength; }
      set
      {
        if (maxEdgeLength == value) return;
        maxEdgeLength = value;
        NotifyPropertyChanged("MaxEdgeLength");
      }
    }

    public ObjResolutionType ResolutionType
    {
      get { return resolutionType; }
      set
      {
        if (resolutionType == value) return;
        resolutionType = value;
        NotifyPropertyChanged("ResolutionType");
      }
    }

    #endregion

    private bool overrideQuality = false;
    private bool overrideUnits = false;
    private OblaLio.Numeric.LengthType newUnits = OblaLio.Numeric.LengthType.Millimeter;

    public bool OverrideQuality
    {
      get { return overrideQuality; }
      set { overrideQuality = value; }
    }

    public bool OverrideUnits
    {
      get { return overrideUnits; }
      set { overrideUnits = value; }
    }

    public OblaLio.Numeric.LengthType NewUnits
    {
      get { return newUnits; }
      set { newUnits = value; }
    }
    #region Non-Public Interface
    /// <summary>
    /// Without an initializer this starts at the enum's default value, independent of the presets
    /// above.
    /// </summary>
    private ObjResolutionType resolutionType;

    #endregion
  }
}
