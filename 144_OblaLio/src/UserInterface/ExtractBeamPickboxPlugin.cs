using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Implements the rubber-band/pickbox selection for <see cref="ExtractBeamFromSolidTool"/>.
  /// </summary>
  internal class ExtractBeamPickboxPlugin : PickboxPlugin
  {
    private readonly ExtractBeamFromSolidTool tool;

    /// <summary>
    /// Constructor, keeps a reference to our tool.
    /// </summary>
    /// <param name="tool">the tool that this plugin belongs to</param>
    public ExtractBeamPickboxPlugin(ExtractBeamFromSolidTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
      : base(tool, pickBoxFilter, showDelegate, true)
    {
      this.tool = tool;
    }

    /// <summary>
    /// Calls the tool to select the selected faces.
    /// </summary>
    /// <param name="pickBox">the pickbox used in the selection</param>
    /// <param name="originalSelection">the original selection</param>
    /// <param name="pickboxSelection">the selection from the pickbox</param>
    protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection,
      ICollection<SelectionPoint> pickboxSelection)
    {
      // It is possible to get to this function without an actual select happening 
      // due to mouse gestures, just return if that is the case
      if (PickBox == null)
      {
        return;
      }

      // Only bodies are passed on; faces and other targets in the box are dropped, and an empty
      // result sends nothing.
      ICollection<SelectionPoint> selectedBodies =
      (from p in pickboxSelection where p.Target is INominalBody select p).ToList();

      if (selectedBodies.Count > 0)
      {
        tool.Select(selectedBodies);
      }
    }
  }
}
