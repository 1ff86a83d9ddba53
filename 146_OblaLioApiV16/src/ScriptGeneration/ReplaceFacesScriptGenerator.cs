/*
 * Records replacing faces with a face as script. GeneratePreScript stores a selection line for the
 * nominal faces and, when tangent faces exist, a secondarySelection line. GenerateScript starts
 * from that text and adds an options block only when an option is set or verbose mode is on. It
 * ends with ReplaceFacesWithFace.Execute, which gets options only if the block was created.
 */
using System.Text;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class ReplaceFacesScriptGenerator : ScriptGenerator<ReplaceFaceSingleFaceInitializer>
    {
        private string _selectionString;

        public override void GeneratePreScript(ReplaceFaceSingleFaceInitializer initializer)
        {
            var sb = new StringBuilder();
            sb.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.NomFaces)));

            if (initializer.NomTangentFaces != null && initializer.NomTangentFaces.Count > 0)
                sb.AppendLine(string.Format("secondarySelection = {0}", ScriptingHelper.GenerateSelection(initializer.NomTangentFaces)));

            _selectionString = sb.ToString();
        }

        public override string GenerateScript(ReplaceFaceSingleFaceInitializer initializer)
        {
            // Tangent faces on their own force an options object, since they are passed through
            // options.TangentFaces and not as an argument.
            var optionsCreated = UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                      || initializer.FailIfCanFill
                      || initializer.AllowMultiPatch
                      || initializer.EnforceClosedLoopCheck
                      || (initializer.NomTangentFaces != null && initializer.NomTangentFaces.Count > 0);

            // A null stored selection is treated as empty, so the script then starts at the
            // options line.
            var sb = new StringBuilder(_selectionString ?? string.Empty);
            if(optionsCreated)
                sb.AppendLine("options = ReplaceFacesWithFaceOptions()");

            if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                || (initializer.NomTangentFaces != null && initializer.NomTangentFaces.Count > 0))
            {
                // In verbose mode with no tangent faces this line writes None; otherwise it refers
                // to the secondarySelection line from the pre-script.
                sb.AppendLine(string.Format("options.TangentFaces = {0}", (initializer.NomTangentFaces != null && initializer.NomTangentFaces.Count > 0) ? "secondarySelection" : "None"));
            }

            if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.FailIfCanFill)
            {
                // Booleans are written with string.Format, which gives True or False.
                sb.AppendLine(string.Format("options.FailIfCanFill = {0}", initializer.FailIfCanFill));
            }

            if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.AllowMultiPatch)
            {
                sb.AppendLine(string.Format("options.AllowMultiPatch = {0}", initializer.AllowMultiPatch));
            }

            if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.EnforceClosedLoopCheck)
            {
                sb.AppendLine(string.Format("options.EnforceClosedLoopCheck = {0}", initializer.EnforceClosedLoopCheck));
            }

            // optionsCreated picks the Execute form, so any options lines written above are always
            // matched by an options argument here.
            sb.AppendLine(optionsCreated ? "commandResults = ReplaceFacesWithFace.Execute(selection, options)" : "commandResults = ReplaceFacesWithFace.Execute(selection)");
                                                                  
            return sb.ToString();
        }
    }
}
