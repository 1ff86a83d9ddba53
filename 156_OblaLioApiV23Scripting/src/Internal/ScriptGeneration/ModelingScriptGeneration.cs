/*
 * Produces script lines for clipping with a plane and for setting beam orientation. Both
 * generators first read the current session's scripting context. Each returns null when there is
 * no context or when recording is off, so nothing is written for that command. ClipWithPlane wraps
 * its optional plane in a list before building one selection string. OrientBeams writes a beams
 * selection and a SetOrientation call whose angle is rendered through the helper as an angle
 * value.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Display;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// ScriptGenerator for ClipWithPlaneCommand
    /// </summary>
    public class ClipWithPlaneScriptGenerator : ScriptGenerator<ClipWithPlaneCommandInitializer>
    {
        private string _selectionString;

        public override string GenerateScript(ClipWithPlaneCommandInitializer initializer)
        {
            // The null test on ScriptingContext comes first, so ScriptRecordManager is read only
            // when a context exists thanks to short-circuit evaluation.
            if ((Session.Current.ScriptingContext == null) || (!Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled))
            {
                return null;
            }

            IList<IDatum> data = new List<IDatum>();
            // When Planes is null, an empty selection is written, as the command then clips
            // with no plane.
            if (initializer?.Planes != null)
            {
                data.Add(initializer.Planes);
            }
            // The selection built from the list is kept in the field and then formatted straight
            // into the single Execute line.
            _selectionString = ScriptingHelper.GenerateSelection(data);

            return string.Format("result = ClipWithPlane.Execute({0})", _selectionString);
        }
    }

    /// <summary>
    /// ScriptGenerator for OrientBeamCommand
    /// </summary>
    public class OrientBeamsScriptGenerator :
        ScriptGenerator<OrientBeamsCommandInitializer>
    {
        public override string GenerateScript(OrientBeamsCommandInitializer initializer)
        {
            if ((Session.Current.ScriptingContext == null) || (!Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled))
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();
            // ScriptingContext and recording are checked above, as in the other generators.
            if (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode == ScriptSelectionMode.FirstStep)
            {
                // In FirstStep mode the selection is built with that mode passed through;
                // otherwise the helper's default form is used. Apart from how the selection is
                // rendered, both branches write the same two lines.
                string selectionString = ScriptingHelper.GenerateSelection(initializer.Beams, ScriptSelectionMode.FirstStep);
                double orientation = initializer.Orientation;
                sb.AppendLine("beams = " + selectionString);
                // The orientation goes through GenerateCodeForParameter as an angle value rather
                // than being written as a bare number.
                sb.AppendLine("result = Beam.SetOrientation(beams, " + ScriptingHelper.GenerateCodeForParameter(orientation, ScriptValueType.Angle) + ")");
            }
            else
            {
                sb.AppendLine("beams = " + ScriptingHelper.GenerateSelection(initializer.Beams));
                sb.AppendLine("result = Beam.SetOrientation(beams, " + ScriptingHelper.GenerateCodeForParameter(initializer.Orientation, ScriptValueType.Angle) + ")");
            }
            return sb.ToString();
        }
    }
}
