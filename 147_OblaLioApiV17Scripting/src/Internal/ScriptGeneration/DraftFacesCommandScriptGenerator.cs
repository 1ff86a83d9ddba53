/*
 * Records a Draft Faces command as a script in two calls. GeneratePreScript turns the faces to
 * draft and the reference faces into selection and refFaces lines and keeps them in a field.
 * GenerateScript must come after it: it starts from that stored text, builds a DraftOptions block
 * and ends with the DraftFaces.Execute call that uses both selections. The stored text stays until
 * the next pre script overwrites it.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using System.Globalization;
using System.Text;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using System.Linq;

    /// <summary>
    /// Generates the script for Draft Faces command.
    /// </summary>
    public class DraftFacesCommandScriptGenerator : ScriptGenerator<DraftFacesCommandInitializer>
    {
        /// <summary>
        /// Output of the last GeneratePreScript call; it is null until one has run, and then
        /// GenerateScript writes no selection lines.
        /// </summary>
        private string selectionString = null;

        /// <summary>
        /// Generates the pre script for the initialized command.
        /// </summary>
        /// <param name="initializer">The with which the command has been initialized</param>
        public override void GeneratePreScript(DraftFacesCommandInitializer initializer)
        {
            StringBuilder str = new StringBuilder();

            str.AppendLine(string.Format(CultureInfo.InvariantCulture, "selection = {0}",
                ScriptingHelper.GenerateSelection(initializer.FacesToDraft.Cast<ISelectionPoint>().ToList(), null, true)));

            str.AppendLine(string.Format(CultureInfo.InvariantCulture, "refFaces = {0}",
                        ScriptingHelper.GenerateSelection(initializer.RefNomFaces.Cast<ISelectionPoint>().ToList(), null, true)));

            selectionString = str.ToString();
        }

        /// <summary>
        /// Generates the default script for the initialized command.
        /// </summary>
        /// <param name="initializer">The with which the command has been initialized</param>
        /// <returns>A valid python script</returns>
        public override string GenerateScript(DraftFacesCommandInitializer initializer)
        {
            StringBuilder str = new StringBuilder(selectionString ?? string.Empty);
            ICommandInfo infoObj = initializer.CommandInfo;
            // Starts as null; += on a null string yields just the appended text, and if no option
            // is written the concatenation below adds nothing.
            string option = null;

            // Each option is written only when it was turned off or verbose recording is on, and
            // it is written with its actual value.
            if (initializer.Options.MaintainMirrorRelationships == false ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                // Example: with MaintainMirrorRelationships true and verbose recording off this
                // block is skipped; with it false, a line setting the option to the generated
                // false value is added.
                option += string.Format(CultureInfo.InvariantCulture, "options.MaintainMirrorRelationships = {0}\n",
                                ScriptingHelper.GenerateCodeForParameter(initializer.Options.MaintainMirrorRelationships));
            }
            if (initializer.Options.MaintainConnectivity == false ||
               Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                option += string.Format(CultureInfo.InvariantCulture, "options.MaintainConnectivity = {0}\n",
                                ScriptingHelper.GenerateCodeForParameter(initializer.Options.MaintainConnectivity));
            }
            if (initializer.Options.MaintainOffsetRelationships == false ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                option += string.Format(CultureInfo.InvariantCulture, "options.MaintainOffsetRelationships = {0}\n",
                                ScriptingHelper.GenerateCodeForParameter(initializer.Options.MaintainOffsetRelationships));
            }
            if (initializer.Options.Modify3D == false ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                option += string.Format(CultureInfo.InvariantCulture, "options.Modify3D = {0}\n",
                                ScriptingHelper.GenerateCodeForParameter(initializer.Options.Modify3D));
            }

            // The options object is always created and passed to Execute, even when no option line
            // follows it.
            str.AppendFormat(CultureInfo.InvariantCulture, "options = DraftOptions()\n" + option);
            // Arguments are draft side, draft angle and extrude type in that order; the command
            // info name, when present, is added after options as an extra argument.
            str.AppendFormat(CultureInfo.InvariantCulture,
                "result = DraftFaces.Execute(selection, refFaces, {0}, {1}, {2}, options{3})\n",
                ScriptingHelper.GenerateCodeForParameter(initializer.DraftSide),
                ScriptingHelper.GenerateCodeForAngle(initializer.DraftAngle),
                ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeOpType),
                infoObj == null ? string.Empty : string.Format(CultureInfo.InvariantCulture, ", {0}", infoObj.Name));
            return str.ToString();
        }
    }
}
