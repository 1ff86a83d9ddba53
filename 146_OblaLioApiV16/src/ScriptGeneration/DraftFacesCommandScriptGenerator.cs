/*
 * Records a draft-faces command as script text in two steps. GeneratePreScript turns the faces to
 * draft and the reference faces into two selection assignments and keeps them in a field.
 * GenerateScript puts that text first, then a DraftOptions block, then the DraftFaces.Execute
 * call. Because GenerateScript reads what GeneratePreScript stored, the pre-script step must run
 * first on the same instance.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using OblaLio.Scripting;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class DraftFacesCommandScriptGenerator : ScriptGenerator<DraftFacesCommandInitializer>
    {
        public override void GeneratePreScript(DraftFacesCommandInitializer initializer)
        {
            var sb = new StringBuilder();
            // Each face list is cast to selection points. The two lines define the script
            // variables selection and refFaces that the Execute call below passes.
            sb.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.FacesToDraft.Cast<ISelectionPoint>().ToList(), null, true)));
            sb.AppendLine(string.Format("refFaces = {0}", ScriptingHelper.GenerateSelection(initializer.RefNomFaces.Cast<ISelectionPoint>().ToList(), null, true)));
            selectionString = sb.ToString();
        }
        public override string GenerateScript(DraftFacesCommandInitializer initializer)
        {
            var commands = new StringBuilder(selectionString??string.Empty);
            var commandInfo = initializer.CommandInfo;
            // Starts as null, and C# string += treats null as empty. If no option line is added it
            // stays null, and the options block is then just the constructor line.
            string optionsParameterString = null;
            // Each option is written only when it is false or verbose recording is on. For
            // example, with only MaintainConnectivity false and verbose off, the block holds a
            // single MaintainConnectivity line.
            if (!initializer.Options.MaintainMirrorRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsParameterString += string.Format("options.MaintainMirrorRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Options.MaintainMirrorRelationships));
            if (!initializer.Options.MaintainConnectivity || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsParameterString += string.Format("options.MaintainConnectivity = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Options.MaintainConnectivity));
            if (!initializer.Options.MaintainOffsetRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsParameterString += string.Format("options.MaintainOffsetRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Options.MaintainOffsetRelationships));
            // The Modify3D option is written to the script under the name PullSymmetric.
            if (!initializer.Options.Modify3D || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsParameterString += string.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Options.Modify3D));
            commands.AppendFormat("options = DraftOptions()\n" + optionsParameterString);
            // When CommandInfo is set, its name becomes a trailing argument after options;
            // otherwise nothing follows options.
            commands.AppendFormat("result = DraftFaces.Execute(selection, refFaces, {0}, {1}, {2}, options{3})\n", ScriptingHelper.GenerateCodeForParameter(initializer.DraftSide), ScriptingHelper.GenerateCodeForAngle(initializer.DraftAngle), ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeOpType), commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
            return commands.ToString();
        }
        private string selectionString;
    }
}
