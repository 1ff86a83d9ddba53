/*
 * Records a change to the sketch plane's position as script. The first time in a session, it also
 * records the sketch plane that is current at that point. A session-wide HasRecordedSketch flag
 * makes sure the plane set-up is written only once. Every call then appends code for the
 * initializer's matrix and a TransformSketchPlane call that uses it.
 */
using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Generates script for transform section plane command
    /// </summary>
    public class TransformSectionPlaneCommandScriptGenerator :
        ScriptGenerator<TransformSectionPlaneCommandInitializer>
    {
        /// <summary>
        /// Generates no pre-script
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        public override void GeneratePreScript(TransformSectionPlaneCommandInitializer initializer)
        {
        }

        /// <summary>
        /// Generates script
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        /// <returns>Script as a sting</returns>
        public override string GenerateScript(TransformSectionPlaneCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();
            // The flag lives on the session's scripting context, so it is shared by every
            // generator that reads it, not just this instance.
            if (!Session.Current.ScriptingContext.HasRecordedSketch)
            {
                // The flag is set before the plane is checked, so a null sketch plane still marks
                // the set-up as done, and no plane lines are written later.
                Session.Current.ScriptingContext.HasRecordedSketch = true;
                // The current sketch plane is taken from the view and unwrapped to the internal
                // plane type, so it can be rendered as script parameter code.
                IPlane plane = OblaLio.Api.V16.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane());
                if (plane != null)
                {
                    builder.AppendLine(string.Format("plane = {0}", ScriptingHelper.GenerateCodeForParameter(plane)));
                    builder.AppendLine("result = ViewHelper.SetSketchPlane(plane)");
                }
            }
            Matrix matrix = initializer.Matrix;
            // The next line passes a script variable named matrix, so the code appended here must
            // define it.
            builder.Append(ScriptingHelper.GenerateCodeForMatrix(matrix));
            builder.AppendLine("ViewHelper.TransformSketchPlane(matrix)");
            return builder.ToString();
        }
    }
}
