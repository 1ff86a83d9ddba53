/*
 * Records choosing a sketch plane as a Python-style script whose parameter block, between the
 * Start and End Parameters markers, holds the selector type, the plane frame's origin and X and Y
 * directions, and the selection. The script then branches on type: 1 sets the sketch plane from
 * the selection, 2 rebuilds the plane from the recorded frame values, and both start constraint
 * sketching. Both sets of values are written whatever the type is.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class PlaneSelectorGenerator : ScriptGenerator<OblaLio.UserInterface.PlaneSelectorGenerator>
    {
        public override string GenerateScript(OblaLio.UserInterface.PlaneSelectorGenerator initializer)
        {
            var builder = new StringBuilder();

            builder.AppendLine("# Start Parameters");
            builder.AppendLine($"type = {ScriptingHelper.GenerateCodeForParameter(initializer.Type)} #Ignore");
            // Origin coordinates go through the Length value type, while the direction components
            // below are written without one.
            builder.AppendLine($"originX = {ScriptingHelper.GenerateCodeForParameter(initializer.Plane.Frame.Origin.X, ScriptValueType.Length)}");
            builder.AppendLine($"originY = {ScriptingHelper.GenerateCodeForParameter(initializer.Plane.Frame.Origin.Y, ScriptValueType.Length)}");
            builder.AppendLine($"originZ = {ScriptingHelper.GenerateCodeForParameter(initializer.Plane.Frame.Origin.Z, ScriptValueType.Length)}");
            builder.AppendLine($"dirXX = {ScriptingHelper.GenerateCodeForParameter(initializer.Plane.Frame.DirX.X)}");
            builder.AppendLine($"dirXY = {ScriptingHelper.GenerateCodeForParameter(initializer.Plane.Frame.DirX.Y)}");
            builder.AppendLine($"dirXZ = {ScriptingHelper.GenerateCodeForParameter(initializer.Plane.Frame.DirX.Z)}");
            builder.AppendLine($"dirYX = {ScriptingHelper.GenerateCodeForParameter(initializer.Plane.Frame.DirY.X)}");
            builder.AppendLine($"dirYY = {ScriptingHelper.GenerateCodeForParameter(initializer.Plane.Frame.DirY.Y)}");
            builder.AppendLine($"dirYZ = {ScriptingHelper.GenerateCodeForParameter(initializer.Plane.Frame.DirY.Z)}");
            // A null selection yields Selection.Empty(), so the selection assignment always has a
            // right-hand side.
            builder.AppendLine($"selection = {initializer?.Selection?.GenerateSelection() ?? "Selection.Empty()"}");
            builder.AppendLine("# End Parameters");
            builder.AppendLine("if type == 1:");
            builder.AppendLine("    ViewHelper.SetSketchPlane(selection)");
            builder.AppendLine("    SketchHelper.StartConstraintSketching()");
            // A type other than 1 or 2 matches neither block, so the script sets no plane and
            // starts no sketching.
            builder.AppendLine("if type == 2:");
            builder.AppendLine("    ViewHelper.SetSketchPlane(Plane.Create(Frame.Create(Point.Create(originX, originY, originZ), Direction.Create(dirXX, dirXY, dirXZ), Direction.Create(dirYX, dirYY, dirYZ))))");
            builder.AppendLine("    SketchHelper.StartConstraintSketching()");
            return builder.ToString();
        }
    }
}
