/*
 * Turns a recorded transform command into script text. GeneratePreScript stores ready-made lines
 * for the selection, the anchor, the alternative point anchor and its parent segment, and a
 * secondary selection in fields. GenerateScript then joins those lines with axis, direction or
 * hinge lines and one final Move call, chosen by MethodId. GenerateOptions builds the MoveOptions
 * block that each of those calls takes. GenerateScript returns null when recording is off, when
 * the MethodId matches no branch, or when a branch cannot map the move type to a frame direction.
 * The fields are assigned only in GeneratePreScript, so a field it skips keeps the value an
 * earlier call stored.
 */
using System.Globalization;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting.Commands;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using SectionMode = OblaLio.UserInterface.SectionMode;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class TransformScriptGenerator : ScriptGenerator<TransformCommandInitializer>
    {
        private IFrame preFrame;
        /// <summary>
        /// Line that binds secondarySelection to the first user-set direction evaluation; the
        /// aligned-to axis and direction calls read it.
        /// </summary>
        private string userSetDirectionSecondarySelection;
        
        /// <summary>
        /// Line that binds the script variable anchor to the anchor evaluation.
        /// </summary>
        private string anchorString;
        
        /// <summary>
        /// Binds anchor to the point anchor itself. The next field binds the same variable to the
        /// point's parent segment, so whichever of the two is appended last decides what anchor
        /// means in the script.
        /// </summary>
        private string altAnchorString;
        private string altAnchorParentString;
        
        /// <summary>
        /// Line that binds selection to the moved objects. Every MethodId branch appends it first,
        /// because every final Move call passes selection.
        /// </summary>
        private string selectionString;

        /// <summary>
        /// Writes a line only when the flag has its non-routine value (true for patterns, detach,
        /// maintain orientation and copy; false for the three maintain-relationship flags), or for
        /// every flag when verbose recording is on. Example: with verbose off, Copy true and all
        /// else routine, the result is the MoveOptions line plus one options.Copy line.
        /// </summary>
        private static string GenerateOptions(TransformCommandOptions transformOptions, bool maintainOrientation)
        {
            string output = "options = MoveOptions()\n";

            // ScriptingContext is read here without a null check; GenerateScript calls this method
            // only after it has checked that the context exists.
            if (transformOptions.PatternOptions.CopyAsPattern || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                output += string.Format("options.CreatePatterns = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.PatternOptions.CopyAsPattern));

            if (transformOptions.MoveProtrusionExperiment || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                output += string.Format("options.DetachFirst = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.MoveProtrusionExperiment));

            if (maintainOrientation || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                output += string.Format("options.MaintainOrientation = {0}\n", ScriptingHelper.GenerateCodeForParameter(maintainOrientation));

            // The three maintain-relationship flags are inverted compared with the ones above:
            // each is written only when it is false, unless verbose recording is on.
            if (!transformOptions.ModificationOptions.MaintainMirrorRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                output += string.Format("options.MaintainMirrorRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.ModificationOptions.MaintainMirrorRelationships));

            if (!transformOptions.ModificationOptions.MaintainConnectivity || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                output += string.Format("options.MaintainConnectivity = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.ModificationOptions.MaintainConnectivity));

            if (!transformOptions.ModificationOptions.MaintainOffsetRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                output += string.Format("options.MaintainOffsetRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.ModificationOptions.MaintainOffsetRelationships));

            if (transformOptions.Copy || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                output += string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.Copy));

            return output;
        }

        /// <summary>
        /// Each field is set only when its flag and its data are both present. Otherwise it keeps
        /// its earlier value, which is null at first and adds nothing when concatenated into the
        /// output.
        /// </summary>
        public override void GeneratePreScript(TransformCommandInitializer initializer)
        {
            // Only the first user-set direction evaluation is recorded, even when there are
            // several.
            if (initializer.userSetDirection && initializer.UserSetDirectionEvals.Any())
            {
                userSetDirectionSecondarySelection = string.Format("secondarySelection = {0}\n", ScriptingHelper.GenerateSelection(
                    CollectionHelper.Collection<IEvaluation>(initializer.UserSetDirectionEvals.First())));
            }

            if (initializer.useAnchor && initializer.anchorEval != null)
            {
                anchorString = string.Format("anchor = {0}\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection<IEvaluation>(initializer.anchorEval)));
            }

            // pointAnchor must be non-null here because its Parent is read for the second line.
            if (initializer.useAltAnchor && initializer.pointAnchor != null)
            {
                altAnchorString = string.Format("anchor = {0}\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection<ISegmentPoint>(initializer.pointAnchor)));
                // The parent-segment line is used where the script gets an axis or a direction
                // from the segment rather than from the point, as in the GetAxis and GetDirection
                // branches.
                altAnchorParentString = string.Format("anchor = {0}\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection<ISegment>(initializer.pointAnchor.Parent)));
            }

            // When objects is null or empty, selectionString keeps its earlier value.
            if (initializer.objects != null && initializer.objects.Any())
            {
                selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.objects));
            }
         }

        public override string GenerateScript(TransformCommandInitializer initializer)
        {
            // With no scripting context, or with recording disabled, the caller gets no script at
            // all.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            string output = string.Empty;

            // Sketch mode means a section mode is on and a section plane exists. It controls the
            // one-off plane line and whether Translate2D writes a direction2D line.
            bool isInSketchMode = InteractionWindow.ActiveWindow.SectionMode != SectionMode.Off && InteractionWindow.ActiveWindow.SectionPlane != null;

            if (isInSketchMode)
            {
                // HasRecordedSketch is set after the plane line is written, so later commands in
                // the same context do not write it again.
                if (!Session.Current.ScriptingContext.HasRecordedSketch)
                {
                    // Sketch section mode writes a sketch-plane call; any other mode that is not
                    // Off writes a section-plane call.
                    output = InteractionWindow.ActiveWindow.SectionMode == SectionMode.Sketch ? 
                        "ViewHelper.SetSketchPlane(" : "ViewHelper.SetSectionPlane(";

                    output += string.Format("{0})\n", ScriptingHelper.GenerateCodeForParameter(InteractionWindow.ActiveWindow.SectionPlane));

                    Session.Current.ScriptingContext.HasRecordedSketch = true;
                }
            }

            // Only the RadialMove branch reads this, to choose between a radial rotation and a
            // radial translation.
            TransformType moveTypeExternal = TransformTypeHelper.GetExternal(initializer.moveType);

            if (initializer.MethodId == TransformCommandMethodId.Rotate)
            {
                output += selectionString;
                
                // With a direction match, the axis comes from the geometry through a Move helper.
                // Without one, it is built as a line through an anchor point along a frame
                // direction.
                if (initializer.directionMatch)
                {
                    if (initializer.userSetDirection)
                    {
                        // The precedence is alternative anchor, then anchor, then objects. If none
                        // of the three flags is set, this branch writes no axis line.
                        if (initializer.useAltAnchor)
                        {
                            output += altAnchorString;
                            output += userSetDirectionSecondarySelection;
                            // The aligned form binds anchor to the point itself, while the GetAxis
                            // form below uses the point's parent segment.
                            output += "axis = Move.GetAxisAlignedTo(anchor,secondarySelection)\n";
                        }
                        else if (initializer.useAnchor)
                        {
                            output += anchorString;
                            output += userSetDirectionSecondarySelection;
                            output += "axis = Move.GetAxisAlignedTo(anchor,secondarySelection)\n";
                        }
                        else if (initializer.useObjects)
                        {
                            output += userSetDirectionSecondarySelection;
                            output += "axis = Move.GetAxisAlignedTo(selection,secondarySelection)\n";
                        }
                    }
                    else
                    {
                        // When useHandleAxis is set, this adds the external handle axis as an
                        // extra argument, giving Move.GetAxis(anchor, <handle axis>); otherwise it
                        // is an empty string and the call takes one argument.
                        string handleAxisParam = initializer.useHandleAxis
                            ? string.Format(", {0}", ScriptingHelper.GenerateCodeForParameter(HandleAxisTypeHelper.GetExternal(initializer.handleAxis)))
                            : string.Empty;

                        if (initializer.useAltAnchor)
                        {
                            output += altAnchorParentString;
                            output += "axis = Move.GetAxis(anchor" + handleAxisParam + ")\n";
                        }
                        else if (initializer.useAnchor)
                        {
                            output += anchorString;
                            output += "axis = Move.GetAxis(anchor" + handleAxisParam + ")\n";
                        }
                        else if (initializer.useObjects)
                        {
                            output += "axis = Move.GetAxis(selection" + handleAxisParam + ")\n";
                        }
                    }
                }
                else
                {
                    if (initializer.useAltAnchor)
                    {
                        output += altAnchorString;
                        output += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                    }
                    else if (initializer.useAnchor)
                    {
                        output += anchorString;
                        output += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                    }
                    else if (initializer.useObjects)
                    {
                        output += "anchorPoint = Move.GetAnchorPoint(selection)\n";
                    }
                    else
                    {
                        // With no anchor and no objects, the frame origin is written as a literal
                        // point.
                        output += string.Format("anchorPoint = {0}\n",
                            ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin));
                    }

                    Direction vec;
                    // Rotate accepts only the axis move types; for example YAxis picks frame.DirY.
                    // Any other type returns null and drops the whole script, even though
                    // HasRecordedSketch may already have been set.
                    switch (initializer.moveType)
                    {
                        case MoveType.XAxis:
                            vec = initializer.frame.DirX;
                            break;
                        case MoveType.YAxis:
                            vec = initializer.frame.DirY;
                            break;
                        case MoveType.ZAxis:
                            vec = initializer.frame.DirZ;
                            break;
                        default:
                            return null;
                    }

                    output += string.Format("axis = Line.Create(anchorPoint, {0})\n", ScriptingHelper.GenerateCodeForParameter(vec));
                }

                // The options block is written after the axis lines and before the Rotate call
                // that uses it.
                output += GenerateOptions(initializer.options, initializer.maintainOrientation);
                
                ICommandInfo commandInfo = initializer.CommandInfo;
                // The command info name becomes an optional trailing argument; a null CommandInfo
                // adds nothing.
                string commandInfoScript = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
                // The amount is formatted as an angle here, and as a length in the translate
                // branches.
                output += string.Format("result = Move.Rotate(selection, axis, {0}, options{1})\n",
                    ScriptingHelper.GenerateCodeForAngle(initializer.distanceOrAngle), commandInfoScript);
                
                return output;
            }
            // Mirrors Rotate but writes a direction instead of an axis.
            if (initializer.MethodId == TransformCommandMethodId.Translate)
            {
                output += selectionString;

                if (initializer.directionMatch)
                {
                    if (initializer.userSetDirection)
                    {
                        if (initializer.useAltAnchor)
                        {
                            output += altAnchorString;
                            output += userSetDirectionSecondarySelection;
                            output += "direction = Move.GetDirectionAlignedTo(anchor, secondarySelection)\n";
                        }
                        else if (initializer.useAnchor)
                        {
                            output += anchorString;
                            output += userSetDirectionSecondarySelection;
                            output += "direction = Move.GetDirectionAlignedTo(anchor, secondarySelection)\n";
                        }
                        else if (initializer.useObjects)
                        {
                            output += userSetDirectionSecondarySelection;
                            output += "direction = Move.GetDirectionAlignedTo(selection, secondarySelection)\n";
                        }
                    }
                    else
                    {
                        string handleAxisParam = initializer.useHandleAxis
                            ? string.Format(", {0}", ScriptingHelper.GenerateCodeForParameter(HandleAxisTypeHelper.GetExternal(initializer.handleAxis)))
                            : string.Empty;

                        if (initializer.useAltAnchor)
                        {
                            output += altAnchorParentString;
                            output += "direction = Move.GetDirection(anchor" + handleAxisParam + ")\n";
                        }
                        else if (initializer.useAnchor)
                        {
                            output += anchorString;
                            output += "direction = Move.GetDirection(anchor" + handleAxisParam + ")\n";
                        }
                        else if (initializer.useObjects)
                        {
                            output += "direction = Move.GetDirection(selection" + handleAxisParam + ")\n";
                        }
                    }
                }
                else
                {
                    Direction vec;
                    // Translate accepts only the plane move types (XPlane picks DirX, and so on);
                    // axis types return null.
                    switch (initializer.moveType)
                    {
                        case MoveType.XPlane:
                            vec = initializer.frame.DirX;
                            break;
                        case MoveType.YPlane:
                            vec = initializer.frame.DirY;
                            break;
                        case MoveType.ZPlane:
                            vec = initializer.frame.DirZ;
                            break;
                        default:
                            return null;
                    }

                    output += string.Format("direction = {0}\n", ScriptingHelper.GenerateCodeForParameter(vec));
                }

                ICommandInfo commandInfo = initializer.CommandInfo;
                string commandInfoScript = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
                output += GenerateOptions(initializer.options, initializer.maintainOrientation);
                output += string.Format("result = Move.Translate(selection, direction, {0}, options{1})\n",
                    ScriptingHelper.GenerateCodeForLength(initializer.distanceOrAngle), commandInfoScript);
                return output;
            }
            // Translate2D has no user-set direction case. Its alternative anchor uses the point
            // itself, not the parent segment as the 3D GetDirection branch does.
            if (initializer.MethodId == TransformCommandMethodId.Translate2D)
            {
                output += selectionString;

                if (initializer.directionMatch)
                {
                    string handleAxisParam = initializer.useHandleAxis
                        ? string.Format(", {0}", ScriptingHelper.GenerateCodeForParameter(HandleAxisTypeHelper.GetExternal(initializer.handleAxis)))
                        : string.Empty;

                    if (initializer.useAltAnchor)
                    {
                        output += altAnchorString;
                        output += "direction2D = Move.GetDirection2D(anchor" + handleAxisParam + ")\n";
                    }
                    else if (initializer.useAnchor)
                    {
                        output += anchorString;
                        output += "direction2D = Move.GetDirection2D(anchor" + handleAxisParam + ")\n";
                    }
                    else if (initializer.useObjects)
                    {
                        output += "direction2D = Move.GetDirection2D(selection" + handleAxisParam + ")\n";
                    }
                }
                else
                {
                    Direction vec;
                    switch (initializer.moveType)
                    {
                        case MoveType.XPlane:
                            vec = initializer.frame.DirX;
                            break;
                        case MoveType.YPlane:
                            vec = initializer.frame.DirY;
                            break;
                        case MoveType.ZPlane:
                            vec = initializer.frame.DirZ;
                            break;
                        default:
                            return null;
                    }

                    // Outside sketch mode no direction2D line is written, though the move type has
                    // still been checked.
                    if (isInSketchMode)
                    {
                        // The frame direction is projected onto the section plane's frame by dot
                        // products. Example: plane DirX (1,0,0), DirY (0,1,0) and vec (1,0,0) give
                        // direction2D (1,0).
                        IFrame xyzframe = InteractionWindow.ActiveWindow.SectionPlane.Frame;
                        double u = Vector.Dot(vec, xyzframe.DirX);
                        double v = Vector.Dot(vec, xyzframe.DirY);
                        double w = Vector.Dot(vec, xyzframe.DirZ);
                        DirectionUV vec2D = new DirectionUV(u, v);
                        output += string.Format("direction2D = {0}\n", ScriptingHelper.GenerateCodeForParameter(vec2D));
                    }
                }

                ICommandInfo commandInfo = initializer.CommandInfo;
                string commandInfoScript = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
                output += GenerateOptions(initializer.options, initializer.maintainOrientation);
                output += string.Format("result = Move.Translate2D(selection, direction2D, {0}, options{1})\n",
                    ScriptingHelper.GenerateCodeForLength(initializer.distanceOrAngle), commandInfoScript);
                return output;
            }
            else if (initializer.MethodId == TransformCommandMethodId.Rotate2D)
            {
                // Rotate2D turns about a hinge point given in the section plane's 2D coordinates.
                output += selectionString;

                if (initializer.useAltAnchor)
                {
                    output += altAnchorString;
                    output += "hingePoint = Move.GetAnchorPoint2D(anchor)\n";
                }
                else if (initializer.useAnchor)
                {
                    output += anchorString;
                    output += "hingePoint = Move.GetAnchorPoint2D(anchor)\n";
                }
                else if (initializer.useObjects)
                {
                    output += "hingePoint = Move.GetAnchorPoint2D(selection)\n";
                }
                else
                {
                    // The frame origin is projected onto the section plane and its surface U,V
                    // parameters are used as the hinge. This reads SectionPlane without a null
                    // check, so this path needs a section plane to be set.
                    ISurfaceEvaluation ev = InteractionWindow.ActiveWindow.SectionPlane.ProjectPoint(initializer.frame.Origin);
                    Point2D point2d = Point2D.Create(ev.Param.U, ev.Param.V);
                    output += string.Format("hingePoint = {0}\n", ScriptingHelper.GenerateCodeForParameter(point2d));
                }
                output += GenerateOptions(initializer.options, initializer.maintainOrientation);
                ICommandInfo commandInfo = initializer.CommandInfo;
                string commandInfoScript = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
                output += string.Format("result = Move.Rotate2D(selection, hingePoint, {0}, options{1})\n",
                    ScriptingHelper.GenerateCodeForAngle(initializer.distanceOrAngle), commandInfoScript);
                return output;
            }
            else if (initializer.MethodId == TransformCommandMethodId.MoveAlongTrajectory)
            {
                output += selectionString;
                // The trajectory is the secondary selection.
                output += string.Format("trajectory = {0}\n", ScriptingHelper.GenerateSelection(initializer.secondarySelection));
                output += GenerateOptions(initializer.options, initializer.maintainOrientation);
                ICommandInfo commandInfo = initializer.CommandInfo;
                string commandInfoScript = commandInfo == null ? string.Empty : ", " + commandInfo.Name;

                if (initializer.useObjects)
                {
                    // The invariant culture makes alongParam always use '.' as its decimal
                    // separator, whatever the current locale.
                    output += string.Format(CultureInfo.InvariantCulture, "result = Move.AlongTrajectory(selection, trajectory, {0}, options{1})\n",
                        initializer.alongParam, commandInfoScript);
                    return output;
                }
                else
                {
                    // Without useObjects, an explicit move frame is built from the frame origin,
                    // DirX and DirY and passed as an extra argument.
                    output += string.Format("moveFrame = Frame.Create({0}, {1}, {2})\n",
                        ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin),
                        ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX),
                        ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY));
                    output += string.Format(CultureInfo.InvariantCulture, "result = Move.AlongTrajectory(selection, trajectory, {0}, options, moveFrame{1})\n",
                        initializer.alongParam, commandInfoScript);
                    return output;
                }
            }
            else if (initializer.MethodId == TransformCommandMethodId.RadialMove)
            {
                // A radial rotation needs localAxis; a radial translation needs anchorPoint and
                // direction. Later steps branch on this flag to write the right pair.
                bool isRadialRotation = moveTypeExternal == TransformType.RotateX
                    || moveTypeExternal == TransformType.RotateY
                    || moveTypeExternal == TransformType.RotateZ;

                output += selectionString;
                // The radial axis is the secondary selection, written for both radial kinds.
                output += string.Format("radialAxis = {0}\n", ScriptingHelper.GenerateSelection(initializer.secondarySelection));

                if (initializer.directionMatch)
                {
                    if (initializer.useAltAnchor)
                    {
                        if (isRadialRotation)
                        {
                            if (initializer.userSetDirection)
                            {
                                output += altAnchorString;
                                output += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                                output += userSetDirectionSecondarySelection;
                                output += "direction = Move.GetDirectionAlignedTo(anchor, secondarySelection)\n";
                                // The local axis runs through the anchor point along the aligned
                                // direction.
                                output += "localAxis = Line.Create(anchorPoint, direction)\n";
                            }
                            else
                            {
                                output += altAnchorParentString;
                                output += "localAxis = Move.GetAxis(anchor)\n";
                            }
                        }
                        else
                        {
                            if (initializer.userSetDirection)
                            {
                                output += altAnchorString;
                                output += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                                output += userSetDirectionSecondarySelection;
                                output += "direction = Move.GetDirectionAlignedTo(anchor, secondarySelection)\n";
                            }
                            else
                            {
                                output += altAnchorString;
                                output += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                                // anchor stays bound to the point for the anchor point, while the
                                // direction is taken from an inline selection of the parent
                                // segment, so anchor never has to be bound again.
                                output += string.Format("direction = Move.GetDirection({0})\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection<ISegment>(initializer.pointAnchor.Parent)));
                            }
                        }
                    }
                    else if (initializer.useAnchor)
                    {
                        if (isRadialRotation)
                        {
                            if (initializer.userSetDirection)
                            {
                                output += anchorString;
                                output += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                                output += userSetDirectionSecondarySelection;
                                output += "direction = Move.GetDirectionAlignedTo(anchor, secondarySelection)\n";
                                output += "localAxis = Line.Create(anchorPoint, direction)\n";
                            }
                            else
                            {
                                output += anchorString;
                                output += "localAxis = Move.GetAxis(anchor)\n";
                            }
                        }
                        else
                        {
                            if (initializer.userSetDirection)
                            {
                                output += anchorString;
                                output += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                                output += userSetDirectionSecondarySelection;
                                output += "direction = Move.GetDirectionAlignedTo(anchor, secondarySelection)\n";
                            }
                            else
                            {
                                output += anchorString;
                                output += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                                // Here both the point and the direction come from the same anchor
                                // evaluation.
                                output += "direction = Move.GetDirection(anchor)\n";
                            }
                        }
                    }
                    else if (initializer.useObjects)
                    {
                        if (isRadialRotation)
                        {
                            if (initializer.userSetDirection)
                            {
                                output += "anchorPoint = Move.GetAnchorPoint(selection)\n";
                                output += userSetDirectionSecondarySelection;
                                output += "direction = Move.GetDirectionAlignedTo(selection, secondarySelection)\n";
                                output += "localAxis = Line.Create(anchorPoint, direction)\n";
                            }
                            else
                            {
                                output += "localAxis = Move.GetAxis(selection)\n";
                            }
                        }
                        else
                        {
                            if (initializer.userSetDirection)
                            {
                                output += "anchorPoint = Move.GetAnchorPoint(selection)\n";
                                output += userSetDirectionSecondarySelection;
                                output += "direction = Move.GetDirectionAlignedTo(selection, secondarySelection)\n";
                            }
                            else
                            {
                                output += "anchorPoint = Move.GetAnchorPoint(selection)\n";
                                output += "direction = Move.GetDirection(selection)\n";
                            }
                        }
                    }
                }
                else
                {
                    Direction vec;
                    // Radial moves accept both plane and axis types, so XPlane and XAxis both pick
                    // DirX.
                    switch (initializer.moveType)
                    {
                        case MoveType.XPlane:
                        case MoveType.XAxis:
                            vec = initializer.frame.DirX;
                            break;
                        case MoveType.YPlane:
                        case MoveType.YAxis:
                            vec = initializer.frame.DirY;
                            break;
                        case MoveType.ZPlane:
                        case MoveType.ZAxis:
                            vec = initializer.frame.DirZ;
                            break;
                        default:
                            return null;
                    }

                    // The direction is written before the anchor point so that the later localAxis
                    // line can use both.
                    output += string.Format("direction = {0}\n", ScriptingHelper.GenerateCodeForParameter(vec));

                    if (initializer.useAltAnchor)
                    {
                        // The anchor selections are written inline here instead of through the
                        // stored anchor lines, so the anchor variable is not bound in this path.
                        output += string.Format("anchorPoint = Move.GetAnchorPoint({0})\n",
                            ScriptingHelper.GenerateSelection(CollectionHelper.Collection<ISegmentPoint>(initializer.pointAnchor)));
                    }
                    else if (initializer.useAnchor)
                    {
                        output += string.Format("anchorPoint = Move.GetAnchorPoint({0})\n",
                            ScriptingHelper.GenerateSelection(CollectionHelper.Collection<IEvaluation>(initializer.anchorEval)));
                    }
                    else if (initializer.useObjects)
                    {
                        output += "anchorPoint = Move.GetAnchorPoint(selection)\n";
                    }
                    else
                    {
                        output += string.Format("anchorPoint = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin));
                    }

                    if (isRadialRotation)
                    {
                        output += "localAxis = Line.Create(anchorPoint, direction)\n";
                    }
                }

                output += GenerateOptions(initializer.options, initializer.maintainOrientation);
                ICommandInfo commandInfo = initializer.CommandInfo;
                string commandInfoScript = commandInfo == null ? string.Empty : ", " + commandInfo.Name;

                // The rotation passes localAxis with an angle; the translation passes anchorPoint
                // and direction with a length.
                if (isRadialRotation)
                {
                    output += string.Format("result = Move.RotateRadiallyAboutAxis(selection, radialAxis, localAxis, {0}, options{1})\n",
                        ScriptingHelper.GenerateCodeForAngle(initializer.distanceOrAngle), commandInfoScript);
                }
                else
                {
                    output += string.Format("result = Move.TranslateRadiallyAboutAxis(selection, radialAxis, anchorPoint, direction, {0}, options{1})\n",
                        ScriptingHelper.GenerateCodeForLength(initializer.distanceOrAngle), commandInfoScript);
                }
                return output;
            }
            // A MethodId that matches none of the branches gives no script.
            return null;
        }
    }
}
