/*
 * Records a RevolveFaces operation as script text. GeneratePreScript recomputes the axis from the
 * faces and the axis selection. Only when that axis coincides with revolveLine does it keep the
 * selection object and note whether the two directions are opposite. GenerateScript then writes
 * the face selection and the axis, either as a literal line or re-derived from the recorded
 * selection. Next come the options that differ from their defaults, or all of them in verbose
 * mode. It ends with the Execute call, negating the angle when the directions were found to be
 * opposite.
 */
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Create a Script for the RevolveFaces (Pull3D)
    /// </summary>
    public class RevolveFacesScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.RevolveFacesCommandInitializer>
    {
        /// <summary>
        /// When non-null, the script rebuilds the axis from this selection instead of writing the
        /// line literally.
        /// </summary>
        global::OblaLio.Api.Scripting.IScriptSelectionObject axisRecord;
        bool reversed;

        public override void GeneratePreScript(OblaLio.Commands.RevolveFacesCommandInitializer initializer)
        {
            ILine userAxis = RevolveFaces.GetAxis(initializer.nomFaces, initializer.AxisSelection);
          
            // The early return leaves axisRecord and reversed as they were.
            if (userAxis == null || !GeometryComparisonHelper.CoincidentForms(userAxis, initializer.revolveLine))
                return;
 
            axisRecord = initializer.AxisSelectionObject;
            // Example: with the user axis pointing +Z and revolveLine pointing -Z, reversed is
            // true, so a 30 degree revolve is recorded as -30 against the selected axis.
            reversed = ((userAxis as IHasDirection).Direction != (initializer.revolveLine as IHasDirection).Direction);
        }

        public override string GenerateScript(OblaLio.Commands.RevolveFacesCommandInitializer initializer)
        {
            // This test uses IsRecording, while the other generators check
            // ScriptRecordManager.IsRecordEnabled.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.IsRecording)
                return null;
            try
            {
                string command = ("selection = " + initializer.FaceSelectionObject.GenerateSelection(false) + "\n");
                if (axisRecord == null)
                {
                    command += string.Format("axis = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.revolveLine));
                }
                else
                {
                    command += "axisSelection = " + axisRecord.GenerateSelection(false) + "\n";
                    command += "axis = RevolveFaces.GetAxisFromSelection(selection, axisSelection)\n";
                }

                // Starts null; += on null yields just the appended text, and "..." + null adds
                // nothing, so no option lines appear when every option is at its default.
                string optional = null;
                // Each option is written when it differs from the value implied by its test
                // (KeepMirror true, KeepLayoutSurfaces false, KeepCompositeFaceRelationships true,
                // PullSymmetric false, ExtrudeType Add, Copy false), or when VerboseRecord is set.
                if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optional += string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));
                }
                if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optional += string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));
                }
                if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optional += string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));
                }
                if (initializer.revolveSymmetric || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optional += string.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.revolveSymmetric));
                }
                if (initializer.op != OblaLio.Commands.ExtrudeType.Add || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optional += string.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.op));
                }
                if (initializer.copyFaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optional += string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.copyFaces));
                }

                // The options object has to be created in the script before the property
                // assignments collected in optional can run.
                command += "options = RevolveFaceOptions()\n" + optional;

                command += string.Format("result = RevolveFaces.Execute(selection, axis, {0}, options)\n",
                    ScriptingHelper.GenerateCodeForAngle(reversed ? -initializer.angle : initializer.angle));
                return command;
            }
            catch
            { }
            return null;
        }

    }
}
