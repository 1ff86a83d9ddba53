/*
 * Holds settings for replacing faces with a face: a TangentFaces selection and three flags. The
 * constructor gives TangentFaces a new Selection instance instead of leaving it null, and sets
 * every flag to false.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the ReplaceFacesWithFace command</summary>
  public class ReplaceFacesWithFaceOptions
  {
    [LocalizedParameter("TangentFaces", "ScriptTangentFaces")]
    public OblaLio.Api.V23.Scripting.Selection.ISelection TangentFaces { get; set; }

    [LocalizedParameter("AllowMultiPatch", "ScriptAllowMultiPatch")]
    public bool AllowMultiPatch { get; set; }

    [LocalizedParameter("FailIfCanFill", "ScriptFailIfCanFill")]
    public bool FailIfCanFill { get; set; }

    [LocalizedParameter("EnforceClosedLoopCheck", "ScriptEnforceClosedLoopCheck")]
    public bool EnforceClosedLoopCheck { get; set; }
    public ReplaceFacesWithFaceOptions()
    {
      // Each options object gets its own Selection, so mutating one instance's TangentFaces does
      // not touch another instance.
      this.TangentFaces = new OblaLio.Api.V23.Scripting.Selection.Selection();
      this.AllowMultiPatch = false;
      this.FailIfCanFill = false;
      this.EnforceClosedLoopCheck = false;
    }
  }
}
