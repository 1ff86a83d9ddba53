/*
 * Records a helical revolve of edges and sketch curves. GeneratePreScript builds the selection
 * line from the input edges followed by the sketch curves. GenerateScript prepends that line,
 * assigns each helix parameter to its own script variable, and then calls RevolveEdges.ByHelix
 * with those variables. It returns null when recording is off or an exception occurs.
 */
using System.Collections.ObjectModel;
using System.Text;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Create a Script for the RevolveHelixEdgesAndSketch Command (RevolveEdges or RevolveSketch)
    /// </summary>
    public class RevolveHelixEdgeScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.RevolveHelixEdgesAndSketchCommandInitializer>
    {
        /// <summary>
        /// Written by GeneratePreScript and consumed by GenerateScript on the same instance, so the
        /// pre-script step must run first.
        /// </summary>
        string selectionString;
        public override void GeneratePreScript(OblaLio.Commands.RevolveHelixEdgesAndSketchCommandInitializer initializer)
        {
            System.Collections.Generic.ICollection<IEvaluation> Edges = new Collection<IEvaluation>();
            CollectionHelper.AddRange<IEvaluation>(Edges, initializer.InputEdges);
            CollectionHelper.AddRange<IEvaluation>(Edges, initializer.SketchCurves);
            selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(Edges));
        }
        public override string GenerateScript(OblaLio.Commands.RevolveHelixEdgesAndSketchCommandInitializer initializer)
        {
            // With no scripting context or recording disabled, nothing is produced.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;
            try
            {
                StringBuilder command = new StringBuilder();
                command.Append(selectionString);
                // Each value is bound to a named variable, and the ByHelix call below refers to
                // those names.
                command.AppendFormat("revolveLine = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.RevolveAxisLine));
                command.AppendFormat("height = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.height));
                command.AppendFormat("pitch = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.pitch));
                command.AppendFormat("taperAngle = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.taperAngle));
                command.AppendFormat("rightHanded = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.rightHanded));
                command.AppendFormat("bothSides = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.bothSide));
                // The argument names must match the variables assigned above, in the order
                // selection, axis, height, pitch, taper angle, handedness, both sides.
                command.AppendFormat("result = RevolveEdges.ByHelix(selection, revolveLine, height,"+
                                                                    "pitch, taperAngle, rightHanded, bothSides)\n");
                return command.ToString();
            }
            catch
            { }
                          
            // This is reached only when an exception was swallowed above.
            return null;
        }
    }
}
