/*
 * Records a revolve of edges and sketch curves as script text. GeneratePreScript stores a
 * selection line built from the input edges, then the sketch curves. For an up-to initializer,
 * GenerateScript reuses that stored line and adds an upToEntity selection and an Execute call with
 * the axis and operation type. For any other initializer, it rebuilds the selection itself and
 * writes an Execute call with axis, spin angle, symmetry and operation type. Exceptions during
 * GenerateScript yield null.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.UserInterface;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Uses the api with the supplied arguments to execute what is described in the record.  
    /// </summary>
    public class RevolveEdgeScriptGenerator : ScriptGenerator<RevolveEdgesAndSketchCommandInitializer>
    {
        /// <summary>
        /// Selection line from the pre-script stage. Only the up-to path reads it.
        /// </summary>
        private string selectionString;
        public override void GeneratePreScript(RevolveEdgesAndSketchCommandInitializer initializer)
        {
            // Edges are added before sketch curves, which fixes their order in the selection.
            ICollection<IEvaluation> input = new Collection<IEvaluation>();
            input.AddRange(initializer.InputEdges);
            input.AddRange(initializer.SketchCurves);
            this.selectionString =
                string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(input));          
        }

        public override string GenerateScript(RevolveEdgesAndSketchCommandInitializer initializer)
        {
            // Scripting is disabled for records and actions
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            try
            {
                // The up-to case is detected by runtime type, so it must be tested before the
                // general path below.
                if (initializer is RotateEdgesUpToCommandInitializer)
                {
                    RotateEdgesUpToCommandInitializer newInitializer = initializer as RotateEdgesUpToCommandInitializer;
                    StringBuilder returnStringBuilder = new StringBuilder();
                    returnStringBuilder.Append(this.selectionString);
                    // The up-to entity is wrapped in a one-element list so the same selection
                    // builder can be used.
                    returnStringBuilder.AppendFormat("upToEntity = {0}\n", ScriptingHelper.GenerateSelection(new List<IEvaluation>{newInitializer.UpToEntity}));
                    returnStringBuilder.AppendFormat("result = RevolveEdge.Execute(selection,{0},upToEntity,{1})\n", 
                        ScriptingHelper.GenerateCodeForParameter(newInitializer.RevolveAxisLine), 
                        ScriptingHelper.GenerateCodeForParameter(newInitializer.ExtrueType));
                    return returnStringBuilder.ToString();
                }

                StringBuilder runnigStringBuilder = new StringBuilder();
                // The general path builds its selection line again here instead of reading
                // selectionString, so it does not depend on GeneratePreScript having run.
                ICollection<IEvaluation> input = new Collection<IEvaluation>();
                input.AddRange(initializer.InputEdges);
                input.AddRange(initializer.SketchCurves);
                runnigStringBuilder.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(input));
                // The spin angle goes through GenerateCodeForAngle, and the other arguments go
                // through the generic parameter formatter.
                runnigStringBuilder.AppendFormat("result = RevolveEdge.Execute(selection,{0},{1},{2},{3})\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.RevolveAxisLine),
                    ScriptingHelper.GenerateCodeForAngle(initializer.SpinAngle),
                    ScriptingHelper.GenerateCodeForParameter(initializer.Symmetric),
                    ScriptingHelper.GenerateCodeForParameter(initializer.ExtrueType));
                return runnigStringBuilder.ToString();
            }
            catch
            {
            }

            return null;
        }        
    }
}
