/*
 * Records a move of imprinted edges as script text in one call. It writes a selection line for the
 * input edges, a MoveImprintEdgeOptions block and a MoveImprintEdges.Execute call with the handle
 * location, drag direction and drag distance. Each option line is written only when its value
 * differs from its default, or always in verbose mode. Null is returned when no scripting context
 * exists, when recording is off, or when any step throws.
 */
using System;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Api.Scripting;
using ExtrudeType = OblaLio.Commands.ExtrudeType;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class MoveImprintEdgesScriptGenerator : ScriptGenerator<MoveImprintEdgesCommandInitializer>
    {
        public override string GenerateScript(MoveImprintEdgesCommandInitializer initializer)
        {
            if (UserInterface.Session.Current.ScriptingContext == null || !UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            try
            {
                var selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.inputNomEdges));
                
                // Starts as null. Concatenation treats null as empty, so with every option at its
                // default only the constructor line is written.
                string opString = null;

                // The three Maintain options default to true, so each one is written only when it
                // is turned off.
                if (!initializer.options.Options.MaintainMirrorRelationships
                    || UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    // The current value is written, so in verbose mode a relationship that is still
                    // kept is recorded as kept.
                    opString += string.Format("options.MaintainMirrorRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.options.Options.MaintainMirrorRelationships));
                }

                if (!initializer.options.Options.MaintainConnectivity
                    || UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    opString += string.Format("options.MaintainConnectivity = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.options.Options.MaintainConnectivity));
                }

                if (!initializer.options.Options.MaintainOffsetRelationships
                    || UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    opString += string.Format("options.MaintainOffsetRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.options.Options.MaintainOffsetRelationships));
                }

                // extrudeBothSides defaults to false and appears as PullSymmetric only when true.
                if (initializer.extrudeBothSides
                    || UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    opString += string.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.extrudeBothSides));
                }

                // The ctrPressed flag is recorded as the Copy option.
                if (initializer.ctrPressed
                    || UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    opString += string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.ctrPressed));
                }

                // ForceIntersect is the default extrude type and is left out unless verbose mode
                // is on.
                if (initializer.op != ExtrudeType.ForceIntersect
                    || UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    opString += string.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.op));
                }

                // removeOriginEdges is written only when true, unless verbose mode is on.
                if (initializer.removeOriginEdges
                    || UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    opString += string.Format("options.RemoveOriginEdges = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.removeOriginEdges));
                }

                // The initializer's mode is mapped onto MoveImprintEdgeMode by its name.
                // Enum.Parse throws for a name the target enum lacks, and the catch turns that
                // into a null result.
                var mode = (MoveImprintEdgeMode)Enum.Parse(typeof(MoveImprintEdgeMode), initializer.mode.ToString());
                // FullRelocate is the default mode and is left out unless verbose mode is on.
                if (mode != MoveImprintEdgeMode.FullRelocate
                    || UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    opString += string.Format("options.Mode = {0}\n", ScriptingHelper.GenerateCodeForParameter(mode));
                }

                // The options block follows the selection line, so the script reads selection,
                // then options, then the call.
                selectionString += "options = MoveImprintEdgeOptions()\n" + opString;
                // The distance goes through GenerateCodeForLength, while the location and
                // direction use GenerateCodeForParameter.
                selectionString += string.Format("result = MoveImprintEdges.Execute(selection, {0}, {1}, {2},options)\n",
                                                                            ScriptingHelper.GenerateCodeForParameter(initializer.initialHandleLocation),
                                                                            ScriptingHelper.GenerateCodeForParameter(initializer.dragDirection),
                                                                            ScriptingHelper.GenerateCodeForLength(initializer.dragDistance));
                return selectionString;
            }
            catch
            {
            }
            return null;
        }
    }
}
