/*
 * Holds gap fixing settings: a maximum edge angle and distance, a fix method and a multi-body
 * flag. The constructor does not read the static defaults. It repeats the same expressions, so
 * editing a default alone does not change new instances.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for FixGaps command</summary>
  public class FixGapsOptions : CommandOptionsBase
  {
    /// <summary>Default MaxEdgeAngle</summary>
    public static readonly double DefaultMaxEdgeAngle = OblaLio.Geometry.AngleHelper.ToRadians(10.0);

    /// <summary>Default MaxEdgeDistance</summary>
    public static readonly double DefaultMaxEdgeDistance = 0.0001;

    /// <summary>Max Edge Angle</summary>
    [ValueParameter("Angle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptAngle")]
    public double Angle { get; set; }

    /// <summary>Max Edge Distance</summary>
    [ValueParameter("Distance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDistance")]
    public double Distance { get; set; }

    /// <summary>Fix Method</summary>
    [LocalizedParameter("FixMethod", "ScriptFixMethod")]
    public FixMethodsType FixMethod { get; set; }

    /// <summary>Allow multiple bodies to be fixed at once</summary>
    [LocalizedParameter("AllowMultiPatch", "ScriptAllowMultiPatch")]
    public bool AllowMultiPatch { get; set; }
    /// <summary>
    /// Angle and Distance are initialised from literals that match DefaultMaxEdgeAngle and
    /// DefaultMaxEdgeDistance, so keep the two in step.
    /// </summary>
    public FixGapsOptions()
    {
      this.Angle = OblaLio.Geometry.AngleHelper.ToRadians(10.0);
      this.Distance = 0.0001;
      // Fill is the default here, whereas the missing faces options default to PatchBlend.
      this.FixMethod = FixMethodsType.Fill;
      this.AllowMultiPatch = false;
    }
  }
}
