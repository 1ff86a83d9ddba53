/*
 * Records a draft of faces against reference faces. GeneratePreScript stores the selection lines
 * for the faces to draft and for the reference faces. GenerateScript, run after it, adds a
 * DraftOptions block and one DraftFaces call that names both variables. The session's record
 * manager decides which options are written and whether Modify or Execute is called.
 */
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using System.Linq;

    using OblaLio.Api.Scripting;
    using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.UserInterface;


    public class DraftFacesCommandScriptGenerator : ScriptGenerator<DraftFacesCommandInitializer>
  {
    private string selectionString;


    public override void GeneratePreScript(DraftFacesCommandInitializer initializer)
    {

            StringBuilder sb = new StringBuilder();
            // Cast converts each element to ISelectionPoint, so every face to draft and every
            // reference face must be one, or the enumeration throws.
            sb.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.FacesToDraft.Cast<ISelectionPoint>().ToList())));

            sb.AppendLine(string.Format("refFaces = {0}", ScriptingHelper.GenerateSelection(initializer.RefNomFaces.Cast<ISelectionPoint>().ToList())));

            this.selectionString = sb.ToString();

        }


        public override string GenerateScript(DraftFacesCommandInitializer initializer)
        {
            // A null selectionString becomes empty here, so the script then starts straight with
            // the options lines.
            StringBuilder scriptResults = new StringBuilder(this.selectionString ?? string.Empty);
            var commandInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;

            //options
            string optionsText = null;
            // Each option is written only when it is false or when verbose recording is on. With
            // all four options true and verbose off, optionsText stays null and only the
            // DraftOptions() line is written.
            if (!initializer.Options.MaintainMirrorRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            { optionsText += string.Format("options.MaintainMirrorRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Options.MaintainMirrorRelationships)); }
            if (!initializer.Options.MaintainConnectivity || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            { optionsText += string.Format("options.MaintainConnectivity = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Options.MaintainConnectivity)); }
            if (!initializer.Options.MaintainOffsetRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            { optionsText += string.Format("options.MaintainOffsetRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Options.MaintainOffsetRelationships)); }
            if (!initializer.Options.Modify3D || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            { optionsText += string.Format("options.Modify3D = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Options.Modify3D)); }

            scriptResults.AppendFormat("options = DraftOptions()\n" + optionsText);

            // Record the tracked commands
            if (Session.Current.ScriptingContext.ScriptRecordManager.IsParameterRecord)
            {
                scriptResults.AppendFormat(
                  "result = DraftFaces.Modify(selection, refFaces, {0}, {1}, {2}, options{3})\n",
                  ScriptingHelper.GenerateCodeForParameter(initializer.DraftSide),
                  ScriptingHelper.GenerateCodeForAngle(initializer.DraftAngle),
                  ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeOpType),
                  commandInfo == null ? string.Empty : string.Format (", {0}", commandInfo.Name));
            }
            else
            {
                scriptResults.AppendFormat(
                  "result = DraftFaces.Execute(selection, refFaces, {0}, {1}, {2}, options{3})\n",
                  ScriptingHelper.GenerateCodeForParameter(initializer.DraftSide),
                  ScriptingHelper.GenerateCodeForAngle(initializer.DraftAngle),
                  ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeOpType),
                  commandInfo == null ? string.Empty : string.Format (", {0}", commandInfo.Name));
            }


            return scriptResults.ToString();
        }
    }
}
