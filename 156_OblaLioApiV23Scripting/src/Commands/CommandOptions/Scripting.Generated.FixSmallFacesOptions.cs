using System;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for FixSmallFaces command</summary>
  public class FixSmallFacesOptions : CommandOptionsBase
  {
    /// <summary>Smaller than this will delete</summary>
    [ValueParameter("Area", ScriptValueType.Area, double.MinValue, double.MaxValue, true, "ScriptArea")]
    public Nullable<double> Area { get; set; }

    /// <summary>For now - more narrow than this will delete</summary>
    [ValueParameter("Width", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptWidth")]
    public Nullable<double> Width { get; set; }
    /// <summary>
    /// Both thresholds start from the command's own defaults but are nullable, so a script can
    /// clear either one to null.
    /// </summary>
    public FixSmallFacesOptions()
    {
      this.Area = new Nullable<double>(OblaLio.Commands.FixSmallFacesCommand.DefaultMaxArea);
      this.Width = new Nullable<double>(OblaLio.Commands.FixSmallFacesCommand.DefaultMaxWidth);
    }
  }
}
