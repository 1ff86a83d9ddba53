/*
 * Holds missing face fixing settings and the defaults they start from. Unlike the gap options, the
 * constructor reads the static DefaultMaxEdgeAngle and DefaultMaxEdgeDistance fields, so changing
 * those fields changes every new instance. It also picks PatchBlend as the fix method. The
 * property descriptions tie Angle and Distance to the patch blend method.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for FixMissingFaces command</summary>
  public class FixMissingFacesOptions : CommandOptionsBase
  {
    /// <summary>Default value for MaxEdgeAngle</summary>
    [ValueParameter("DefaultMaxEdgeAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptDefaultMaxEdgeAngle")]
    public static readonly double DefaultMaxEdgeAngle = OblaLio.Geometry.AngleHelper.ToRadians(10.0);

    /// <summary>Default value for MaxEdgeDistance</summary>
    [ValueParameter("DefaultMaxEdgeDistance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDefaultMaxEdgeDistance")]
    public static readonly double DefaultMaxEdgeDistance = 0.0001;

    /// <summary>Patch blend MaxEdgeAngle</summary>
    [ValueParameter("Angle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptAngle")]
    public double Angle { get; set; }

    /// <summary>Patch blend MaxEdgeDistance</summary>
    [ValueParameter("Distance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDistance")]
    public double Distance { get; set; }

    /// <summary>Fix method (fill, patch blend, ... )</summary>
    [LocalizedParameter("FixMethod", "ScriptFixMethod")]
    public FixMethodsType FixMethod { get; set; }

    /// <summary>Allow multiple bodies to be fixed at once</summary>
    [LocalizedParameter("AllowMultiPatch", "ScriptAllowMultiPatch")]
    public bool AllowMultiPatch { get; set; }
    /// <summary>
    /// Static readonly fields are initialised before any instance constructor runs, so the defaults
    /// read here are already set.
    /// </summary>
    public FixMissingFacesOptions()
    {
      this.Angle = FixMissingFacesOptions.DefaultMaxEdgeAngle;
      this.Distance = FixMissingFacesOptions.DefaultMaxEdgeDistance;
      this.FixMethod = FixMethodsType.PatchBlend;
      // Multi-body patching stays off unless a script turns it on.
      this.AllowMultiPatch = false;
    }
  }
}
