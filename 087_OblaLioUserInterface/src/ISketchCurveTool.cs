namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks a tool that sketches curves (144 SketchCurveTool, SymmetricConstraintTool): the scene
    /// and the structure tree treat the window as sketching while it is active, and showing a
    /// section from 3D hands a super-sketch session back to the selection tool.
    /// </summary>
    public interface ISketchCurveTool
    {
    }
}
