/*
 * Assignment tool for sheet-metal junctions that installs an SmtJunctionHandler for its window and
 * supplies hint text for the active junction type.
 */
namespace OblaLio.UserInterface;

using SheetMetal;

/// <summary>
/// The interaction tool for selecting junctions.
/// </summary>
internal class SmtJunctionTool : SmtBaseAssignmentTool, IHasToolHints
{
    public SmtJunctionTool(IInteractionWindow window) : base(window)
    {
        Handler = new SmtJunctionHandler(window);
    }

    string IHasToolHints.Hint
    {
        get => Properties.HintResources.SmtApplyActiveJunctionType;
    }
}
