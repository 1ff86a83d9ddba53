/*
 * Records the fix of a single beam split as one FixSpecific script call. GeneratePreScript must
 * run first. It builds the selection from the split's target point and a tool-beam point, and
 * GenerateScript then reads that selection from _selectionString along with the split's in-out
 * type.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

#nullable enable

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FixBeamSplitsScriptGenerator : ScriptGenerator<FixSplitBeamsCommandInitializer>
    {
        private string? _selectionString;

        public override string? GenerateScript(FixSplitBeamsCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            var command = initializer.CommandInfo;
            // A non-null CommandInfo appends ", " plus its name as a trailing argument, and a null
            // one adds nothing.
            var commandName = command == null ? string.Empty : ", " + command.Name;

            // The result is a single line with no trailing newline.
            return $"result = Beam.BeamSplits.FixSpecific({_selectionString}, {ScriptingHelper.GenerateCodeForParameter(initializer.BeamIntersection.InOutType.GetExternal())}{commandName})";
        }

        public override void GeneratePreScript(FixSplitBeamsCommandInitializer initializer)
        {
            // The tool-beam point gets the target's selection info passed through
            // CopyRayInfo(false), rather than the info instance itself.
            _selectionString = ScriptingHelper.GenerateSelection(new List<ISelectionPoint>
            {
                initializer.BeamIntersection.TargetPoint,
                new SelectionPoint(initializer.BeamIntersection.ToolBeam, initializer.BeamIntersection.TargetPoint.SelectionInfo.CopyRayInfo(false))
            });
        }
    }
}
