/*
 * Builds a basic dimension for a feature, measured against a datum reference frame, from the step
 * the basic dimensions tool is on. Apply first makes sure there is a plane to annotate on. When
 * none was given, TryGetAnnotationPlane checks that the preselected view frame or planar face
 * suits at least one allowed dimension kind, and then a datum on the preselection, its parent or
 * its grandparent becomes that plane, or else one picked through ShowDatumCommand. With a
 * preselection the command ends there. Otherwise it projects the cursor ray onto the plane, adds a
 * free annotation frame and, on a framed evaluation, resolves the geometry the step needs, finds
 * or creates the basic dimension representation, builds the matching presentation and links the
 * two. Result is set only on success exits, and Finally clears it when the run did not succeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Apply does all the work, and Prepare and Complete are empty. All inputs are fixed at
    /// construction except planarEvaluationParent, which Apply may fill in.
    /// </summary>
    [CommandAttribute(AutoComplete = true, IsDynamic = true)]
    public sealed class CreateBasicDimensionCommand : ICommand
    {
        /// <summary>
        /// With no window, Apply ends after its first check and Result stays false. Its
        /// EvalContext, active context and Object feed the design lookup and the dimension helpers.
        /// </summary>
        private readonly IInteractionWindow window;
        private readonly ICursorRay cursorRay;
        private readonly ILayer layer;
        /// <summary>
        /// Either a framed evaluation or a planar face for TryGetAnnotationPlane. When it is set,
        /// Apply stops once the plane is resolved and creates no frame or dimension.
        /// </summary>
        private readonly IEvaluation preselection;
        private readonly IFeature feature;
        /// <summary>
        /// Chooses the branch in both halves of Apply: which geometry is resolved and which helper
        /// builds the presentation. Steps without their own branch fall through to the generic
        /// DRF-based basic dimension.
        /// </summary>
        private readonly BasicDimensionsToolStep step;
        private readonly IDatumReferenceFrameEval drf;
        /// <summary>
        /// DRF axis a linear dimension runs along. It also picks the DRF direction that a circular
        /// pattern's axis is tested against.
        /// </summary>
        private readonly AxisId axisId;
        /// <summary>
        /// Needed only on the angular path of the generic branch; Apply gives up when it has no
        /// value.
        /// </summary>
        private readonly AxisId? angularDimensionAxisId;
        /// <summary>
        /// Switches the generic creation to the angular helpers and changes how the first reference
        /// is chosen for composite faces and planar surface features.
        /// </summary>
        private readonly bool angular;
        /// <summary>
        /// Face the user picked on a pattern member. The pattern-step branches look up the index of
        /// the member owning it, and the generic path uses it directly as the first reference.
        /// </summary>
        private readonly INominalFace patternMember;
        /// <summary>
        /// Used by the composite radius and width steps and by distance-to-axis, where the
        /// feature's first face is the fallback. In the generic path it is checked ahead of
        /// datumTarget and patterns.
        /// </summary>
        private readonly INominalFace compositeFeatureFace;
        /// <summary>
        /// Start of the datum-target step angle, and the generic path's reference when no composite
        /// face is given.
        /// </summary>
        private readonly IDatumTarget datumTarget;
        /// <summary>
        /// The canShow flags are read only by TryGetAnnotationPlane and its predicates, which
        /// decide whether the preselected view or face can host any allowed dimension; Apply's own
        /// branches go by step instead.
        /// </summary>
        private readonly bool canShowBasicDimensionsCompositeFeatureRadius;
        private readonly bool canShowBasicDimensionsCompositeFeatureWidth;
        private readonly bool canShowBasicDimensionsLinearPatternStepX;
        private readonly bool canShowBasicDimensionsLinearPatternStepY;
        private readonly bool canShowBasicDimensionsCircularPatternStepAngle;
        private readonly bool canShowBasicDimensionsDistanceToAxisX;
        private readonly bool canShowBasicDimensionsDistanceToAxisY;
        private readonly bool canShowBasicDimensionsDistanceToAxisZ;
        private readonly bool canShowBasicDimensionsDatumTargetsSetStepAngle;
        private readonly bool canShowBasicDimensionX;
        private readonly bool canShowBasicDimensionY;
        private readonly bool canShowBasicDimensionZ;
        private readonly bool canShowBasicDimensionU;
        private readonly bool canShowBasicDimensionV;
        private readonly bool canShowBasicDimensionW;
        /// <summary>
        /// Not readonly: when passed as null, Apply replaces it with a datum found from the
        /// preselection or picked by ShowDatumCommand.
        /// </summary>
        private IPlanarEvaluation planarEvaluationParent;
        /// <summary>
        /// Reset at the start of each Apply and set only on its success exits.
        /// </summary>
        private bool commandResult = false;
        /// <summary>
        /// Set by Finally; true when the run did not succeed.
        /// </summary>
        private bool aborted = false;

        /// <summary>
        /// Read after Apply to get the plane actually used, which may have been resolved there
        /// rather than passed in.
        /// </summary>
        public IPlanarEvaluation PlanarEvaluationParent => planarEvaluationParent;

        /// <summary>
        /// The basic dimensions tool's preview form: the step, the datum reference frame, which
        /// basic dimensions can be shown, the axis to dimension along, whether the dimension is an
        /// angle placed on another occurrence (the U, V and W steps) and the angle's axis, the
        /// picked pattern member, composite feature face or datum target, the preselection, the
        /// cursor ray, the plane to place on (null: resolved from the preselection in Apply) and
        /// the layer.
        /// </summary>
        public CreateBasicDimensionCommand(IInteractionWindow window, IFeature feature, BasicDimensionsToolStep step, IDatumReferenceFrameEval drf,
            bool canShowBasicDimensionsCompositeFeatureRadius, bool canShowBasicDimensionsCompositeFeatureWidth,
            bool canShowBasicDimensionsLinearPatternStepX, bool canShowBasicDimensionsLinearPatternStepY,
            bool canShowBasicDimensionsCircularPatternStepAngle, bool canShowBasicDimensionsDistanceToAxisX,
            bool canShowBasicDimensionsDistanceToAxisY, bool canShowBasicDimensionsDistanceToAxisZ,
            bool canShowBasicDimensionsDatumTargetsSetStepAngle, bool canShowBasicDimensionX, bool canShowBasicDimensionY,
            bool canShowBasicDimensionZ, bool canShowBasicDimensionU, bool canShowBasicDimensionV, bool canShowBasicDimensionW,
            AxisId axisId, bool angular, AxisId? angularDimensionAxisId, INominalFace patternMember, INominalFace compositeFeatureFace,
            IDatumTarget datumTarget, IEvaluation preselection, ICursorRay cursorRay, IPlanarEvaluation planarEvaluationParent, ILayer layer)
        {
            this.window = window;
            this.feature = feature;
            this.step = step;
            this.drf = drf;
            this.canShowBasicDimensionsCompositeFeatureRadius = canShowBasicDimensionsCompositeFeatureRadius;
            this.canShowBasicDimensionsCompositeFeatureWidth = canShowBasicDimensionsCompositeFeatureWidth;
            this.canShowBasicDimensionsLinearPatternStepX = canShowBasicDimensionsLinearPatternStepX;
            this.canShowBasicDimensionsLinearPatternStepY = canShowBasicDimensionsLinearPatternStepY;
            this.canShowBasicDimensionsCircularPatternStepAngle = canShowBasicDimensionsCircularPatternStepAngle;
            this.canShowBasicDimensionsDistanceToAxisX = canShowBasicDimensionsDistanceToAxisX;
            this.canShowBasicDimensionsDistanceToAxisY = canShowBasicDimensionsDistanceToAxisY;
            this.canShowBasicDimensionsDistanceToAxisZ = canShowBasicDimensionsDistanceToAxisZ;
            this.canShowBasicDimensionsDatumTargetsSetStepAngle = canShowBasicDimensionsDatumTargetsSetStepAngle;
            this.canShowBasicDimensionX = canShowBasicDimensionX;
            this.canShowBasicDimensionY = canShowBasicDimensionY;
            this.canShowBasicDimensionZ = canShowBasicDimensionZ;
            this.canShowBasicDimensionU = canShowBasicDimensionU;
            this.canShowBasicDimensionV = canShowBasicDimensionV;
            this.canShowBasicDimensionW = canShowBasicDimensionW;
            this.axisId = axisId;
            this.angular = angular;
            this.angularDimensionAxisId = angularDimensionAxisId;
            this.patternMember = patternMember;
            this.compositeFeatureFace = compositeFeatureFace;
            this.datumTarget = datumTarget;
            this.preselection = preselection;
            this.cursorRay = cursorRay;
            this.planarEvaluationParent = planarEvaluationParent;
            this.layer = layer;
        }

        #region ICommand Implementation
        /// <summary>
        /// Display name taken from the resources.
        /// </summary>
        public string Name => Properties.Resources.CreateBasicDimensionCommandName;
        /// <summary>
        /// False until Apply reaches a success exit, and false again after Finally(false).
        /// </summary>
        public bool Result => commandResult;
        public void Prepare(){}
        /// <summary>
        /// Runs in three stages: resolve the plane, resolve the step's geometry, then find the
        /// representation and build and link the presentation. Every early return leaves
        /// commandResult false; only the three success exits set it.
        /// </summary>
        public void Apply()
        {
            // Cleared first so that a repeated Apply failing midway does not report an earlier
            // success.
            commandResult = false;

            // Nothing to place on and nothing to derive a plane from.
            if (planarEvaluationParent == null && preselection == null)
            {
                return;
            }

            // Everything below needs the window's design and context; with no window, Apply ends
            // here with Result false.
            if (window != null)
            {
                // A window without a design, or without a part from its context or root, ends
                // Apply without a result.
                IDesign design = Design.GetDesign(window.EvalContext);
                if (design is null)
                {
                    return;
                }

                IDesignContext context = window.GetActiveContext<IDesignContext>();
                // The active design context's current part wins over the design's root part; here
                // the part only has to exist.
                IPart part = context != null ? context.CurrentPart : design.RootPart;
                if (part is null)
                {
                    return;
                }

                // Plane resolution, needed only when the caller did not supply a plane.
                if (planarEvaluationParent == null)
                {
                    // Rejects a preselection that cannot host any dimension allowed by the canShow
                    // flags. The plane it returns is only handed on to ShowDatumCommand.
                    if (!TryGetAnnotationPlane(out IPlane annotationPlane))
                    {
                        return;
                    }

                    // Repeats the liveness test TryGetAnnotationPlane made, before the walk below
                    // reads Parent.
                    if (!NominalHelper.IsAlive(preselection))
                    {
                        return;
                    }

                    // Looks for an existing datum: the preselection itself, then its parent, then
                    // its grandparent. The grandparent is read only when a parent exists.
                    IDatum datum = preselection as IDatum;

                    if (datum == null)
                    {
                        datum = preselection.Parent as IDatum;

                        if (datum == null && preselection.Parent != null)
                        {
                            datum = preselection.Parent.Parent as IDatum;
                        }
                    }

                    // A datum found this way becomes the plane to annotate on; null leads to
                    // picking one instead.
                    planarEvaluationParent = datum;

                    if (planarEvaluationParent == null)
                    {
                        // No datum was found, so ShowDatumCommand runs on the annotation plane
                        // with the feature as its selection point. It makes the datum visible,
                        // allows subselection and names the datum through
                        // GenerateOptionalDatumName.
                        SelectionPoint[] selectionPoints = { new SelectionPoint(feature) };
                        ShowDatumCommand command = new ShowDatumCommand(window, annotationPlane, selectionPoints, GenerateOptionalDatumName, makeVisible: true, allowSubselection: true);
                        command.Apply();
                        // Its picked datum becomes the plane; without one Apply stops.
                        planarEvaluationParent = command.PickedDatum;
                        if (planarEvaluationParent == null)
                        {
                            return;
                        }
                    }
                }

                // With a preselection the job ends once the plane exists: Result is true, but no
                // frame or dimension is created.
                if (preselection != null)
                {
                    commandResult = true;
                    return;
                }

                // Covers a caller-supplied plane that is no longer alive.
                if (!NominalHelper.IsAlive(planarEvaluationParent))
                {
                    return;
                }

                // The point where the cursor ray meets the plane is the annotation position used
                // by the frame and by every dimension helper below; the call's bool return is
                // discarded.
                planarEvaluationParent.Plane.TryGetPointInPlane(cursorRay.Ray, out Point3D annotationPosition);
                // Adds a free annotation frame at that position; the returned frame is not kept.
                _ = AnnotationFrameFactory.CreateFreeFrame(planarEvaluationParent, annotationPosition);

                // Only framed evaluations go on to get a dimension. Other planes end with the
                // frame alone and Result true.
                if (!(planarEvaluationParent is IFramedEvaluation drawingView))
                {
                    commandResult = true;
                    return;
                }

                // Outputs of the step-resolution stage. first and second are the references for
                // the generic DRF dimension, and pattern plus the two indices serve the
                // pattern-step branches. referenceFace serves the width step and targetB the
                // datum-target step.
                IEvaluation first = null;
                IEvaluation second = null;
                IPattern pattern = null;
                INominalFace dimensionedFace = null;
                INominalFace referenceFace = null;
                IDatumTarget targetB = null;
                int dimensionedFaceIndex = -1;
                int dimensionedFaceNewIndex = -1;
                // Each canCreate flag marks that one step's geometry checks passed. All of them
                // select the dimension kind in both representation calls below, and only
                // canCreateDistanceToAxis also reaches a presentation helper.
                bool canCreateLinearPatternStepX = false;
                bool canCreateLinearPatternStepY = false;
                bool canCreateCompositeFeatureRadius = false;
                bool canCreateCompositeFeatureWidth = false;
                bool canCreateCircularPatternStepAngle = false;
                bool canCreateDatumTargetsSetStepAngle = false;
                bool canCreateDistanceToAxis = false;
                // Radius step: the composite face must be cylindrical, and the radius comes from
                // it alone.
                if (step == BasicDimensionsToolStep.PlaceCompositeFeatureRadius)
                {
                    if (compositeFeatureFace == null || compositeFeatureFace.GetGeometry<ICylinder>() == null)
                    {
                        return;
                    }
                    canCreateCompositeFeatureRadius = true;
                }
                else if (step == BasicDimensionsToolStep.PlaceCompositeFeatureWidth)
                {
                    if (compositeFeatureFace == null)
                    {
                        return;
                    }

                    // Width step: the composite face must be planar. Another planar face of the
                    // feature that shares a median plane with it, at a nonzero distance, becomes
                    // referenceFace.
                    IPlane compositeFeatureFacePlane = compositeFeatureFace.GetGeometry<IPlane>();
                    if (compositeFeatureFacePlane == null)
                    {
                        return;
                    }

                    // Every other planar face is tested and no break is taken, so with several
                    // matches the last one in NominalFaces wins.
                    foreach(INominalFace face in feature.NominalFaces)
                    {
                        if (face != compositeFeatureFace)
                        {
                            IPlane facePlane = face.GetGeometry<IPlane>();
                            if (facePlane != null)
                            {
                                if (compositeFeatureFace.HasMedianPlaneWith(face))
                                {
                                    // Vector from the composite face plane's origin to its
                                    // projection onto the other plane. A zero length means both
                                    // faces lie in one plane, which gives no width.
                                    Vector facesDistance = ((IHasOrigin)compositeFeatureFacePlane).Origin - ((IHasSurface)facePlane).ProjectPoint(((IHasOrigin)compositeFeatureFacePlane).Origin).Point;
                                    if (facesDistance.Magnitude > 0)
                                    {
                                        referenceFace = face;
                                        canCreateCompositeFeatureWidth = true;
                                    }
                                }
                            }
                        }
                    }

                    // No qualifying partner face means no width can be dimensioned.
                    if (!canCreateCompositeFeatureWidth)
                    {
                        return;
                    }
                }
                else if (step == BasicDimensionsToolStep.PlaceLinearPatternStepX)
                {
                    // Step X: needs a linear pattern. The dimension runs from the picked member to
                    // its X neighbour.
                    if (!feature.TryGetPattern(out pattern))
                    {
                        return;
                    }
                    if (!(PatternBaseHelper.GetGenerator(pattern) is LinearPatternGenerator linearPatternGenerator))
                    {
                        return;
                    }

                    // Finds the member owning the picked face. The -1 test in the loop condition
                    // stops at the first owner, and the inner break leaves the face loop.
                    for (int i = 0; (dimensionedFaceIndex == -1) && (i < pattern.Members.Count); i++)
                    {
                        foreach(INominalFace face in pattern.Members[i].Faces)
                        {
                            if (face == patternMember)
                            {
                                dimensionedFaceIndex = i;
                                break;
                            }
                        }
                    }

                    // The picked face belongs to no member.
                    if (dimensionedFaceIndex == -1)
                    {
                        return;
                    }

                    // Converts the flat member index to grid indices and moves one column on,
                    // stepping back instead at the last column. Example: with CountX = 4 and
                    // indexX = 3, 3 + 1 = 4 equals CountX, so indexX becomes 2. With CountX = 1
                    // the result is -1 and the step is refused.
                    linearPatternGenerator.GetIndices(dimensionedFaceIndex, out int indexX, out int indexY);
                    indexX += 1;
                    if (indexX == linearPatternGenerator.CountX)
                    {
                        indexX -= 2;
                    }

                    if (indexX < 0)
                    {
                        return;
                    }

                    // Back to a flat index for the neighbour, whose first face is the one
                    // dimensioned to.
                    dimensionedFaceNewIndex = linearPatternGenerator.GetIndex(indexX, indexY);

                    // A neighbour without faces, or whose first face is not alive, cannot be
                    // dimensioned.
                    if (pattern.Members[dimensionedFaceNewIndex].Faces.Count == 0)
                    {
                        return;
                    }

                    dimensionedFace = pattern.Members[dimensionedFaceNewIndex].Faces[0];

                    if (!NominalHelper.IsAlive(dimensionedFace))
                    {
                        return;
                    }

                    canCreateLinearPatternStepX = true;
                }
                else if (step == BasicDimensionsToolStep.PlaceLinearPatternStepY)
                {
                    // Step Y mirrors step X along the grid's second index and CountY.
                    if (!feature.TryGetPattern(out pattern))
                    {
                        return;
                    }
                    if (!(PatternBaseHelper.GetGenerator(pattern) is LinearPatternGenerator linearPatternGenerator))
                    {
                        return;
                    }

                    for (int i = 0; (dimensionedFaceIndex == -1) && (i < pattern.Members.Count); i++)
                    {
                        foreach (INominalFace face in pattern.Members[i].Faces)
                        {
                            if (face == patternMember)
                            {
                                dimensionedFaceIndex = i;
                                break;
                            }
                        }
                    }

                    if (dimensionedFaceIndex == -1)
                    {
                        return;
                    }

                    linearPatternGenerator.GetIndices(dimensionedFaceIndex, out int indexX, out int indexY);
                    // Moves to the next row, or the previous one at the last row. With CountY = 1
                    // the index becomes -1 and the step is refused.
                    indexY += 1;
                    if (indexY == linearPatternGenerator.CountY)
                    {
                        indexY -= 2;
                    }

                    if (indexY < 0)
                    {
                        return;
                    }

                    dimensionedFaceNewIndex = linearPatternGenerator.GetIndex(indexX, indexY);

                    if (pattern.Members[dimensionedFaceNewIndex].Faces.Count == 0)
                    {
                        return;
                    }

                    dimensionedFace = pattern.Members[dimensionedFaceNewIndex].Faces[0];

                    if (!NominalHelper.IsAlive(dimensionedFace))
                    {
                        return;
                    }

                    canCreateLinearPatternStepY = true;
                }
                else if (step == BasicDimensionsToolStep.PlaceCircularPatternStepAngle)
                {
                    // Circular step angle: needs a circular pattern. The angle runs from the
                    // picked member to the next one.
                    if (!feature.TryGetPattern(out pattern))
                    {
                        return;
                    }
                    if (!(PatternBaseHelper.GetGenerator(pattern) is CircularPatternGenerator))
                    {
                        return;
                    }

                    for (int i = 0; (dimensionedFaceIndex == -1) && (i < pattern.Members.Count); i++)
                    {
                        foreach (INominalFace face in pattern.Members[i].Faces)
                        {
                            if (face == patternMember)
                            {
                                dimensionedFaceIndex = i;
                                break;
                            }
                        }
                    }
                    if (dimensionedFaceIndex == -1)
                    {
                        return;
                    }

                    // Next member in order, wrapping to the first. Example: with 6 members and
                    // picked index 5, 5 + 1 = 6 equals Count, so the index becomes 0.
                    dimensionedFaceNewIndex = dimensionedFaceIndex + 1;
                    if (dimensionedFaceNewIndex == pattern.Members.Count)
                    {
                        dimensionedFaceNewIndex = 0;
                    }

                    // The neighbour needs a live first face, but the bolt-circle dimension later
                    // is built from the two indices, not from the face.
                    if (pattern.Members[dimensionedFaceNewIndex].Faces.Count == 0)
                    {
                        return;
                    }

                    dimensionedFace = pattern.Members[dimensionedFaceNewIndex].Faces[0];

                    if (!NominalHelper.IsAlive(dimensionedFace))
                    {
                        return;
                    }

                    canCreateCircularPatternStepAngle = true;
                }
                else if(step == BasicDimensionsToolStep.PlaceDatumTargetsSetStepAngle)
                {
                    // Datum-target step angle: the feature must be a datum-target set feature that
                    // yields its axis target sets.
                    if (!(feature is IDatumTargetSetFeature datumTargetSetFeature) ||
                        !datumTargetSetFeature.TryGetDatumAxisTargetsSets(out List<IDatumTarget>[] datumAxisTargetsSets))
                    {
                        return;
                    }
                    // Searches the sets for the picked target and takes the next one in the same
                    // set, wrapping. Example: in a set of 3 with the target at index 2, 2 + 1 = 3
                    // equals Count, so index 0 is used. Only the first set holding the target
                    // counts.
                    for(int i = 0; i < datumAxisTargetsSets.Length; i++)
                    {
                        if (datumAxisTargetsSets[i].Contains(datumTarget))
                        {
                            int index = datumAxisTargetsSets[i].IndexOf(datumTarget);
                            index++;
                            if(index == datumAxisTargetsSets[i].Count)
                            {
                                index = 0;
                            }
                            targetB = datumAxisTargetsSets[i][index];
                            break;
                        }
                    }

                    // targetB is still null here when no set contains datumTarget.
                    if(!NominalHelper.IsAlive(targetB))
                    {
                        return;
                    }

                    canCreateDatumTargetsSetStepAngle = true;
                }
                else if ((step == BasicDimensionsToolStep.PlaceDistanceToAxisX) ||
                    (step == BasicDimensionsToolStep.PlaceDistanceToAxisY) ||
                    (step == BasicDimensionsToolStep.PlaceDistanceToAxisZ))
                {
                    // Distance-to-axis steps: the DRF direction named by the step must be defined.
                    // The dimensioned face must be planar, with its normal perpendicular to that
                    // direction.
                    Direction dir;
                    if (step == BasicDimensionsToolStep.PlaceDistanceToAxisX)
                    {
                        dir= drf.DirX;
                    }
                    else if (step == BasicDimensionsToolStep.PlaceDistanceToAxisY)
                    {
                        dir = drf.DirY;
                    }
                    else
                    {
                        dir = drf.DirZ;
                    }
                    if (dir.IsZero)
                    {
                        return;
                    }

                    // The composite face wins over the feature's first face.
                    INominalFace planeDimensionedFace = compositeFeatureFace ?? feature.NominalFaces.First();
                    if (planeDimensionedFace == null)
                    {
                        return;
                    }

                    // A non-planar face leaves first null and canCreateDistanceToAxis false. The
                    // generic creation branch then returns at its first == null test.
                    IPlane plane = planeDimensionedFace.GetGeometry<IPlane>();
                    if (plane != null)
                    {
                        Direction normal = plane.Direction;
                        if (!(normal.IsPerpendicularTo(dir)))
                        {
                            return;
                        }
                        first = planeDimensionedFace;
                        canCreateDistanceToAxis = true;
                    }
                }
                else if (compositeFeatureFace != null)
                {
                    // Generic path for the remaining steps, where the first match in the chain
                    // supplies the reference: composite face, datum target, circular pattern,
                    // pattern member, planar surface feature, width feature, then the feature's
                    // first face. For a composite face, an angle uses the face itself and a linear
                    // dimension asks the feature for its reference along axisId.
                    if (angular)
                    {
                        first = compositeFeatureFace;
                    }
                    else
                    {
                        if (!feature.TryGetLinearBasicDimensionReference(axisId, out first, compositeFeatureFace))
                        {
                            return;
                        }
                    }
                }
                else if (datumTarget != null)
                {
                    // A picked datum target is used as the reference as it is.
                    first = datumTarget;
                }
                else if (feature.TryGetPattern(out pattern) && PatternBaseHelper.GetGenerator<CircularPatternGenerator>(pattern) != null)
                {
                    // Circular pattern: the pattern's axis is compared with the DRF direction for
                    // axisId, taken from the master of drf.
                    ILine axis = DatumAxisHelper.GetPatternAxis(pattern);
                    if (axis == null)
                    {
                        return;
                    }

                    IDatumReferenceFrameEval frame = Occurrence.GetMaster<IDatumReferenceFrameEval>(drf);
                    Direction dir = Direction.Zero;
                    // X and Y map to their own directions; any other axis id falls to DirZ.
                    if (axisId == AxisId.X)
                    {
                        dir = frame.DirX;
                    }
                    else if (axisId == AxisId.Y)
                    {
                        dir = frame.DirY;
                    }
                    else
                    {
                        dir = frame.DirZ;
                    }

                    // An undefined DRF direction cannot be measured along.
                    if (dir.IsZero)
                    {
                        return;
                    }

                    Direction normal = axis.Direction;
                    // When the pattern axis is perpendicular to the DRF direction, a datum axis is
                    // created from the pattern and dimensioned instead of a member.
                    if (normal.IsPerpendicularTo(dir))
                    {
                        IDatumAxis createdAxis = DatumAxisHelper.CreateAxis(pattern);
                        if (NominalHelper.IsAlive(createdAxis))
                        {
                            first = createdAxis;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Otherwise the feature must report a distance from the DRF along axisId,
                        // which is discarded, and a member face is searched for.
                        if (!(feature as IPatternFeature).TryGetDistanceFromDRF(drf, axisId, out double _))
                        {
                            return;
                        }
                        // Normal of the view's frame; member faces whose axis is parallel to it
                        // are skipped.
                        Direction trueFrameLocalDirZ = (((IFramedEvaluation)drawingView).Frame).DirZ;
                        // The outer loop stops once a member has yielded a face, so the earliest
                        // qualifying member in order is used; null members are skipped.
                        foreach (IPatternMember member in pattern.Members)
                        {
                            if (first != null)
                            {
                                break;
                            }

                            if (member != null)
                            {
                                // Only alive faces are tried. Cylinders, cones and tori qualify
                                // when their axis is not parallel to the view normal, spheres
                                // qualify always, and other surfaces never do.
                                foreach (INominalFace face in member.Faces.GetAliveNomFaces())
                                {
                                    if (face.IsGeometry<ICylinder>())
                                    {
                                        normal = face.GetGeometry<ICylinder>().Axis.Direction;
                                        if (!normal.IsParallelTo(trueFrameLocalDirZ))
                                        {
                                            first = face;
                                            break;
                                        }
                                    }
                                    else if (face.IsGeometry<ICone>())
                                    {
                                        normal = face.GetGeometry<ICone>().Axis.Direction;
                                        if (!normal.IsParallelTo(trueFrameLocalDirZ))
                                        {
                                            first = face;
                                            break;
                                        }
                                    }
                                    else if (face.IsGeometry<ITorus>())
                                    {
                                        normal = face.GetGeometry<ITorus>().Axis.Direction;
                                        if (!normal.IsParallelTo(trueFrameLocalDirZ))
                                        {
                                            first = face;
                                            break;
                                        }
                                    }
                                    else if (face.IsGeometry<ISphere>())
                                    {
                                        first = face;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (patternMember != null)
                {
                    // A picked pattern member face is the reference.
                    first = patternMember;
                }
                else if (feature is IPlanarSurfaceFeature)
                {
                    if (angular)
                    {
                        // Planar surface feature: an angle takes the first face, and a linear
                        // dimension takes the feature's reference along axisId, with no composite
                        // face.
                        first = feature.NominalFaces.First();
                    }
                    else
                    {
                        if (!feature.TryGetLinearBasicDimensionReference(axisId, out first, null))
                        {
                            return;
                        }
                    }
                }
                else if (feature is IWidthFeature)
                {
                    // Width feature: its first and last faces become the two references, which
                    // sends the creation below to the two-reference overloads.
                    first = feature.NominalFaces.First();
                    second = feature.NominalFaces.Last();
                }
                else
                {
                    // Any other feature is dimensioned from its first face.
                    first = feature.NominalFaces.First();
                }

                // Reuses the feature's basic dimension representation for this combination of
                // axis, angle flag, picks and canCreate flags, and creates one only when none is
                // found.
                if (!DimensionRepresentation.TryGetBasicDimensionRepresentation(feature, out IDimensionRepresentation dimensionRepresentation,
                                                                    axisId, angular, compositeFeatureFace, referenceFace, 
                                                                    datumTarget, canCreateLinearPatternStepX, 
                                                                    canCreateLinearPatternStepY, canCreateCircularPatternStepAngle, 
                                                                    canCreateCompositeFeatureRadius, canCreateCompositeFeatureWidth,
                                                                    canCreateDistanceToAxis, canCreateDatumTargetsSetStepAngle))
                {
                    // A new representation is basic, with a deviation tolerance of zero both ways.
                    // Failing to create it ends Apply.
                    if (!DimensionRepresentation.TryCreate(feature, out dimensionRepresentation, 
                                tolerance: new DimensionTolerance(DimensionToleranceType.Deviation, 0d, 0d, false, null), isBasic: true, axisId, angular,
                                                             compositeFeatureFace, referenceFace, datumTarget, canCreateLinearPatternStepX, canCreateLinearPatternStepY, 
                                                             canCreateCircularPatternStepAngle, canCreateCompositeFeatureRadius, canCreateCompositeFeatureWidth,
                                                             canCreateDistanceToAxis, canCreateDatumTargetsSetStepAngle))
                    {
                        return;
                    }
                }

                // Assigned by exactly one branch below. Each branch returns on failure, so it is
                // set whenever execution reaches the linking step.
                IDimensionPresentation dimension;

                // Radius step: the dimension is built from the composite face's derived geometries
                // in the view plane.
                if (step == BasicDimensionsToolStep.PlaceCompositeFeatureRadius)
                {
                    if (compositeFeatureFace == null)
                    {
                        return;
                    }

                    IPlane drawingViewPlane = PlaneFactory.GetPlaneFromObject(drawingView);
                    // Normally the dimension goes into the current view's frame.
                    IFramedEvaluation framedEvaluation = drawingView;
                    #region AnnotationFrame for TransformOcc Faces on DrawingViews
                    // A face whose root instance is a drawing view gets that view's annotation
                    // frame, demanded from the current view's parent drawing, as the frame to
                    // place in.
                    if (compositeFeatureFace is ITransformOcc hasInstance)
                    {
                        if (hasInstance.RootInstance is Drawing.IDrawingView)
                        {
                            if (drawingView.Parent is Drawing.IDrawing drawing)
                            {
                                framedEvaluation = Drawing.AnnotationFrameHelper.DemandAnnotationFrame(drawing, (Drawing.IDrawingView)hasInstance.RootInstance);
                            }
                        }
                    }
                    #endregion

                    // A face with no derived geometry in this view leaves nothing to dimension.
                    ICollection<Annotations.DerivedGeometryPickResult> pickResultCollection =
                        UserInterface.DimensionUIHelper.GetAllDerivedGeometries(drawingView, compositeFeatureFace, drawingView, drawingViewPlane, annotationPosition);

                    if (pickResultCollection.Count == 0)
                    {
                        return;
                    }

                    // The bool argument is true when this representation's IsBasic agrees with its
                    // master's definition. The dimension is forced into paper space.
                    if (!DimensionCreationHelper.TryCreateDiameterOrRadialDimension(pickResultCollection, framedEvaluation, drawingView, drawingViewPlane, annotationPosition,
                                    (dimensionRepresentation.IsBasic == Occurrence.GetMaster<IDimensionRepresentation>(dimensionRepresentation).Definition.IsBasic), forcePaperSpace: true, out dimension))
                    {
                        return;
                    }
                }
                else if (step == BasicDimensionsToolStep.PlaceCompositeFeatureWidth)
                {
                    // Width step: the frame is chosen as in the radius step, but the dimension
                    // joins derived geometry of the composite face and of referenceFace.
                    if (compositeFeatureFace == null)
                    {
                        return;
                    }

                    IPlane drawingViewPlane = PlaneFactory.GetPlaneFromObject(drawingView);
                    IFramedEvaluation framedEvaluation = drawingView;
                    #region AnnotationFrame for TransformOcc Faces on DrawingViews
                    if (compositeFeatureFace is ITransformOcc hasInstance)
                    {
                        if (hasInstance.RootInstance is Drawing.IDrawingView)
                        {
                            if (drawingView.Parent is Drawing.IDrawing drawing)
                            {
                                framedEvaluation = Drawing.AnnotationFrameHelper.DemandAnnotationFrame(drawing, (Drawing.IDrawingView)hasInstance.RootInstance);
                            }
                        }
                    }
                    #endregion

                    ICollection<Annotations.DerivedGeometryPickResult> pickResultCollection =
                        UserInterface.DimensionUIHelper.GetAllDerivedGeometries(drawingView, compositeFeatureFace, drawingView, drawingViewPlane, annotationPosition);

                    if (pickResultCollection.Count == 0)
                    {
                        return;
                    }

                    // referenceFace must also have derived geometry in this view.
                    ICollection<Annotations.DerivedGeometryPickResult> secondPickResultCollection =
                        UserInterface.DimensionUIHelper.GetAllDerivedGeometries(drawingView, referenceFace, drawingView, drawingViewPlane, annotationPosition);

                    if (secondPickResultCollection.Count == 0)
                    {
                        return;
                    }

                    // Pairs the picks of both sets with dimension types. TryGetLinearDimensionPair
                    // then chooses a planar linear pair with its geometry, pick infos and major
                    // flag, given no resolution or alignment hints.
                    ICollection<Pair<DimType, Pair<Annotations.DerivedGeometryPickResult, Annotations.DerivedGeometryPickResult>>> allPickResults =
                                        DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(pickResultCollection, secondPickResultCollection, drawingViewPlane);

                    if (!DimensionCreationHelper.TryGetLinearDimensionPair(planarDimension: true, nonLinearDimension: false,
                                                                            inputContext: new DimensionUIContext(), drawingView, allPickResults, drawingViewPlane, annotationPosition,
                                                                            default(ResolutionInstruction?), default(ResolutionInstruction?), default(AlignmentDirection?), forcePaperSpace: true,
                                                                            out _, out Annotations.DerivedGeometryPickResult firstPickInfo,
                                                                            out Annotations.DerivedGeometryPickResult secondPickInfo, out bool? isMajor,
                                                                            out ILinearDimensionGeometry geometry))
                    {
                        return;
                    }

                    // Places the planar linear dimension in the chosen frame; its own success is
                    // not tested.
                    DimensionCreationHelper.CreatePlanarLinearDimension(drawingView, firstPickInfo, secondPickInfo, geometry, 
                                            annotationPosition, isMajor,default(double?), 
                                            framedEvaluation, out _, out dimension);
                }
                else if (step == BasicDimensionsToolStep.PlaceLinearPatternStepX || step == BasicDimensionsToolStep.PlaceLinearPatternStepY)
                {
                    // Linear pattern steps: a basic linear dimension from the picked member face
                    // to the neighbour's first face.
                    if (dimensionedFace == null)
                    {
                        return;
                    }

                    PlaneFactory.GetPlaneFromObject(drawingView);

                    if (!UserInterface.DimensionUIHelper.TryCreateLinearBasicDimensionBetweenTwoGeometricObjects
                                         (window.Object, drawingView, patternMember, dimensionedFace, annotationPosition, out dimension))
                    {
                        return;
                    }
                }
                else if (step == BasicDimensionsToolStep.PlaceCircularPatternStepAngle)
                {
                    // Circular step: the bolt-circle helper works from the two member indices
                    // found earlier.
                    if (dimensionedFace == null || dimensionedFaceIndex == -1 || dimensionedFaceNewIndex == -1)
                    {
                        return;
                    }

                    IPlane drawingViewPlane = PlaneFactory.GetPlaneFromObject(drawingView);

                    if (!BoltCircleHelper.TryCreateAngularDimensionFromBoltCircle
                                        (drawingView, pattern, dimensionedFaceIndex, dimensionedFaceNewIndex, window.Object, drawingViewPlane,
                                         annotationPosition, forcePaperSpace: true, out dimension))
                    {
                        return;
                    }
                }
                else if(step == BasicDimensionsToolStep.PlaceDatumTargetsSetStepAngle)
                {
                    // Datum-target step: an angular basic dimension between the picked target and
                    // the next one in its set.
                    if(targetB == null)
                    {
                        return;
                    }

                    IPlane drawingViewPlane = PlaneFactory.GetPlaneFromObject(drawingView);

                    if (!DimensionUIHelper.TryCreateAngularBasicDimensionFromDatumTargetSetFeature(
                                        drawingView, datumTarget, targetB, window.Object, drawingViewPlane, annotationPosition,
                                        forcePaperSpace: true, out dimension))
                    {
                        return;
                    }
                }
                else
                {
                    // Generic DRF dimension from the references chosen above.
                    if (first == null)
                    {
                        return;
                    }

                    // A face that belongs to a hole is swapped for the hole, and the hole becomes
                    // the reference.
                    if (first is INominalFace existingSurface)
                    {
                        INominalHole nominalHole = NominalHole.GetNominalHole(existingSurface);
                        if (nominalHole != null)
                        {
                            first = nominalHole;
                        }
                    }

                    // Angular dimensions need angularDimensionAxisId. With second set, the
                    // two-reference overload is used; otherwise the single-reference one.
                    if (angular)
                    {
                        if (second != null)
                        {
                            if (!angularDimensionAxisId.HasValue ||
                                    !UserInterface.DimensionUIHelper.TryCreateAngularBasicDimensionFromDatumReferenceFrame(window.Object,
                                                                                drawingView, drf, angularDimensionAxisId.Value, first,
                                                                                second, annotationPosition, out dimension))
                            {
                                return;
                            }
                        }
                        else
                        {
                            if (!angularDimensionAxisId.HasValue ||
                                    !UserInterface.DimensionUIHelper.TryCreateAngularBasicDimensionFromDatumReferenceFrame(window.Object,
                                                                                drawingView, drf, angularDimensionAxisId.Value, first,
                                                                                annotationPosition, out dimension))
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Linear dimensions are measured along axisId, with the distance-to-axis
                        // flag passed through. second is set only for width features and selects
                        // the two-reference overload.
                        if (second != null)
                        {
                            if (!UserInterface.DimensionUIHelper.TryCreateBasicDimensionFromDatumReferenceFrame(window.Object,
                                                                            drawingView, drf, axisId, canCreateDistanceToAxis, 
                                                                            first, second, annotationPosition, out dimension))
                            {
                                return;
                            }
                        }
                        else
                        {
                            if (!UserInterface.DimensionUIHelper.TryCreateBasicDimensionFromDatumReferenceFrame(window.Object,
                                                                            drawingView, drf, axisId, canCreateDistanceToAxis, first, annotationPosition, out dimension))
                            {
                                return;
                            }
                        }
                    }
                }

                ((IEvaluationWithDimensionCurve)dimension).Dimension.DimensionRepresentation = Occurrence.GetMaster<IDimensionRepresentation>(dimensionRepresentation);
                // Links both ways: the presentation's dimension points to the master
                // representation, and the representation takes the dimension's items as its
                // derived geometries.
                dimensionRepresentation.DerivedGeometries = ((IEvaluationWithDimensionCurve)dimension).Dimension.Items;

                // The only success exit that produces a dimension.
                commandResult = true;
            }
        }
        public void Complete(){}
        /// <summary>
        /// Receives the outcome of the run. An unsuccessful run marks the command aborted and
        /// withdraws any result Apply reported.
        /// </summary>
        public void Finally(bool succeeded)
        {
            aborted = !succeeded;
            if (aborted)
            {
                commandResult = false;
            }
        }
        /// <summary>
        /// True after Finally(false).
        /// </summary>
        public bool IsAborted => aborted;
        #endregion

        /// <summary>
        /// Decides whether a view with normal framedEvaluationDirZ can show a pattern step (linear
        /// X/Y or circular angle), judged from the geometry of the first members' faces.
        /// </summary>
        bool CanShowPlacePatternStepBasicDimensionOnFramedEvaluation(Direction framedEvaluationDirZ)
        {
            // None of the three pattern-step dimensions is allowed.
            if(!canShowBasicDimensionsLinearPatternStepX && !canShowBasicDimensionsLinearPatternStepY && !canShowBasicDimensionsCircularPatternStepAngle)
            {
                return false;
            }
            if (!feature.TryGetPattern(out IPattern pattern))
            {
                return false;
            }
            // Needs a live first face on the first member.
            if (pattern.Members.Count == 0 || pattern.Members[0].Faces.Count == 0)
            {
                return false;
            }
            INominalFace firstMemberFace = pattern.Members[0].Faces[0];

            if(!NominalHelper.IsAlive(firstMemberFace))
            {
                return false;
            }

            // Cylinder members: a view along the first cylinder's axis is enough for any pattern
            // type.
            if(firstMemberFace.GetGeometry<ICylinder>() != null)
            {
                if(framedEvaluationDirZ.IsParallelTo(firstMemberFace.GetGeometry<ICylinder>().Axis.Direction))
                {
                    return true;
                }
                else
                {
                    // Otherwise only a circular pattern qualifies, and only when every member face
                    // is a live cylinder whose axis is perpendicular to the view normal.
                    if(PatternBaseHelper.GetGenerator(pattern) is CircularPatternGenerator)
                    {
                        foreach (IPatternMember member in pattern.Members)
                        {
                            foreach (INominalFace face in member.Faces)
                            {
                                if(!NominalHelper.IsAlive(face) || face.GetGeometry<ICylinder>() is null || !framedEvaluationDirZ.IsPerpendicularTo(face.GetGeometry<ICylinder>().Axis.Direction))
                                {
                                    return false;
                                }
                            }
                        }
                        // The first two members' axes must be neither parallel nor perpendicular.
                        // Example: axes 60° apart pass, while 0° or 90° fail.
                        if(pattern.Members.Count < 2)
                        {
                            return false;
                        }
                        INominalFace secondMemberFace = pattern.Members[1].Faces[0];
                        Direction firstCylinderAxisDir = firstMemberFace.GetGeometry<ICylinder>().Axis.Direction;
                        Direction secondCylinderAxisDir = secondMemberFace.GetGeometry<ICylinder>().Axis.Direction;
                        if (firstCylinderAxisDir.IsParallelTo(secondCylinderAxisDir) || firstCylinderAxisDir.IsPerpendicularTo(secondCylinderAxisDir))
                        {
                            return false;
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else if(firstMemberFace.GetGeometry<ISphere>() != null)
            {

                // With three or more spheres, the first three centres must be distinct and the
                // view normal parallel to the normal of the plane through them. Example: centres
                // (0,0,0), (1,0,0) and (0,1,0) give chords along X and Y, whose cross product
                // points along Z, so a view along Z passes.
                if (pattern.Members.Count > 2)
                {
                    INominalFace secondFace = pattern.Members[1].Faces[0];
                    if (!NominalHelper.IsAlive(secondFace))
                    {
                        return false;
                    }
                    INominalFace thirdFace = pattern.Members[2].Faces[0];
                    if (!NominalHelper.IsAlive(thirdFace))
                    {
                        return false;
                    }

                    Point3D point1 = firstMemberFace.GetGeometry<ISphere>().Origin;
                    Point3D point2 = secondFace.GetGeometry<ISphere>().Origin;
                    Point3D point3 = thirdFace.GetGeometry<ISphere>().Origin;
                    if (point1 == point2 || point1 == point3 || point2 == point3)
                    {
                        return false;
                    }

                    LineSegment line1 = new LineSegment(point1, point2);
                    LineSegment line2 = new LineSegment(point1, point3);
                    return framedEvaluationDirZ.IsParallelTo(Vector.Cross(line1.Direction, line2.Direction).Direction);
                }
                else if (pattern.Members.Count == 2)
                {
                    // With exactly two spheres, the line between the centres must be perpendicular
                    // to the view normal. Example: centres (0,0,0) and (2,0,0) pass in a view
                    // along Z and fail in one along X.
                    INominalFace secondFace = pattern.Members[1].Faces[0];
                    if (!NominalHelper.IsAlive(secondFace))
                    {
                        return false;
                    }
                    Point3D point1 = firstMemberFace.GetGeometry<ISphere>().Origin;
                    Point3D point2 = secondFace.GetGeometry<ISphere>().Origin;
                    if (point1 == point2)
                    {
                        return false;
                    }
                    LineSegment line = new LineSegment(point1, point2);
                    return framedEvaluationDirZ.IsPerpendicularTo(line.Direction);
                }
                else
                {
                    // A single sphere gives no step.
                    return false;
                }
            }

            // Members of any other geometry never qualify.
            return false;
        }

        /// <summary>
        /// Composite radius fits when the feature is composite, a composite face was picked and the
        /// flag allows it, and when some cylindrical face of the feature has its direction parallel
        /// to the view normal.
        /// </summary>
        bool CanShowPlaceCompositeFeatureRadiusBasicDimensionOnPlanarEvaluation(Direction framedEvaluationDirZ)
        {
            if(!feature.IsCompositeFeature() || compositeFeatureFace == null || !canShowBasicDimensionsCompositeFeatureRadius)
            {
                return false;
            }
            foreach (INominalFace face in feature.NominalFaces)
            {
                ICylinder cylinder = face.GetGeometry<ICylinder>();
                if (cylinder != null)
                {
                    if (framedEvaluationDirZ.IsParallelTo(cylinder.Direction))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Composite width fits when a face and another planar face share a median plane at a
        /// nonzero distance, and the first face's plane direction is perpendicular to the view
        /// normal, so the width lies in the view.
        /// </summary>
        bool CanShowPlaceCompositeFeatureWidthBasicDimensionOnPlanarEvaluation(Direction framedEvaluationDirZ)
        {
            if (!feature.IsCompositeFeature() || compositeFeatureFace == null || !canShowBasicDimensionsCompositeFeatureWidth)
            {
                return false;
            }

            // Every ordered pair of distinct faces is tried, and the first qualifying pair returns
            // true.
            foreach (INominalFace face in feature.NominalFaces)
            {
                IPlane planeA = face.GetGeometry<IPlane>();
                Modeler.FaceGeometry.Normal(face.ModelerFace);
                foreach (INominalFace relative in feature.NominalFaces)
                {
                    if (relative != face)
                    {
                        IPlane planeB = relative.GetGeometry<IPlane>();
                        if (planeB != null)
                        {
                            if (face.HasMedianPlaneWith(relative))
                            {
                                Vector facesDistance = ((IHasOrigin)planeA).Origin - ((IHasSurface)planeB).ProjectPoint(((IHasOrigin)planeA).Origin).Point;
                                if (facesDistance.Magnitude > 0 && framedEvaluationDirZ.IsPerpendicularTo(planeA.Direction))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Fits when the flag allows it, the feature is a valid datum-target set feature with axis
        /// target sets and cylindrical geometry, and the view looks along the cylinder's direction.
        /// </summary>
        bool CanShowPlaceDatumTargetsSetStepAngleBasicDimensionOnFramedEvaluation(Direction framedEvaluationDirZ)
        {
            if (!canShowBasicDimensionsDatumTargetsSetStepAngle)
            {
                return false;
            }
            IDatumTargetSetFeature datumTargetSetFeature = feature as IDatumTargetSetFeature;

            if (datumTargetSetFeature is null 
                || !datumTargetSetFeature.IsValid 
                || !datumTargetSetFeature.TryGetDatumAxisTargetsSets(out List<IDatumTarget>[] datumAxisTargetsSets)
                || !datumTargetSetFeature.TryGetGeometry(out IGeometry geometry))
            {
                return false;
            }

            // Set geometry that is not a cylinder never fits.
            ICylinder cylinder = geometry as ICylinder;
            if (cylinder is null)
            {
                return false;
            }
            return framedEvaluationDirZ.IsParallelTo(cylinder.Direction);
        }

        /// <summary>
        /// Decides whether the preselection can host at least one allowed basic dimension. If it
        /// can, the plane to create a datum on comes out: the view's frame plane or the face's
        /// planar surface.
        /// </summary>
        private bool TryGetAnnotationPlane(out IPlane annotationPlane)
        {
            annotationPlane = null;
            if (!NominalHelper.IsAlive(preselection))
            {
                return false;
            }

            // Framed evaluation: the plane through the frame origin spanned by its X and Y
            // directions, with the frame's Z serving as the view normal in every test.
            if (preselection is IFramedEvaluation framedEvaluation)
            {
                Plane pselectionPlane = new Plane(((IHasOrigin)framedEvaluation.Frame).Origin, ((IHasFrame)framedEvaluation.Frame).DirX, ((IHasFrame)framedEvaluation.Frame).DirY);
                // Every branch assigns the same plane, so the chain only asks whether any test
                // passes; the order decides just which predicates run. Distance-to-axis and U/V/W
                // need the DRF direction parallel to the view normal, and X/Y/Z need it
                // perpendicular, lying in the view.
                if (CanShowPlaceCompositeFeatureRadiusBasicDimensionOnPlanarEvaluation(framedEvaluation.Frame.DirZ))
                {
                    annotationPlane = pselectionPlane;
                }
                else if (CanShowPlaceCompositeFeatureWidthBasicDimensionOnPlanarEvaluation(framedEvaluation.Frame.DirZ))
                {
                    annotationPlane = pselectionPlane;
                }
                else if (CanShowPlacePatternStepBasicDimensionOnFramedEvaluation(framedEvaluation.Frame.DirZ))
                {
                    annotationPlane = pselectionPlane;
                }
                else if (canShowBasicDimensionsDistanceToAxisX && drf.DirX.IsParallelTo(framedEvaluation.Frame.DirZ))
                {
                    annotationPlane = pselectionPlane;
                }
                else if (canShowBasicDimensionsDistanceToAxisY && drf.DirY.IsParallelTo(framedEvaluation.Frame.DirZ))
                {
                    annotationPlane = pselectionPlane;
                }
                else if (canShowBasicDimensionsDistanceToAxisZ && drf.DirZ.IsParallelTo(framedEvaluation.Frame.DirZ))
                {
                    annotationPlane = pselectionPlane;
                }
                else if (CanShowPlaceDatumTargetsSetStepAngleBasicDimensionOnFramedEvaluation(framedEvaluation.Frame.DirZ))
                {
                    annotationPlane = pselectionPlane;
                }
                else if (canShowBasicDimensionX && (drf.DirX.IsPerpendicularTo(framedEvaluation.Frame.DirZ)))
                {
                    // Linear X, Y and Z need the DRF direction to lie in the view so the dimension
                    // can run along it.
                    annotationPlane = pselectionPlane;
                }
                else if (canShowBasicDimensionY && (drf.DirY.IsPerpendicularTo(framedEvaluation.Frame.DirZ)))
                {
                    annotationPlane = pselectionPlane;
                }
                else if (canShowBasicDimensionZ && (drf.DirZ.IsPerpendicularTo(framedEvaluation.Frame.DirZ)))
                {
                    annotationPlane = pselectionPlane;
                }
                else if (canShowBasicDimensionU && drf.DirX.IsParallelTo(framedEvaluation.Frame.DirZ))
                {
                    // U, V and W repeat the distance-to-axis tests, so either flag allows a view
                    // along the same DRF direction.
                    annotationPlane = pselectionPlane;
                }
                else if (canShowBasicDimensionV && drf.DirY.IsParallelTo(framedEvaluation.Frame.DirZ))
                {
                    annotationPlane = pselectionPlane;
                }
                else if (canShowBasicDimensionW && drf.DirZ.IsParallelTo(framedEvaluation.Frame.DirZ))
                {
                    annotationPlane = pselectionPlane;
                }
            }
            else if ((preselection is INominalFace face))
            {
                // Planar face: its modeler surface plane is returned, and that plane's direction
                // serves as the normal. The tests repeat the framed branch in the same order, and
                // a non-planar face yields false.
                IPlane facePlane = face.ModelerFace.GetSurface<IPlane>();
                if (facePlane != null)
                {
                    if (CanShowPlaceCompositeFeatureRadiusBasicDimensionOnPlanarEvaluation(facePlane.Direction))
                    {
                        annotationPlane = facePlane;
                    }
                    else if (CanShowPlaceCompositeFeatureWidthBasicDimensionOnPlanarEvaluation(facePlane.Direction))
                    {
                        annotationPlane = facePlane;
                    }
                    else if (CanShowPlacePatternStepBasicDimensionOnFramedEvaluation(facePlane.Direction))
                    {
                        annotationPlane = facePlane;
                    }
                    else if (canShowBasicDimensionsDistanceToAxisX && drf.DirX.IsParallelTo(facePlane.Direction))
                    {
                        annotationPlane = facePlane;
                    }
                    else if (canShowBasicDimensionsDistanceToAxisY && drf.DirY.IsParallelTo(facePlane.Direction))
                    {
                        annotationPlane = facePlane;
                    }
                    else if (canShowBasicDimensionsDistanceToAxisZ && drf.DirZ.IsParallelTo(facePlane.Direction))
                    {
                        annotationPlane = facePlane;
                    }
                    else if (CanShowPlaceDatumTargetsSetStepAngleBasicDimensionOnFramedEvaluation(facePlane.Direction))
                    {
                        annotationPlane = facePlane;
                    }
                    else if (canShowBasicDimensionX && (drf.DirX.IsPerpendicularTo(facePlane.Direction)))
                    {
                        annotationPlane = facePlane;
                    }
                    else if (canShowBasicDimensionY && (drf.DirY.IsPerpendicularTo(facePlane.Direction)))
                    {
                        annotationPlane = facePlane;
                    }
                    else if (canShowBasicDimensionZ && (drf.DirZ.IsPerpendicularTo(facePlane.Direction)))
                    {
                        annotationPlane = facePlane;
                    }
                    else if (canShowBasicDimensionU && drf.DirX.IsParallelTo(facePlane.Direction))
                    {
                        annotationPlane = facePlane;
                    }
                    else if (canShowBasicDimensionV && drf.DirY.IsParallelTo(facePlane.Direction))
                    {
                        annotationPlane = facePlane;
                    }
                    else if (canShowBasicDimensionW && drf.DirZ.IsParallelTo(facePlane.Direction))
                    {
                        annotationPlane = facePlane;
                    }
                }
            }

            // False when no test passed, or when the preselection is neither a framed evaluation
            // nor a planar face.
            return annotationPlane != null;
        }

        /// <summary>
        /// Name supplier for ShowDatumCommand: it ignores the datum and always returns the default
        /// annotation plane name.
        /// </summary>
        private string GenerateOptionalDatumName(IDatum datum) => Annotations.AnnotationHelper.AnnotationPlaneDefaultName;
    }
}
