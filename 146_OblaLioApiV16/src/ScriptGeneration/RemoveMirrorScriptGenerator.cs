/*
 * Records a mirror set-up or removal. The pre-script picks one of three selection forms in
 * priority order, a body, a list of faces or individual face slots, writes the matching variable
 * lines, and then always adds mirrorPlane and IsAddMirrorMode lines. GenerateScript repeats the
 * same three-way test on the initializer to choose the call whose arguments name those variables,
 * so the pre-script must run first on the same initializer for those names to be defined.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class RemoveMirrorScriptGenerator : ScriptGenerator<RemoveMirrorCommandInitializer>
    {
        /// <summary>
        /// Holds the variable lines from the pre-script; each branch sets it first and the later
        /// lines append to it.
        /// </summary>
        private string selectionString;
        public override void GeneratePreScript(RemoveMirrorCommandInitializer initializer)
        {           
            // A body target takes priority, so the face lists are ignored whenever SelPointBody
            // points at a nominal body. The single point is wrapped in a one-item collection to
            // pass it to the collection-based selection formatter.
            if (initializer.SelPointBody.Target is INominalBody)
            {
                selectionString = string.Format("bodySelection = {0}\n", ScriptingHelper.GenerateSelection(new System.Collections.ObjectModel.Collection<ISelectionPoint>()
                {
                    initializer.SelPointBody
                }, null, true));
            }
            else if (initializer.SelPointFaces != null && initializer.SelPointFaces.Count > 0)
            {
                selectionString = string.Format("faceSelection = {0}\n", ScriptingHelper.GenerateSelection(initializer.SelPointFaces.Cast<ISelectionPoint>().ToList(), null, true));
            }
            else
            {
                // This branch starts from an empty selectionString, because the later lines
                // append with += and SelPointFace1 may have no target.
                selectionString = string.Empty;
                // Only targeted slots produce a line, so face1 or face2 may be absent from the
                // script, and the call then passes None in that slot.
                if (initializer.SelPointFace1.Target != null)
                    selectionString = string.Format("face1 = {0}\n", ScriptingHelper.GenerateSelection(new System.Collections.ObjectModel.Collection<ISelectionPoint>()
                {
                    initializer.SelPointFace1
                }, null, true));
                if (initializer.SelPointFace2.Target != null)
                    selectionString += string.Format("face2 = {0}\n", ScriptingHelper.GenerateSelection(new System.Collections.ObjectModel.Collection<ISelectionPoint>()
                {
                    initializer.SelPointFace2
                }, null, true));
                if (initializer.NomPointFaces != null && initializer.NomPointFaces.Count > 0)
                    selectionString += string.Format("faceSelection = {0}\n", ScriptingHelper.GenerateSelection(initializer.NomPointFaces.Cast<ISelectionPoint>().ToList(), null, true));
            }
            if (initializer.MirrorPlaneEval != null)
            {
                // A plane evaluation is formatted like any other selection; without one the
                // variable is set to the script's None.
                selectionString += string.Format("mirrorPlane = {0}\n", ScriptingHelper.GenerateSelection(new System.Collections.ObjectModel.Collection<IEvaluation>() { initializer.MirrorPlaneEval }));
            }
            else
            {
                selectionString += string.Format("mirrorPlane = None\n");
            }

            // The flag is written as the literal True or False so the call can pass the
            // IsAddMirrorMode variable.
            if (initializer.IsAddMode)
            {
                selectionString += string.Format("IsAddMirrorMode = True\n");
            }
            else
            {
                selectionString += string.Format("IsAddMirrorMode = False\n");
            }
        }
        

        public override string GenerateScript(RemoveMirrorCommandInitializer initializer)
        {
            StringBuilder command = new StringBuilder();
            command.Append(selectionString);

            // The cast throws if the initializer is not an EvalTrackerCommandInitializer. When
            // command info is present, its Name is appended as a trailing argument to whichever
            // call is written.
            ICommandInfo commandInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
            // Example: with only SelPointFace1 targeted and no NomPointFaces, the fallback call
            // passes face1, None, None, then mirrorPlane and IsAddMirrorMode.
            if (initializer.SelPointBody.Target is INominalBody)
            {               
                command.AppendFormat("result = Mirror.SetUpOrRemove(bodySelection, mirrorPlane, IsAddMirrorMode{0})\n", commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
            }
            else if (initializer.SelPointFaces != null && initializer.SelPointFaces.Count > 0)
            {
                command.AppendFormat("result = Mirror.SetUpOrRemove(faceSelection, mirrorPlane, IsAddMirrorMode{0})\n", commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
            }
            else
            {
                // Each face slot becomes either its variable name or None, keeping the positional
                // argument count fixed. The third slot passes None for a null or empty
                // NomPointFaces list, matching when the pre-script defines faceSelection.
                command.AppendFormat("result = Mirror.SetUpOrRemove({0}{1}{2} mirrorPlane, IsAddMirrorMode{3})\n",
                    initializer.SelPointFace1.Target == null ? string.Format("None, ") : string.Format("face1, "),
                    initializer.SelPointFace2.Target == null ? string.Format("None, ") : string.Format("face2, "),
                    initializer.NomPointFaces == null || initializer.NomPointFaces.Count == 0 ? string.Format("None, ") : string.Format("faceSelection, "),
                    commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
            }

            return command.ToString();
        }
    }
}
