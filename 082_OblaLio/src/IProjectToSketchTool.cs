using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// What the projection to a sketch reads of the tool (or script) that asks for it: where to
    /// project and which edges are wanted.
    /// </summary>
    public interface IProjectToSketchTool
    {
        IInteractionContext CurrentContext { get; }

        IInteractionWindow Window { get; }

        EdgeCategoryToProject WantEdgeCategory { get; set; }

        bool OutlineOnly { get; set; }

        bool IsProjectToSketchBodySelectionMode { get; }

        bool SkipEdgesThatProjectAsPoints { get; }

        ProjectToSketchHelper.ProjectToSketchSelectionMode SelectionMode { get; }

        ISketchCurveModifiedOptions Options { get; }
    }
}
