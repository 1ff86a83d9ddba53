using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the Stitch command</summary>
  public class StitchOptions : CommandOptionsBase
  {
    /// <summary>Defines the maximum allowable gap distance for stitching. Patches that exceed this gap distance will not stitch together.</summary>
    [ValueParameter("MaximumDistance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptMaximumDistance")]
    public double MaximumDistance { get; set; }

    /// <summary>Specifies whether or not the patch edges will be checked against the minimum distance tolerance value for coincidence. This helps to avoid duplicate faces when stitching (not selected by default).</summary>
    [LocalizedParameter("CheckForCoincidence", "ScriptCheckForCoincidence")]
    public bool CheckForCoincidence { get; set; }

    /// <summary>Defines whether or not to allow more than one body to be created when performing a Stitch operation. Two bodies could potentially be created in cases where the supplied surfaces do not contain water-tight geometry.</summary>
    [LocalizedParameter("AllowMultipleBodies", "ScriptAllowMultipleBodies")]
    public bool AllowMultipleBodies { get; set; }

    /// <summary>Maintain path expressions if any exist.</summary>
    [LocalizedParameter("MaintainComponents", "ScriptMaintainComponents")]
    public bool MaintainComponents { get; set; }
    /// <summary>
    /// Optional parameters give the defaults: a 0.0001 gap, a single body, no coincidence check,
    /// and components maintained. Note that the second positional argument is allowMultBodies, not
    /// findCoincidence.
    /// </summary>
    public StitchOptions(double maxDist = 0.0001, bool allowMultBodies = false, bool findCoincidence = false, bool maintainComponents = true)
    {
      this.MaximumDistance = maxDist;
      this.CheckForCoincidence = findCoincidence;
      this.AllowMultipleBodies = allowMultBodies;
      this.MaintainComponents = maintainComponents;
    }
  }
}
