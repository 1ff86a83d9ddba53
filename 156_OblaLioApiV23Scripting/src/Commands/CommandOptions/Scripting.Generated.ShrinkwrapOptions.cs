using System;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for Shrinkwrap command</summary>
  public class ShrinkwrapOptions : CommandOptionsBase
  {
    /// <summary>Default value</summary>
    [ValueParameter("DefaultMaxGap", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDefaultMaxGap")]
    public const double DefaultMaxGap = 0.01;

    /// <summary>Default value</summary>
    [ValueParameter("DefaultMinGap", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDefaultMinGap")]
    public const double DefaultMinGap = 0.01;

    /// <summary>Default value</summary>
    [LocalizedParameter("DefaultKeepOriginalBodies", "ScriptDefaultKeepOriginalBodies")]
    public const bool DefaultKeepOriginalBodies = false;

    /// <summary>Default value</summary>
    [LocalizedParameter("DefaultPreserveFeatures", "ScriptDefaultPreserveFeatures")]
    public const bool DefaultPreserveFeatures = false;

    /// <summary>Maximum archivating size</summary>
    [ValueParameter("MaxSize", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptMaxSize")]
    public double MaxSize { get; set; }

    /// <summary>Maximum precision</summary>
    [ValueParameter("MinSize", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptMinSize")]
    public double MinSize { get; set; }

    /// <summary>Secondary maximum archivating size</summary>
    [ValueParameter("SecondarySize", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptSecondarySize")]
    public Nullable<double> SecondarySize { get; set; }

    /// <summary>Angle tolerance, all input faces within angle tolerance will be considered as a single face during shrinkwrap. This prevents unnecessary details like ,,bumps'' to be created on parts of the result.</summary>
    [ValueParameter("AngleTolerance", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptAngleTolerance")]
    public Nullable<double> AngleTolerance { get; set; }

    /// <summary>Curvature radius of less then selected value will be considered ,,large'' and will be always re-tesselated relative torstandard surface size setting</summary>
    [ValueParameter("CurvatureNormalAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptCurvatureNormalAngle")]
    public double CurvatureNormalAngle { get; set; }

    /// <summary>Should I keep the Original Bodies</summary>
    [LocalizedParameter("KeepOriginal", "ScriptKeepOriginal")]
    public bool KeepOriginal { get; set; }

    /// <summary>Preserve Features</summary>
    [LocalizedParameter("PreserveFeatures", "ScriptPreserveFeatures")]
    public bool PreserveFeatures { get; set; }
    /// <summary>
    /// These values duplicate the constants DefaultMaxGap, DefaultMinGap, DefaultPreserveFeatures
    /// and DefaultKeepOriginalBodies. Keep them in step when changing any of them.
    /// </summary>
    public ShrinkwrapOptions()
    {
      this.MaxSize = 0.01;
      this.MinSize = 0.01;
      this.PreserveFeatures = false;
      // Null leaves AngleTolerance and SecondarySize unset. This is distinct from zero, which
      // CurvatureNormalAngle uses.
      this.AngleTolerance = default(Nullable<double>);
      this.SecondarySize = default(Nullable<double>);
      this.CurvatureNormalAngle = 0.0;
      this.KeepOriginal = false;
    }
  }
}
