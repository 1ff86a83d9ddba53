/*
 * Holds the short edge fixing threshold. The constructor copies the internal static default of
 * 0.0001 into MaxEdgeLength, and scripts may overwrite it.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for FixShortEdges command</summary>
  public class FixShortEdgesOptions : CommandOptionsBase
  {
    /// <summary>Default value for MaxEdgeLength</summary>
    [ValueParameter("DefaultMaxEdgeLength", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDefaultMaxEdgeLength")]
    internal static readonly double DefaultMaxEdgeLength = 0.0001;

    /// <summary>Max Edge Length</summary>
    [ValueParameter("MaxEdgeLength", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptMaxEdgeLength")]
    public double MaxEdgeLength { get; set; }
    public FixShortEdgesOptions()
    {
      // The default field is internal, so MaxEdgeLength is the public way to read its value.
      this.MaxEdgeLength = FixShortEdgesOptions.DefaultMaxEdgeLength;
    }
  }
}
