/*
 * Holds the single interference fixing flag, CutSmallerBody, which the constructor sets to false
 * explicitly.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for FixInterference command</summary>
  public class FixInterferenceOptions : CommandOptionsBase
  {
    /// <summary>Cut the smaller body</summary>
    [LocalizedParameter("CutSmallerBody", "ScriptCutSmallerBody")]
    public bool CutSmallerBody { get; set; }
    public FixInterferenceOptions()
    {
      this.CutSmallerBody = false;
    }
  }
}
