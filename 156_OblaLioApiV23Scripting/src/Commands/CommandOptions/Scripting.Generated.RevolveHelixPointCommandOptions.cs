/*
 * Holds helix revolve settings on top of the inherited Backwards and BothSides flags. The base
 * constructor runs first and clears those two flags. This constructor then zeroes Height, Pitch
 * and TaperAngle, makes the helix right-handed and clears PullSymmetric.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the RevolveHelixPoint command</summary>
  public class RevolveHelixPointCommandOptions : SweepPointCommandOptions
  {
    public RevolveHelixPointCommandOptions()
    {
      this.Height = 0.0;
      this.Pitch = 0.0;
      this.TaperAngle = 0.0;
      // HelixRightHanded is the only option of this class that starts true.
      this.HelixRightHanded = true;
      this.PullSymmetric = false;
    }

    [ValueParameter("Height", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptHeight")]
    public double Height { get; set; }

    [ValueParameter("Pitch", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptPitch")]
    public double Pitch { get; set; }

    [ValueParameter("TaperAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptTaperAngle")]
    public double TaperAngle { get; set; }

    [LocalizedParameter("HelixRightHanded", "ScriptHelixRightHanded")]
    public bool HelixRightHanded { get; set; }

    [LocalizedParameter("PullSymmetric", "ScriptPullSymmetric")]
    public bool PullSymmetric { get; set; }
  }
}
