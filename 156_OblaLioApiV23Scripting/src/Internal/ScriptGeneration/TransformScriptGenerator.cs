/*
 * Turns a finished move, rotate, mirror, dimension or trajectory transform into script text that
 * repeats the operation through Move calls. GeneratePreScript runs first on an initializer. It
 * stores ready-made assignment lines in instance fields: selection, mirror plane, reference,
 * anchor, the point anchor and its parent, and the secondary selection. It also sets a
 * dimension-driven flag. GenerateScript then reads those fields and picks a branch by revolve
 * axis, mirror plane and MethodId; each branch writes assignments for the variables its final call
 * needs, then an options block from GenerateOptions, then one result = Move line. GenerateScript
 * returns null when recording is off, or when no branch handles the method id or move type.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Selection = OblaLio.Api.V23.Scripting.Selection;
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// GenerateScript reads fields that GeneratePreScript set, so the two are called in that order
    /// for the same initializer. The emitted lines refer to the script variables selection, anchor,
    /// secondarySelection, mirrorPlane and reference by those exact names.
    /// </summary>
    public class TransformScriptGenerator : ScriptGenerator<TransformCommandInitializer>
    {
        #region PreGeneration
        
        /// <summary>
        /// Script line binding secondarySelection to the first user-set direction evaluation. It is
        /// set only when userSetDirection is on and the list is non-empty, and it is placed before
        /// GetAxisAlignedTo or GetDirectionAlignedTo calls.
        /// </summary>
        private string userSetDirectionSecondarySelection;
        /// <summary>
        /// Line binding the script variable anchor to the anchor evaluation. It is set when
        /// useAnchor holds and anchorEval is not null.
        /// </summary>
        private string anchorString;
        /// <summary>
        /// Line binding anchor to the point anchor itself. It is used where the script resolves an
        /// anchor point or an aligned direction from that point.
        /// </summary>
        private string altAnchorString;
        /// <summary>
        /// Line that also binds anchor, but to the point anchor's parent object. It is used before
        /// the GetAxis and GetDirection calls that take a handle axis.
        /// </summary>
        private string altAnchorParentString;
        /// <summary>
        /// Line binding selection to the transformed objects. A mirrorPlane line and, for a kept
        /// dimension-driven translate, a reference line are appended to it, and most branches emit
        /// the whole string as one block at their start.
        /// </summary>
        private string selectionString;
        /// <summary>
        /// True only for a Translate whose distance agrees with the ruler dimension. It makes
        /// GenerateScript write Move.SetDimension instead of Move.Translate.
        /// </summary>
        private bool dimensionDriven;

        /// <summary>
        /// Builds the options = MoveOptions() block that comes before each final Move call. Each
        /// property line is written only when its value differs from the one it is tested against,
        /// or always under verbose recording. For example, with verbose off, Copy true and every
        /// other setting at its untested value, the block is the constructor line plus the single
        /// options.Copy line.
        /// </summary>
        private static string GenerateOptions(TransformCommandOptions transformOptions, bool maintainOrientation)
        {
            string options = "options = MoveOptions()\n";

            // CopyAsPattern, MoveProtrusionExperiment, maintainOrientation and Copy are written
            // when true. The three Maintain relationship flags and SnapAssociatedVertices are
            // written when false.
            if (transformOptions.PatternOptions.CopyAsPattern || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                options += string.Format("options.CreatePatterns = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.PatternOptions.CopyAsPattern));
            }
            if (transformOptions.MoveProtrusionExperiment || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                // The script property is named DetachFirst while its value comes from
                // MoveProtrusionExperiment.
                options += string.Format("options.DetachFirst = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.MoveProtrusionExperiment));
            }
            // maintainOrientation comes from the parameter, not from transformOptions, so every
            // caller passes initializer.maintainOrientation separately.
            if (maintainOrientation || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                options += string.Format("options.MaintainOrientation = {0}\n", ScriptingHelper.GenerateCodeForParameter(maintainOrientation));
            }
            if (transformOptions.ModificationOptions.MaintainMirrorRelationships == false || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                options += string.Format("options.MaintainMirrorRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.ModificationOptions.MaintainMirrorRelationships));
            }
            if (transformOptions.ModificationOptions.MaintainConnectivity == false || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                options += string.Format("options.MaintainConnectivity = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.ModificationOptions.MaintainConnectivity));
            }
            if (transformOptions.ModificationOptions.MaintainOffsetRelationships == false || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                options += string.Format("options.MaintainOffsetRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.ModificationOptions.MaintainOffsetRelationships));
            }
            if (transformOptions.Copy || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                options += string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.Copy));
            }
            if (!transformOptions.SnapAssociatedVertices || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                options += string.Format("options.SnapAssociatedVertices = {0}\n", ScriptingHelper.GenerateCodeForParameter(transformOptions.SnapAssociatedVertices));
            }
            return options;
        }

        /// <summary>
        /// First pass: stores script fragments and decides dimensionDriven. The steps run in order,
        /// so where two steps set the same local, the later one wins, as with anchorPoint.
        /// </summary>
        public override void GeneratePreScript(TransformCommandInitializer initializer)
        {
            if (initializer.userSetDirection)
            {
                // Only the first user-set direction evaluation is recorded; an empty list leaves
                // the field unset.
                if(initializer.UserSetDirectionEvals.Any())
                {
                    userSetDirectionSecondarySelection = string.Format("secondarySelection = {0}\n",
                                ScriptingHelper.GenerateSelection(initializer.UserSetDirectionEvals.First().Collection()));
                }
                
            }

            Point3D? anchorPoint = null;

            if (initializer.useAnchor && !(initializer.anchorEval == null))
            {
                anchorString = string.Format("anchor = {0}\n",
                    ScriptingHelper.GenerateSelection(initializer.anchorEval.Collection()));
                // The anchor point is resolved here, in the application, only for the dimension
                // comparison below; it is never written into the script.
                anchorPoint = Commands.Move.GetAnchorPoint(Selection.Selection.Create(
                    DocObjectGeneral.Wrap(initializer.anchorEval))).RemoveWrapper();
            }

			// This block runs after the anchor block, so when both useAnchor and useAltAnchor
			// hold, anchorPoint ends as the point anchor's own Point.
			if (initializer.useAltAnchor && !(initializer.pointAnchor == null))
            {
                altAnchorString = string.Format("anchor = {0}\n",
                    ScriptingHelper.GenerateSelection(initializer.pointAnchor.Collection()));
                // The parent line reuses the name anchor, so whichever of the two lines
                // GenerateScript emits decides what later references to anchor see.
                altAnchorParentString = string.Format("anchor = {0}\n",
                    ScriptingHelper.GenerateSelection(initializer.pointAnchor.Parent.Collection()));
                anchorPoint = initializer.pointAnchor.Point;
            }
            
            // A null or empty objects list leaves selectionString unset. Branches still
            // concatenate it, which adds nothing for a null string.
            if (initializer.objects != null && initializer.objects.Any())
            {
                selectionString = string.Format("selection = {0}\n",
                ScriptingHelper.GenerateSelection(initializer.objects));
            }
            
            // The mirror plane goes into the same fragment, so the mirror branch gets both
            // selection and mirrorPlane from one string.
            if (initializer.mirrorPlaneEval != null)
            {
                selectionString += string.Format("mirrorPlane = {0}\n",
                    ScriptingHelper.GenerateSelection(new Collection<IEvaluation> { initializer.mirrorPlaneEval }));
            }
            
            // Dimension-driven recording applies only to Translate; for any other method this
            // clears it even when the initializer flag is set.
            dimensionDriven = initializer.DimensionDriven && (initializer.MethodId == TransformCommandMethodId.Translate);

            if (dimensionDriven)
            {
                // Falls back to the objects' anchor point when neither anchor set one, so objects
                // must be non-null on this path.
                anchorPoint = anchorPoint ?? 
                    Commands.Move.GetAnchorPoint(Selection.Selection.Create(initializer.objects.Select(DocObjectGeneral.Wrap))).RemoveWrapper();
                
                Direction? dir = null;

                // Only the three axis translations give a direction. Any other moveType leaves dir
                // null, which forces dimensionDriven to false below.
                switch (initializer.moveType)
                {
                    case MoveType.TranslateAlongX:
                        dir = initializer.frame.DirX;
                        break;
                    case MoveType.TranslateAlongY:
                        dir = initializer.frame.DirY;
                        break;
                    case MoveType.TranslateAlongZ:
                        dir = initializer.frame.DirZ;
                        break;
                }

                // Distance from TransformDistanceFromRulerDimension for the anchor point, the
                // reference evaluation, the dimension and the direction; it is null when no
                // direction was found.
                double? distance = dir == null ? null : (double?)TransformDistanceFromRulerDimension.GetDistance(
                    anchorPoint.Value, initializer.ReferenceEval, initializer.Dimension, dir.Value);

                // The dimension form is kept only when that distance matches the recorded
                // distanceOrAngle under Accuracy.EqualLengths. For example, a 10 mm move whose
                // dimension also gives 10 mm keeps it and gains the reference line, while a result
                // of 12 mm falls back to a plain translate.
                if (distance.HasValue && Accuracy.EqualLengths(distance.Value, initializer.distanceOrAngle))
                {
                    // The reference line comes from the Reference object's own GenerateSelection
                    // rather than ScriptingHelper, and only here, because only SetDimension reads
                    // it.
                    selectionString += string.Format("reference = " + initializer.Reference.GenerateSelection(false) + "\n");
                }
                else
                {
                    dimensionDriven = false;
                }
            }
        }

        #endregion

        #region GenerateScript

        /// <summary>
        /// Second pass: returns the full script text, or null when nothing is to be recorded.
        /// Checks run in a fixed order: revolve axis, then mirror plane, then the section-plane
        /// prefix, then MethodId. The first two return before the section plane or the method id is
        /// looked at.
        /// </summary>
        public override string GenerateScript(TransformCommandInitializer initializer)
        {
            // With no scripting context or with recording disabled, the method returns null before
            // any stored fragment is used.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
			{
				return null;
			}

            string code = string.Empty;
            
            // A revolve axis takes precedence over MethodId. The script rotates the selection
            // about that literal axis by distanceOrAngle, formatted as an angle.
            if(initializer.revolveAxisLine != null)
            {
                code += selectionString;
                code += string.Format("axis = {0}\n",
                                                ScriptingHelper.GenerateCodeForParameter(initializer.revolveAxisLine));
                code += GenerateOptions(initializer.options, initializer.maintainOrientation);

                // The CommandInfo Name, when present, is inserted as written as a trailing
                // argument after options; with no CommandInfo the call ends at options. Every
                // branch builds this string the same way.
                string commandInfoString = (((EvalTrackerCommandInitializer)initializer).CommandInfo == null) ? string.Empty 
                    : ", " + ((OblaLio.Commands.Script.EvalTrackerCommandInitializer)initializer).CommandInfo.Name;

                code += string.Format("result = Move.Rotate(selection, axis, {0}, options{1})\n",
                        ScriptingHelper.GenerateCodeForAngle(initializer.distanceOrAngle),
                        commandInfoString);

                return code;
            }

            // Mirroring relies on selectionString already holding the mirrorPlane line from
            // GeneratePreScript, so it writes no direction or anchor lines.
            if (initializer.mirrorPlaneEval != null)
            {
                code += selectionString;
                code += GenerateOptions(initializer.options, initializer.maintainOrientation);
				
                string commandInfoString = (((EvalTrackerCommandInitializer)initializer).CommandInfo == null) ? string.Empty 
                    : ", " + ((OblaLio.Commands.Script.EvalTrackerCommandInitializer)initializer).CommandInfo.Name;
				
                code += string.Format("result = Move.MirrorEntities(selection, mirrorPlane, options{0})\n", commandInfoString);

                return code;
            }

            
            // A local window means a section mode other than None with a section plane present.
            // The unmatched Translate2D path projects its direction onto that plane only in this
            // case.
            bool isInLocalWindow = InteractionWindow.ActiveWindow.SectionMode != SectionMode.None 
                && InteractionWindow.ActiveWindow.SectionPlane != null;

            // The plane line is written at most once per scripting context: HasRecordedSketch is
            // set right after, so later scripts in the same context skip it. Body mode writes
            // SetSketchPlane and every other mode writes SetSectionPlane.
            if (isInLocalWindow && !Session.Current.ScriptingContext.HasRecordedSketch)
            {
                // code is still empty here, so the assignment starts the script with the plane
                // line.
                code = string.Format("{0}{1})\n", 
                    (InteractionWindow.ActiveWindow.SectionMode == SectionMode.Body) ? "ViewHelper.SetSketchPlane(" : "ViewHelper.SetSectionPlane(",
                            ScriptingHelper.GenerateCodeForParameter(InteractionWindow.ActiveWindow.SectionPlane));
                Session.Current.ScriptingContext.HasRecordedSketch = true;
            }

            // Only the radial branch reads transformType, where it tells rotation from
            // translation.
            TransformType transformType = initializer.moveType.GetExternal();

            // Rotate builds an axis variable, then calls Move.Rotate with distanceOrAngle
            // formatted as an angle.
            if (initializer.MethodId == TransformCommandMethodId.Rotate)
            {
                code += selectionString;

                string commandInfoString = (((EvalTrackerCommandInitializer)initializer).CommandInfo == null) ? string.Empty 
                    : ", " + ((OblaLio.Commands.Script.EvalTrackerCommandInitializer)initializer).CommandInfo.Name;

                // With directionMatch the axis is derived in the script from geometry; otherwise
                // it is built from the recorded frame.
                if (initializer.directionMatch)
                {
                    // With a user-set direction the axis is aligned to secondarySelection. It
                    // starts from the first source present in the order point anchor, anchor
                    // evaluation, objects.
                    if (initializer.userSetDirection)
                    {
                        // This binds anchor to the point itself, unlike the handle-axis case
                        // below, which binds the point's parent.
                        if (initializer.useAltAnchor)
                        {
                            code += altAnchorString;
                            code += userSetDirectionSecondarySelection;
                            code += "axis = Move.GetAxisAlignedTo(anchor,secondarySelection)\n";
                        }
                        else if (initializer.useAnchor)
                        {
                            code += anchorString;
                            code += userSetDirectionSecondarySelection;
                            code += "axis = Move.GetAxisAlignedTo(anchor,secondarySelection)\n";
                        }
                        else if (initializer.useObjects)
                        {
                            code += userSetDirectionSecondarySelection;
                            code += "axis = Move.GetAxisAlignedTo(selection,secondarySelection)\n";
                        }
                    }
                    else
                    {
                        // useHandleAxis adds the handle axis, converted with GetExternal, as a
                        // second GetAxis argument; otherwise GetAxis takes the anchor or selection
                        // alone.
                        string handleAxisString = initializer.useHandleAxis ? string.Format(", {0}", 
                            ScriptingHelper.GenerateCodeForParameter(initializer.handleAxis.GetExternal())) : string.Empty;

                        // anchor is bound to the point anchor's parent here, so GetAxis works on
                        // the parent object.
                        if(initializer.useAltAnchor)
                        {
                            code += altAnchorParentString;
                            code += "axis = Move.GetAxis(anchor" + handleAxisString + ")\n";
                        }
                        else if (initializer.useAnchor)
                        {
                            code += anchorString;
                            code += "axis = Move.GetAxis(anchor" + handleAxisString + ")\n";
                        }
                        else if (initializer.useObjects)
                        {
                            code += "axis = Move.GetAxis(selection" + handleAxisString + ")\n";
                        }
                    }
                }
                else
                {
                    // Without a direction match, the anchor point comes from the same source
                    // order. It falls back to the literal frame origin when no source flag is set.
                    if (initializer.useAltAnchor)
                    {
                        code += altAnchorString;
                        code += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                    }
                    else if (initializer.useAnchor)
                    {
                        code += anchorString;
                        code += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                    }
                    else if (initializer.useObjects)
                    {
                        code += "anchorPoint = Move.GetAnchorPoint(selection)\n";
                    }
                    else
                    {
                        code += string.Format("anchorPoint = {0}\n",
                                            ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin));
                    }

                    // The axis passes through anchorPoint along the frame axis named by moveType.
                    // A translation moveType reaching Rotate returns null, so nothing is recorded.
                    switch (initializer.moveType)
                    {
                        case MoveType.RotateX:
                            code += string.Format("axis = Line.Create(anchorPoint, {0})\n",
                                                    ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX));
                            break;
                        case MoveType.RotateY:
                            code += string.Format("axis = Line.Create(anchorPoint, {0})\n",
                                                    ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY));
                            break;
                        case MoveType.RotateZ:
                            code += string.Format("axis = Line.Create(anchorPoint, {0})\n",
                                                    ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirZ));
                            break;
                        default:
                            return null;
                    }
                }

                // Options are written after the axis lines and right before the Rotate call that
                // reads options.
                code += GenerateOptions(initializer.options, initializer.maintainOrientation);

                code += string.Format("result = Move.Rotate(selection, axis, {0}, options{1})\n",
                                                ScriptingHelper.GenerateCodeForAngle(initializer.distanceOrAngle),
                                                commandInfoString);

                return code;
            }

            else if (initializer.MethodId == TransformCommandMethodId.Translate)
            {
                // Translate follows the Rotate layout but builds a direction variable. It ends in
                // SetDimension instead of Translate when dimensionDriven survived the earlier
                // check.
                code += selectionString;

                string commandInfoString = (((EvalTrackerCommandInitializer)initializer).CommandInfo == null) ? string.Empty 
                    : ", " + ((OblaLio.Commands.Script.EvalTrackerCommandInitializer)initializer).CommandInfo.Name;

                if (initializer.directionMatch)
                {
                    // An aligned direction uses the same source order as the aligned rotate axis:
                    // point anchor, anchor evaluation, objects.
                    if (initializer.userSetDirection)
                    {
                        if (initializer.useAltAnchor)
                        {
                            code += altAnchorString;
                            code += userSetDirectionSecondarySelection;
                            code += "direction = Move.GetDirectionAlignedTo(anchor, secondarySelection)\n";
                        }
                        else if (initializer.useAnchor)
                        {
                            code += anchorString;
                            code += userSetDirectionSecondarySelection;
                            code += "direction = Move.GetDirectionAlignedTo(anchor, secondarySelection)\n";
                        }
                        else if (initializer.useObjects)
                        {
                            code += userSetDirectionSecondarySelection;
                            code += "direction = Move.GetDirectionAlignedTo(selection, secondarySelection)\n";
                        }
                    }
                    else
                    {
                        // The handle-axis argument works as in the Rotate branch; the point
                        // anchor's parent is bound to anchor below.
                        string handleAxisString = initializer.useHandleAxis ? string.Format(", {0}", 
                            ScriptingHelper.GenerateCodeForParameter(initializer.handleAxis.GetExternal())) : string.Empty;
                        
                        if (initializer.useAltAnchor)
                        {
                            code += altAnchorParentString;
                            code += "direction = Move.GetDirection(anchor" + handleAxisString + ")\n";
                        }
                        else if (initializer.useAnchor)
                        {
                            code += anchorString;
                            code += "direction = Move.GetDirection(anchor" + handleAxisString + ")\n";
                        }
                        else if (initializer.useObjects)
                        {
                            code += "direction = Move.GetDirection(selection" + handleAxisString + ")\n";
                        }
                    }
                }
                else
                {
                    // An unmatched direction is the literal frame axis for the moveType; rotate
                    // move types return null here.
                    switch (initializer.moveType)
                    {
                        case MoveType.TranslateAlongX:
                            code += string.Format("direction = {0}\n",
                                                ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX));
                            break;
                        case MoveType.TranslateAlongY:
                            code += string.Format("direction = {0}\n",
                                                    ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY));
                            break;
                        case MoveType.TranslateAlongZ:
                            code += string.Format("direction = {0}\n",
                                                    ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirZ));
                            break;
                        default:
                            return null;
                    }
                }

                // This is the value left after GeneratePreScript's distance check, so it is true
                // only when that check kept it.
                if(dimensionDriven)
                {
                    // When an anchor exists, SetDimension takes anchor between the length and
                    // reference; otherwise the form without anchor is written.
                    if (initializer.useAltAnchor && !(initializer.pointAnchor == null) ||
                        initializer.useAnchor && !(initializer.anchorEval == null))
                    {
                        // With directionMatch, the direction lines above already bound anchor to
                        // the point, its parent or the evaluation. Without it nothing has, so the
                        // anchor line is added here, preferring the point anchor.
                        if(!initializer.directionMatch)
                        {
                            code += initializer.useAltAnchor && !(initializer.pointAnchor == null) ? altAnchorString : anchorString;
                        }

                        code += GenerateOptions(initializer.options, initializer.maintainOrientation);
                        // The length passed is initializer.Dimension rather than distanceOrAngle;
                        // the earlier check found the two equal within tolerance.
                        code += string.Format("result = Move.SetDimension(selection, direction, " + ScriptingHelper.GenerateCodeForLength(initializer.Dimension) + ", anchor, reference, options" + commandInfoString + ")\n");
                    }
                    else
                    {
                        code += GenerateOptions(initializer.options, initializer.maintainOrientation);
                        code += string.Format("result = Move.SetDimension(selection, direction, " + ScriptingHelper.GenerateCodeForLength(initializer.Dimension) + ", reference, options" + commandInfoString + ")\n");
                    }                    
                }
                else
                {
                    code += GenerateOptions(initializer.options, initializer.maintainOrientation);
                    // A plain translation by distanceOrAngle, formatted as a length.
                    code += string.Format("result = Move.Translate(selection, direction, {0}, options{1})\n",
                                                ScriptingHelper.GenerateCodeForLength(initializer.distanceOrAngle),
                                                commandInfoString);
                }
                return code;
            }

            else if (initializer.MethodId == TransformCommandMethodId.Translate2D)
            {
                // Translate2D works in section-plane coordinates and calls Move.Translate2D with a
                // direction2D variable.
                code += selectionString;

                string commandInfoString = (((EvalTrackerCommandInitializer)initializer).CommandInfo == null) ? string.Empty 
                    : ", " + ((OblaLio.Commands.Script.EvalTrackerCommandInitializer)initializer).CommandInfo.Name;

                if (initializer.directionMatch)
                {
                    // A matched direction comes from GetDirection2D on the point anchor, the
                    // anchor evaluation or the selection. Unlike the 3D branches, the point itself
                    // is bound rather than its parent.
                    string handleAxisString = initializer.useHandleAxis ? string.Format(", {0}", 
                        ScriptingHelper.GenerateCodeForParameter(initializer.handleAxis.GetExternal())) : string.Empty;

                    if(initializer.useAltAnchor)
                    {
                        code += altAnchorString;
                        code += "direction2D = Move.GetDirection2D(anchor" + handleAxisString + ")\n";
                    }
                    else if (initializer.useAnchor)
                    {
                        code += anchorString;
                        code += "direction2D = Move.GetDirection2D(anchor" + handleAxisString + ")\n";
                    }
                    else if (initializer.useObjects)
                    {
                        code += "direction2D = Move.GetDirection2D(selection" + handleAxisString + ")\n";
                    }
                }
                else
                {
                    // The frame axis chosen by moveType is the 3D direction to project; rotate
                    // move types return null.
                    Direction translateDirection;

                    switch (initializer.moveType)
                    {
                        case MoveType.TranslateAlongX:
                            translateDirection = initializer.frame.DirX;
                            break;
                        case MoveType.TranslateAlongY:
                            translateDirection = initializer.frame.DirY;
                            break;
                        case MoveType.TranslateAlongZ:
                            translateDirection = initializer.frame.DirZ;
                            break;
                        default:
                            return null;
                    }

                    // The 2D direction is the dot product of the 3D direction with the section
                    // frame's X and Y axes. For example, against DirX (1,0,0) and DirY (0,1,0),
                    // direction (0.6,0.8,0) gives (0.6,0.8) and (0,0,1) gives (0,0). Outside a
                    // local window no direction2D line is written.
                    if(isInLocalWindow)
                    {
                        IFrame sectionFrame = InteractionWindow.ActiveWindow.SectionPlane.Frame;
                        double u = Vector.Dot(translateDirection, sectionFrame.DirX);
                        double v = Vector.Dot(translateDirection, sectionFrame.DirY);

                        DirectionUV direction2D = new DirectionUV(u, v);
                        code += string.Format("direction2D = {0}\n",
                                            ScriptingHelper.GenerateCodeForParameter(direction2D));
                    }
                }
                code += GenerateOptions(initializer.options, initializer.maintainOrientation);

                code += string.Format("result = Move.Translate2D(selection, direction2D, {0}, options{1})\n",
                    ScriptingHelper.GenerateCodeForLength(initializer.distanceOrAngle),
                    commandInfoString);

                return code;
            }

            else if (initializer.MethodId == TransformCommandMethodId.Rotate2D)
            {
                // Rotate2D needs a hingePoint in section-plane coordinates and rotates by
                // distanceOrAngle, formatted as an angle.
                code += selectionString;
                

                // The hinge source order is point anchor, anchor evaluation, objects, and the
                // script resolves it with GetAnchorPoint2D.
                if (initializer.useAltAnchor)
                {
                    code += altAnchorString;
                    code += "hingePoint = Move.GetAnchorPoint2D(anchor)\n";
                }
                else if (initializer.useAnchor)
                {
                    code += anchorString;
                    code += "hingePoint = Move.GetAnchorPoint2D(anchor)\n";
                }
                else if (initializer.useObjects)
                {
                    code += "hingePoint = Move.GetAnchorPoint2D(selection)\n";
                }

                else
                {
                    // Fallback: the frame origin is projected onto the active section plane, and
                    // its surface parameters U and V become the literal hinge point. This path
                    // reads SectionPlane directly.
                    ISurfaceEvaluation evaluation = InteractionWindow.ActiveWindow.SectionPlane.ProjectPoint(initializer.frame.Origin);
                    Point2D anchor = Point2D.Create(evaluation.Param.U, evaluation.Param.V);
                    code += string.Format("hingePoint = {0}\n",
                                            ScriptingHelper.GenerateCodeForParameter(anchor));
                }
                code += GenerateOptions(initializer.options, initializer.maintainOrientation);
                

                string commandInfoString = (((EvalTrackerCommandInitializer)initializer).CommandInfo == null) ? string.Empty 
                    : ", " + ((OblaLio.Commands.Script.EvalTrackerCommandInitializer)initializer).CommandInfo.Name;

                code += string.Format("result = Move.Rotate2D(selection, hingePoint, {0}, options{1})\n",
                                                ScriptingHelper.GenerateCodeForAngle(initializer.distanceOrAngle),
                                                commandInfoString);

                return code;
            }

            else if (initializer.MethodId == TransformCommandMethodId.AlongTrajectory)
            {
                // AlongTrajectory moves the selection along the trajectory bound from
                // secondarySelection, by alongParam.
                code += selectionString;
                code += string.Format("trajectory = {0}\n",
                                    ScriptingHelper.GenerateSelection(initializer.secondarySelection));
                code += GenerateOptions(initializer.options, initializer.maintainOrientation);

                string commandInfoString = (((EvalTrackerCommandInitializer)initializer).CommandInfo == null) ? string.Empty 
                    : ", " + ((OblaLio.Commands.Script.EvalTrackerCommandInitializer)initializer).CommandInfo.Name;

                if (initializer.useObjects)
                {
                    // alongParam is formatted with the invariant culture, not the length
                    // or angle helpers.
                    code += string.Format(CultureInfo.InvariantCulture, "result = Move.AlongTrajectory(selection, trajectory, {0}, options{1})\n",
                                        initializer.alongParam, commandInfoString);
                }

                else
                {
                    // Without useObjects the move is made relative to a frame built from the
                    // recorded origin and X and Y directions, which is passed after options.
                    code += string.Format("moveFrame = Frame.Create({0}, {1}, {2})\n",
                                        ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin),
                                        ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX),
                                        ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY));

                    code += string.Format(CultureInfo.InvariantCulture, "result = Move.AlongTrajectory(selection, trajectory, {0}, options, moveFrame{1})\n",
                                        initializer.alongParam, commandInfoString);
                }
                return code;
            }

            else if (initializer.MethodId == TransformCommandMethodId.RotateRadiallyAboutAxis)
            {
                // rotate is true for the three rotate transform types; every other type takes the
                // translate path, which ends in TranslateRadiallyAboutAxis.
                bool rotate = transformType == TransformType.RotateX || transformType == TransformType.RotateY || transformType == TransformType.RotateZ;

                code += selectionString;
                // radialAxis is bound from secondarySelection in every case of this branch.
                code += string.Format("radialAxis = {0}\n",
                                    ScriptingHelper.GenerateSelection(initializer.secondarySelection));

                // With directionMatch the source order is point anchor, anchor evaluation,
                // objects, and each source then splits on rotate and userSetDirection. Rotation
                // needs localAxis; translation needs anchorPoint and direction.
                if (initializer.directionMatch)
                {
                    if (initializer.useAltAnchor)
                    {
                        if (rotate)
                        {
                            // An aligned rotation builds localAxis from the anchor point and the
                            // aligned direction; otherwise GetAxis derives it from the anchor
                            // variable, bound here to the point's parent.
                            if (initializer.userSetDirection)
                            {
                                code += altAnchorString;
                                code += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                                code += userSetDirectionSecondarySelection;
                                code += "direction = Move.GetDirectionAlignedTo(anchor, secondarySelection)\n";
                                code += "localAxis = Line.Create(anchorPoint, direction)\n";
                            }
                            else
                            {
                                code += altAnchorParentString;
                                code += "localAxis = Move.GetAxis(anchor)\n";
                            }
                        }
                        else
                        {
                            if(initializer.userSetDirection)
                            {
                                code += altAnchorString;
                                code += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                                code += userSetDirectionSecondarySelection;
                                code += "direction = Move.GetDirectionAlignedTo(anchor, secondarySelection)\n";
                            }
                            else
                            {
                                // The direction is taken from the point anchor's parent, written
                                // inline, while anchor stays bound to the point itself for the
                                // anchor point.
                                code += altAnchorString;
                                code += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                                code += string.Format("direction = Move.GetDirection({0})\n", ScriptingHelper.GenerateSelection(initializer.pointAnchor.Parent.Collection()));
                            }
                        }
                    }
                    else if (initializer.useAnchor)
                    {
                        if (rotate)
                        {
                            if (initializer.userSetDirection)
                            {
                                code += anchorString;
                                code += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                                code += userSetDirectionSecondarySelection;
                                code += "direction = Move.GetDirectionAlignedTo(anchor, secondarySelection)\n";
                                code += "localAxis = Line.Create(anchorPoint, direction)\n";
                            }
                            else
                            {
                                code += anchorString;
                                code += "localAxis = Move.GetAxis(anchor)\n";
                            }
                        }
                        else
                        {
                            if(initializer.userSetDirection)
                            {
                                code += anchorString;
                                code += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                                code += userSetDirectionSecondarySelection;
                                code += "direction = Move.GetDirectionAlignedTo(anchor, secondarySelection)\n";
                            }
                            else
                            {
                                // For the anchor evaluation, both the anchor point and the
                                // direction come from the same anchor variable.
                                code += anchorString;
                                code += "anchorPoint = Move.GetAnchorPoint(anchor)\n";
                                code += "direction = Move.GetDirection(anchor)\n";
                            }
                        }
                    }
                    else if (initializer.useObjects)
                    {
                        if (rotate)
                        {
                            if (initializer.userSetDirection)
                            {
                                code += string.Format("anchorPoint = Move.GetAnchorPoint(selection)\n");
                                code += userSetDirectionSecondarySelection;
                                code += "direction = Move.GetDirectionAlignedTo(selection, secondarySelection)\n";
                                code += "localAxis = Line.Create(anchorPoint, direction)\n";
                            }
                            else
                            {
                                code += "localAxis = Move.GetAxis(selection)\n";
                            }
                        }
                        else
                        {
                            if(initializer.userSetDirection)
                            {
                                code += string.Format("anchorPoint = Move.GetAnchorPoint(selection)\n");
                                code += userSetDirectionSecondarySelection;
                                code += "direction = Move.GetDirectionAlignedTo(selection, secondarySelection)\n";
                            }
                            else
                            {
                                code += string.Format("anchorPoint = Move.GetAnchorPoint(selection)\n");
                                code += "direction = Move.GetDirection(selection)\n";
                            }
                        }
                    }
                }
                else
                {
                    // Unmatched: direction is the literal frame axis, and the translate and rotate
                    // move types for one axis pick the same frame direction. Other move types
                    // return null.
                    switch (initializer.moveType)
                    {
                        case MoveType.TranslateAlongX:
                        case MoveType.RotateX:
                            code += string.Format("direction = {0}\n",
                                                    ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirX));
                            break;
                        case MoveType.TranslateAlongY:
                        case MoveType.RotateY:
                            code += string.Format("direction = {0}\n",
                                                    ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirY));
                            break;
                        case MoveType.TranslateAlongZ:
                        case MoveType.RotateZ:
                            code += string.Format("direction = {0}\n",
                                                    ScriptingHelper.GenerateCodeForParameter(initializer.frame.DirZ));
                            break;
                        default:
                            return null;
                    }

                    // The anchor-point selection is written inline rather than through the anchor
                    // variable, so this path emits no anchor line.
                    if (initializer.useAltAnchor)
                    {
                        code += string.Format("anchorPoint = Move.GetAnchorPoint({0})\n",
                        ScriptingHelper.GenerateSelection(initializer.pointAnchor.Collection()));
                    }
                    else if (initializer.useAnchor)
                    {
                        code += string.Format("anchorPoint = Move.GetAnchorPoint({0})\n",
                        ScriptingHelper.GenerateSelection(initializer.anchorEval.Collection()));
                    }
                    else if (initializer.useObjects)
                    {
                        code += string.Format("anchorPoint = Move.GetAnchorPoint(selection)\n");
                    }
                    else
                    {
                        code += string.Format("anchorPoint = {0}\n",
                                                ScriptingHelper.GenerateCodeForParameter(initializer.frame.Origin));
                    }
                    // Only rotation needs localAxis; translation passes anchorPoint and direction
                    // straight to the final call.
                    if (rotate)
                    {
                        code += string.Format("localAxis = Line.Create(anchorPoint, direction)\n");
                    }
                }

                code += GenerateOptions(initializer.options, initializer.maintainOrientation);

                string commandInfoString = (((EvalTrackerCommandInitializer)initializer).CommandInfo == null) ? string.Empty 
                    : ", " + ((OblaLio.Commands.Script.EvalTrackerCommandInitializer)initializer).CommandInfo.Name;

                // rotate picks the angle form with localAxis; otherwise the length form with
                // anchorPoint and direction is written.
                if (rotate)
                {
                    code += string.Format("result = Move.RotateRadiallyAboutAxis(selection, radialAxis, localAxis, {0}, options{1})\n",
                                                ScriptingHelper.GenerateCodeForAngle(initializer.distanceOrAngle), commandInfoString);
                }
                else
                {
                    code += string.Format("result = Move.TranslateRadiallyAboutAxis(selection, radialAxis, anchorPoint, direction, {0}, options{1})\n",
                                                ScriptingHelper.GenerateCodeForLength(initializer.distanceOrAngle), commandInfoString);
                }
                return code;
            }

            else
            {
                // Any other MethodId returns null, so nothing is recorded for it.
                return null;
            }
        }

        #endregion
    }
}
