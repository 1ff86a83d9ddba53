/*
 * Turns a recorded move-up-to operation into script text. GeneratePreScript runs first: it writes
 * the selection lines for the moved objects and, depending on the method, for the up-to target,
 * trajectory or axis, and it captures preFrame from the anchor or the objects. GenerateScript then
 * picks a branch by MethodID. It compares the initializer's frame with preFrame to decide whether
 * the frame can be rebuilt from the selection or must be written as literal values. It then
 * appends the options block from GenerateOptions and ends with the matching Move call. Both fields
 * carry state from the first call to the second.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using Accuracy = OblaLio.Geometry.Accuracy;
    public class MoveUpToScriptGenerator : ScriptGenerator<MoveUpToCommandInitializer>
    {
        /// <summary>
        /// Frame that Move.CreateFrame gives for the anchor, or for the objects when there is no
        /// anchor, at pre-script time. GenerateScript compares initializer.frame against it to
        /// decide between a rebuilt frame and literal coordinates.
        /// </summary>
        private IFrame preFrame;
        /// <summary>
        /// Selection lines built by GeneratePreScript, each ending in "\n". They start the output
        /// of every branch except RadialUpTo.
        /// </summary>
        private string selectionString;

        /// <summary>
        /// Always starts with the MoveOptions constructor line. Each property line follows only in
        /// verbose recording, or when the value differs from what its test checks against: false
        /// for CreatePatterns, DetachFirst, MaintainOrientation and Copy, and true for the three
        /// Maintain relationship flags and SnapAssociatedVertices. It reads
        /// Session.Current.ScriptingContext without a null check, relying on GenerateScript's check
        /// before every call. Example: non-verbose, with Copy true and every other flag at its
        /// baseline, gives two lines, the constructor and the Copy line.
        /// </summary>
        private static string GenerateOptions(TransformCommandOptions transformOptions, bool maintainOrientation)
        {
            string optionsString = "options = MoveOptions()\n";
            if (transformOptions.PatternOptions.CopyAsPattern || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsString += string.Format("options.CreatePatterns = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.PatternOptions.CopyAsPattern, paramName: null));
            if (transformOptions.MoveProtrusionExperiment || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsString += string.Format("options.DetachFirst = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.MoveProtrusionExperiment, paramName: null));
            if (maintainOrientation || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsString += string.Format("options.MaintainOrientation = {0}\n", ScriptingHelper.GenerateCodeForParameter(maintainOrientation, paramName: null));
            // Inverted test: the three Maintain relationship lines are written when the flag is
            // false, not when it is true.
            if (!transformOptions.ModificationOptions.MaintainMirrorRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsString += string.Format("options.MaintainMirrorRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.ModificationOptions.MaintainMirrorRelationships, paramName: null));
            if (!transformOptions.ModificationOptions.MaintainConnectivity || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsString += string.Format("options.MaintainConnectivity = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.ModificationOptions.MaintainConnectivity, paramName: null));
            if (!transformOptions.ModificationOptions.MaintainOffsetRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsString += string.Format("options.MaintainOffsetRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.ModificationOptions.MaintainOffsetRelationships, paramName: null));
            if (transformOptions.Copy || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsString += string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.Copy, paramName: null));
            // Inverted like the Maintain flags, so this line appears only when
            // SnapAssociatedVertices is false.
            if (!transformOptions.SnapAssociatedVertices || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsString += string.Format("options.SnapAssociatedVertices = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.SnapAssociatedVertices, paramName: null));
            return optionsString;
        }

        /// <summary>
        /// Must run before GenerateScript, which reads both fields set here. The lines end in "\n"
        /// so that GenerateScript can append its own lines straight after them.
        /// </summary>
        public override void GeneratePreScript(MoveUpToCommandInitializer initializer)
        {
            selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.objects));
            // Coordinates moves to numeric values, so it is the only method recorded without an
            // upToSelection line.
            if (initializer.MethodID != MoveUptoMethodId.Coordinates)
                selectionString += string.Format("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.uptoEval)));
            // secondarySelection is recorded under a name that depends on the method: trajectory
            // for Trajectory, axis for RadialUpTo, and not at all for the others.
            if (initializer.MethodID == MoveUptoMethodId.Trajectory)
                selectionString += string.Format("trajectory = {0}\n", ScriptingHelper.GenerateSelection(initializer.secondarySelection));
            else if (initializer.MethodID == MoveUptoMethodId.RadialUpTo)
                selectionString += string.Format("axis = {0}\n", ScriptingHelper.GenerateSelection(initializer.secondarySelection));
            // The anchor, when present, supplies the reference frame; otherwise the whole
            // selection does. This matches the argument GenerateScript later passes to
            // Move.CreateFrame or Move.GetAnchorPoint in the script.
            if (initializer.anchor != null)
                preFrame = Commands.Move.CreateFrame(CollectionHelper.Collection(initializer.anchor));
            else
                preFrame = Commands.Move.CreateFrame(initializer.objects);
        }

        /// <summary>
        /// Returns null when there is no scripting context or recording is off, and for any
        /// MethodID without a branch. The branches write their lines in a set order: selection
        /// lines, then the frame or anchor point, then the axis where used, then options, then the
        /// call, because each call names variables defined by the lines above it.
        /// </summary>
        public override string GenerateScript(MoveUpToCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;
            // OffsetUnsupported records a Move.OrientTo call that carries a frame and an axis.
            if (initializer.MethodID == MoveUptoMethodId.OffsetUnsupported)
            {
                string result = selectionString;
                if (initializer.anchor != null)
                {
                    // A squared distance of zero within Accuracy means the recorded origin still
                    // equals preFrame's origin. The origin can then be written as a call on the
                    // anchor instead of as fixed coordinates.
                    if (Accuracy.LengthSquaredIsZero(Point3D.GetDistanceSquaredOfTwoPoints(initializer.frame.Origin, preFrame.Origin)))
                    {
                        // Only when the handle index is 2 and DirZ matches preFrame's within angle
                        // accuracy is the whole frame taken from Move.CreateFrame. Otherwise the
                        // origin comes from the anchor point, and DirX and DirY are written as
                        // literal values.
                        if (initializer.handleInt == 2 && initializer.frame.DirZ.IsSameAs(preFrame.DirZ, Accuracy.AngleAccuracy))
                            result += string.Format("moveFrame = Move.CreateFrame({0})\n",ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.anchor)));
                        else
                        {
                            result += string.Format("anchorPoint = Move.GetAnchorPoint({0})\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.anchor)));
                            result += string.Format("moveFrame = Frame.Create(anchorPoint, {0}, {1})\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY, paramName: null));
                        }
                    }
                    else
                        result += string.Format("moveFrame = Frame.Create({0}, {1}, {2})\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY, paramName: null));
                }
                else
                {
                    // Same decision as the anchored case, with the selection itself passed in
                    // place of the anchor.
                    if (Accuracy.LengthSquaredIsZero(Point3D.GetDistanceSquaredOfTwoPoints(initializer.frame.Origin, preFrame.Origin)))
                    {
                        if (initializer.handleInt == 2 && initializer.frame.DirZ.IsSameAs(preFrame.DirZ, Accuracy.AngleAccuracy))
                            result += "moveFrame = Move.CreateFrame(selection)\n";
                        else
                        {
                            result += "anchorPoint = Move.GetAnchorPoint(selection)\n";
                            result += string.Format("moveFrame = Frame.Create(anchorPoint, {0}, {1})\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY, paramName: null));
                        }
                    }
                    else
                        result += string.Format("moveFrame = Frame.Create({0}, {1}, {2})\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY, paramName: null));
                }
                // handleInt is cast directly to HandleAxis, so its integer values must line up
                // with that enum's values.
                result += string.Format("axis = {0}\n", ScriptingHelper.GenerateCodeForParameter((global::OblaLio.Api.V23.Scripting.Commands.HandleAxis)initializer.handleInt, paramName: null));
                result += GenerateOptions(initializer.options, initializer.maintainOrientation);
                ICommandInfo commandInfo = initializer.CommandInfo;
                // The name is added as a trailing argument without quotes. With command info named
                // Target the call ends "options, Target)"; with no command info it ends
                // "options)".
                string bodyTargetName = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
                result += string.Format("result = Move.OrientTo(selection, upToSelection, moveFrame, axis, options{0})\n", bodyTargetName);
                return result;
            }
            else if (initializer.MethodID == MoveUptoMethodId.OffsetSupported)
            {
                // OffsetSupported records only an anchor point: no frame and no axis line.
                string result = selectionString;
                if (initializer.anchor != null)
                {
                    // An unchanged origin becomes Move.GetAnchorPoint on the anchor. A moved
                    // origin is written as a literal point.
                    if (Accuracy.LengthSquaredIsZero(Point3D.GetDistanceSquaredOfTwoPoints(initializer.frame.Origin, preFrame.Origin)))
                        result += string.Format("anchorPoint = Move.GetAnchorPoint({0})\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.anchor)));
                    else
                        result += string.Format("anchorPoint = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin, paramName: null));
                }
                else
                {
                    // Same choice as above, with the selection as the source of the anchor point.
                    if (Accuracy.LengthSquaredIsZero(Point3D.GetDistanceSquaredOfTwoPoints(initializer.frame.Origin, preFrame.Origin)))
                        result += "anchorPoint = Move.GetAnchorPoint(selection)\n";
                    else
                        result += string.Format("anchorPoint = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin, paramName: null));
                }
                result += GenerateOptions(initializer.options, initializer.maintainOrientation);
                ICommandInfo commandInfo = initializer.CommandInfo;
                string bodyTargetName = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
                result += string.Format("result = Move.UpTo(selection, upToSelection, anchorPoint, options{0})\n", bodyTargetName);
                return result;
            }
            else if (initializer.MethodID == MoveUptoMethodId.FrameSupported)
            {
                // Uses the same frame and axis logic as OffsetUnsupported, but records Move.UpTo
                // with moveFrame and axis in place of OrientTo.
                string result = selectionString;


                if (initializer.anchor != null)
                {
                    if (Accuracy.LengthSquaredIsZero(Point3D.GetDistanceSquaredOfTwoPoints(initializer.frame.Origin, preFrame.Origin)))
                    {
                        if (initializer.handleInt == 2 && initializer.frame.DirZ.IsSameAs(preFrame.DirZ, Accuracy.AngleAccuracy))
                            result += string.Format("moveFrame = Move.CreateFrame({0})\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.anchor)));
                        else
                        {
                            result += string.Format("anchorPoint = Move.GetAnchorPoint({0})\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.anchor)));
                            result += string.Format("moveFrame = Frame.Create(anchorPoint, {0}, {1})\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY, paramName: null));
                        }
                    }
                    else
                        result += string.Format("moveFrame = Frame.Create({0}, {1}, {2})\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY, paramName: null));
                }
                else
                {
                    if (Accuracy.LengthSquaredIsZero(Point3D.GetDistanceSquaredOfTwoPoints(initializer.frame.Origin, preFrame.Origin)))
                    {
                        if (initializer.handleInt == 2 && initializer.frame.DirZ.IsSameAs(preFrame.DirZ, Accuracy.AngleAccuracy))
                            result += "moveFrame = Move.CreateFrame(selection)\n";
                        else
                        {
                            result += "anchorPoint = Move.GetAnchorPoint(selection)\n";
                            result += string.Format("moveFrame = Frame.Create(anchorPoint, {0}, {1})\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY, paramName: null));
                        }
                    }
                    else
                        result += string.Format("moveFrame = Frame.Create({0}, {1}, {2})\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY, paramName: null));
                }
                result += string.Format("axis = {0}\n", ScriptingHelper.GenerateCodeForParameter((global::OblaLio.Api.V23.Scripting.Commands.HandleAxis)initializer.handleInt, paramName: null));
                result += GenerateOptions(initializer.options, initializer.maintainOrientation);
                ICommandInfo commandInfo = initializer.CommandInfo;
                string bodyTargetName = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
                result += string.Format("result = Move.UpTo(selection, upToSelection, moveFrame, axis, options{0})\n", bodyTargetName);
                return result;
            }
            else if (initializer.MethodID == MoveUptoMethodId.Trajectory)
            {
                string result = selectionString;
                // Trajectory always writes the frame literally and never consults preFrame.
                result += string.Format("moveFrame = Frame.Create({0}, {1}, {2})\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY, paramName: null));
                result += GenerateOptions(initializer.options, initializer.maintainOrientation);
                ICommandInfo commandInfo = initializer.CommandInfo;
                string bodyTargetName = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
                // The argument order differs from the other calls: options comes before moveFrame,
                // and the command name follows moveFrame.
                result += string.Format("result = Move.AlongTrajectory(selection, trajectory, upToSelection, options, moveFrame{0})\n", bodyTargetName);
                return result;
            }
            else if (initializer.MethodID == MoveUptoMethodId.Coordinates)
            {
                string result = selectionString;
                if (initializer.anchor != null)
                {
                    // Coordinates never uses Move.CreateFrame. An unchanged origin becomes an
                    // anchor point plus literal directions, whatever the handle or Z direction.
                    if (Accuracy.LengthSquaredIsZero(Point3D.GetDistanceSquaredOfTwoPoints(initializer.frame.Origin, preFrame.Origin)))
                    {
                        result += string.Format("anchorPoint = Move.GetAnchorPoint({0})\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.anchor)));
                        result += string.Format("moveFrame = Frame.Create(anchorPoint, {0}, {1})\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY, paramName: null));
                    }
                    else
                        result += string.Format("moveFrame = Frame.Create({0}, {1}, {2})\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY, paramName: null));
                }
                else
                {
                    if (Accuracy.LengthSquaredIsZero(Point3D.GetDistanceSquaredOfTwoPoints(initializer.frame.Origin, preFrame.Origin)))
                    {
                        result += "anchorPoint = Move.GetAnchorPoint(selection)\n";
                        result += string.Format("moveFrame = Frame.Create(anchorPoint, {0}, {1})\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY, paramName: null));
                    }
                    else
                        result += string.Format("moveFrame = Frame.Create({0}, {1}, {2})\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX, paramName: null), ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY, paramName: null));
                }
                result += GenerateOptions(initializer.options, initializer.maintainOrientation);
                ICommandInfo commandInfo = initializer.CommandInfo;
                string bodyTargetName = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
                // The target point is written as three separate lengths through
                // GenerateCodeForLength.
                result += string.Format("result = Move.ToCoordinate(selection, {0}, {1}, {2}, moveFrame, options{3})\n", ScriptingHelper.GenerateCodeForLength(initializer.point.X), ScriptingHelper.GenerateCodeForLength(initializer.point.Y), ScriptingHelper.GenerateCodeForLength(initializer.point.Z), bodyTargetName);
                return result;
            }
            else if (initializer.MethodID == MoveUptoMethodId.RadialUpTo)
            {
                // Rebuilds the three selection lines from the initializer instead of reading
                // selectionString, so this branch's output does not depend on the pre-script text.
                // preFrame is not used here either.
                string result = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.objects));
                result += string.Format("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.uptoEval)));
                // secondarySelection is written as axis, the same name GeneratePreScript gives it
                // for this method.
                result += string.Format("axis = {0}\n", ScriptingHelper.GenerateSelection(initializer.secondarySelection));                
                result += GenerateOptions(initializer.options, initializer.maintainOrientation);
                ICommandInfo commandInfo = initializer.CommandInfo;
                string bodyTargetName = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
                result += string.Format("result = Move.RadiallyAboutAxisUpTo(selection, axis, upToSelection, options{0})\n", bodyTargetName);
                return result;
            }            
            // MethodID values without a branch record nothing.
            return null;
        }
    }

}
