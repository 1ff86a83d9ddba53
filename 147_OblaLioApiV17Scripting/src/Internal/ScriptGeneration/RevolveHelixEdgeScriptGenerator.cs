/*
 * Records a helix revolve of edges and sketch curves as script text. GeneratePreScript stores a
 * selection line built from the input edges, then the sketch curves. GenerateScript appends one
 * assignment per helix parameter (axis, height, pitch, taper angle, handedness and both sides). It
 * then adds a final Execute call that names those variables. It returns null when recording is off
 * or a step throws.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.UserInterface;
using System.Text;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Uses the api with the supplied arguments to execute what is described in the record. 
    /// </summary>
    public class RevolveHelixEdgeScriptGenerator : ScriptGenerator<RevolveHelixEdgesAndSketchCommandInitializer>
    {
        /// <summary>
        /// Set by GeneratePreScript and only read by GenerateScript, so repeated script calls start
        /// from the same prefix.
        /// </summary>
        private string selectionString;
        public override void GeneratePreScript(RevolveHelixEdgesAndSketchCommandInitializer initializer)
        {
            // Edges come first, then sketch curves. This stage has no exception handling, so a
            // failure here propagates to the caller.
            ICollection<IEvaluation> input = new Collection<IEvaluation>();
            input.AddRange(initializer.InputEdges);
            input.AddRange(initializer.SketchCurves);
            this.selectionString =
                string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(input));          
        }

        public override string GenerateScript(RevolveHelixEdgesAndSketchCommandInitializer initializer)
        {
            // Scripting is disabled for records and actions
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            try
            {
                StringBuilder returnStringBuilder = new StringBuilder();
                returnStringBuilder.Append(this.selectionString);
                // Each parameter is written as a named variable first, so the Execute line refers
                // only to names. Every value, including the taper angle, goes through the generic
                // parameter formatter.
                returnStringBuilder.AppendFormat("revolveLine = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.RevolveAxisLine));
                returnStringBuilder.AppendFormat("height = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.height));
                returnStringBuilder.AppendFormat("pitch = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.pitch));
                returnStringBuilder.AppendFormat("taperAngle = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.taperAngle));
                returnStringBuilder.AppendFormat("rightHanded = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.rightHanded));
                returnStringBuilder.AppendFormat("bothSides = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.bothSide));
                returnStringBuilder.AppendFormat("result = RevolveHelixEdgesAndSketch.Execute(selection, revolveLine, height,pitch, taperAngle, rightHanded, bothSides)\n");
                return returnStringBuilder.ToString();
            }
            catch
            {
            }

            return null;
        }        
    }
}
