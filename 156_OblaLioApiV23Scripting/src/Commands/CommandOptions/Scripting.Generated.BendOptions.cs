using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for Bend command</summary>
  public class BendOptions : CommandOptionsBase
  {
    /// <summary>
    /// The Default field is a writable, shared, mutable instance. Anything that changes it or its
    /// DragByOrigin property affects every later user of BendOptions.Default.
    /// </summary>
    public static BendOptions Default = new BendOptions(false);

    /// <summary>True if you use Drag by Origin mode, false if Drag by End Faces</summary>
    [LocalizedParameter("DragByOrigin", "ScriptDragByOrigin")]
    public bool DragByOrigin { get; set; }
    public BendOptions(bool dragByOrigin)
    {
      this.DragByOrigin = dragByOrigin;
    }
    /// <summary>
    /// The parameterless constructor delegates with false, so the default mode is drag by end
    /// faces.
    /// </summary>
    public BendOptions() : this(false) { }
  }
}
