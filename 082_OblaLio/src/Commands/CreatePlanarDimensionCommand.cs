/*
 * Creates one planar dimension on a datum plane from selected sketch entities, either directly
 * through the static Execute entry point or when a session runs the command through its Prepare
 * and Apply steps. Apply picks a builder by dimension type. Each builder turns the selections into
 * derived curve or point geometry, asks DimensionCreationHelper for dimension geometry, creates
 * the dimension and its presentation, and stores the presentation in CreatedDimensionPresentation.
 * When a proxy is requested and the dimension is a super-sketch dimension, Apply then runs a
 * follow-up command on that presentation. The replay methods hand out an initializer built from
 * the same stored inputs.
 */
using System;
using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Command holding every input for one dimension; the builders overwrite the line and text
    /// positions as they fill in defaults, so those values can differ after Apply from what the
    /// caller passed.
    /// </summary>
    public class CreatePlanarDimensionCommand : ContextCommand, ICommand, ICommandReplayable
    {
        /// <summary>
        /// The name a recorded script gives this command; its initializer is registered under it.
        /// </summary>
        public const string CommandName = "CreatePlanarDimension";

        #region Data

        /// <summary>
        /// Built only by StartExecutableCommand, and only when both positions are known; it stays
        /// null otherwise.
        /// </summary>
        private CreatePlanarDimensionCommandInitializer _initializer;
        private IDatum DatumPlane { get; }
        /// <summary>
        /// Settable because the arc length, radius and diameter builders replace a missing or
        /// off-curve value with the curve midpoint.
        /// </summary>
        private Point3D? DimensionLinePosition { get; set; }
        /// <summary>
        /// Settable because builders fill it from the dimension curve midpoint, or clear it to null
        /// when they move the line position.
        /// </summary>
        private Point3D? DimensionTextPosition { get; set; }
        /// <summary>
        /// PickedPosition1 and PickedPosition2 are the pick points on the two selections; the
        /// distance and angular builders return false without them.
        /// </summary>
        private Point3D? PickedPosition1 { get; set; }
        private Point3D? PickedPosition2 { get; set; }
        /// <summary>
        /// Null lets the linear helpers choose the orientation; true or false forces it and also
        /// overrides the helper's returned flag.
        /// </summary>
        private bool? IsHorizontal { get; set; }
        /// <summary>
        /// When true, an interactive distance dimension uses the SizedWidthToHeight alignment
        /// instead of leaving alignment unset, the same as when a script is running.
        /// </summary>
        private bool ForceAlignedIfNull { get; set; }
        /// <summary>
        /// Controls whether Apply runs CreateDCMDimensionCommand after creation; Execute always
        /// passes true.
        /// </summary>
        private bool CreateDCMProxy { get; set; }

        /// <summary>
        /// Handed unchanged to CreateDCMDimensionCommand.Execute.
        /// </summary>
        private ChiralityFlag OverrideChirality { get; }

        private DimensionConstraintType DimensionType { get; }
        /// <summary>
        /// Order matters: the builders read the first member, and the distance and angular builders
        /// also read the last member as the second entity.
        /// </summary>
        private IList<IEvaluation> SelectedEvaluations { get; }
        /// <summary>
        /// Dimension presentation
        /// </summary>
        public IDimensionPresentation CreatedDimensionPresentation { get; private set; }

        #endregion

        #region Construction
        /// <summary>
        /// Begin operating on the figure
        /// </summary>
        public CreatePlanarDimensionCommand(IRootContext rootContext, IList<IEvaluation> selectedEvaluations, IDatum datumPlane, Point3D? dimensionLinePosition, Point3D? dimensionTextPosition, Point3D? pickedPosition1, Point3D? pickedPosition2, bool? isHorizontal, DimensionConstraintType dimensionType, bool createDCMProxy = true, bool forceAlignedIfNull = false, ChiralityFlag overrideChirality = ChiralityFlag.Default) : base(rootContext)
        {
            // The constructor only stores values; nothing is validated until Prepare and the
            // builders run.
            SelectedEvaluations = selectedEvaluations;
            DatumPlane = datumPlane;
            DimensionLinePosition = dimensionLinePosition;
            DimensionTextPosition = dimensionTextPosition;
            PickedPosition1 = pickedPosition1;
            PickedPosition2 = pickedPosition2;
            IsHorizontal = isHorizontal;
            DimensionType = dimensionType;
            CreateDCMProxy = createDCMProxy;
            ForceAlignedIfNull = forceAlignedIfNull;
            OverrideChirality = overrideChirality;
        }
        #endregion

        /// <summary>
        /// Returns null without creating a command when there is no datum, the type is NoDimension,
        /// or nothing is selected. It also returns null when the session reports that execution
        /// failed. Otherwise it returns the executed command, whose CreatedDimensionPresentation
        /// the caller can read; that property can still be null if a builder rejected the input.
        /// </summary>
        public static CreatePlanarDimensionCommand Execute(IRootContext rootContext, IList<IEvaluation> selectedEvaluations, IDatum datum, Point3D? dimensionLinePosition, Point3D? dimensionTextPosition, Point3D? pickedPosition1, Point3D? pickedPosition2, bool? isHorizontal, DimensionConstraintType dimensionType, bool forceAlignedIfNull = false, ChiralityFlag overrideChirality = ChiralityFlag.Default)
        {
            // The checks run in order, so selectedEvaluations is read only when a datum exists and
            // the type is not NoDimension.
            if (datum == null || dimensionType.Equals(DimensionConstraintType.NoDimension) || selectedEvaluations.IsEmpty())
            {
                return null;
            }

            // The proxy flag is fixed to true here, so dimensions created through this entry point
            // always go through the super-sketch check in Apply.
            var command = new CreatePlanarDimensionCommand(rootContext, selectedEvaluations, datum, dimensionLinePosition, dimensionTextPosition, pickedPosition1, pickedPosition2, isHorizontal, dimensionType, true, forceAlignedIfNull, overrideChirality);

            // Session.Current runs the command's lifecycle; a false result means the command did
            // not finish.
            if (!Session.Current.ExecuteCommand(command))
            {
                return null;
            }

            return command;
        }
        #region IOblaLioCommand Interface
        /// <summary>
        /// Unique command name
        /// </summary>
        public string Name
        {
            // Display name for the command, separate from the CommandName constant used by
            // recorded scripts.
            get
            {
                return "Create Dimension";
            }
        }

        /// <summary>
        /// In prepare state
        /// </summary>
        public void Prepare()
        {
            // Throwing here stops the command before Apply, so the builders' own empty checks
            // matter only when Apply is reached another way.
            if (SelectedEvaluations.IsEmpty())
            {
                throw CommandException.Create("No selections to create dimension");
            }

            // The value is discarded; only the property access on the active design context's root
            // part takes place.
            _ = Context.GetActiveContext<IDesignContext>().RootPart.DemandSettings;
        }

        /// <summary>
        /// In apply state
        /// </summary>
        public void Apply()
        {
            // The builders return bool, but Apply ignores it; a rejected input shows only as
            // CreatedDimensionPresentation staying null.
            switch (DimensionType)
            {
                case DimensionConstraintType.Length:
                    CreateLengthDimension();
                    break;
                case DimensionConstraintType.Radius:
                    CreateRadiusDimension();
                    break;
                case DimensionConstraintType.ArcLength:
                    CreateArcLengthDimension();
                    break;
                case DimensionConstraintType.Diameter:
                    CreateDiameterDimension();
                    break;
                // The horizontal, vertical and plain distance types share one builder; orientation
                // comes from IsHorizontal and the helper, not from the enum value.
                case DimensionConstraintType.HorizontalDistance:
                case DimensionConstraintType.VerticalDistance:
                case DimensionConstraintType.Distance:
                    CreateDistanceDimension();
                    break;
                case DimensionConstraintType.Angle:
                    CreateAngularDimension();
                    break;
                default:
                    // Reached by NoDimension and any other unlisted type when the command is run
                    // without going through Execute's guard.
                    throw Error.UnexpectedCaseException("Unsupported dimension is being created");
            }

            // The null check covers every builder that returned false, so a failed creation never
            // reaches the follow-up command.
            if (CreateDCMProxy &&
                CreatedDimensionPresentation != null &&
                CreatedDimensionPresentation.Dimension.IsSuperSketchDimension)
            {
                // Runs as a separate command in the current context, after the dimension and its
                // text already exist.
                CreateDCMDimensionCommand.Execute(Context, CreatedDimensionPresentation, OverrideChirality);
            }
        }

        /// <summary>
        /// In complete state, successfully finished command execution
        /// </summary>
        public virtual void Complete()
        {
        }

        /// <summary>
        /// No cleanup is needed whether or not the command succeeded, because all state lives in
        /// this instance.
        /// </summary>
        public void Finally(bool succeeded)
        {
        }
        #endregion

        /// <summary>
        /// Accepts only a sketch curve with line geometry as the first selection; any other
        /// selection returns false before anything is created.
        /// </summary>
        private bool CreateLengthDimension()
        {
            //Make sure evaluations are not null or empty
            if (SelectedEvaluations.IsEmpty())
            {
                return false;
            }

            //Get evaluation
            var evaluation = SelectedEvaluations.GetFirstMember();

            //Validation
            var sketchCurve = evaluation as ISketchCurve;
            if (sketchCurve == null || !sketchCurve.IsGeometry<ILine>())
            {
                return false;
            }

            // The first selection is wrapped as derived segment geometry. Identity matrices are
            // then passed for both transforms, so the geometry is computed directly in the datum
            // plane's frame.
            var curve = CurveOfSegment.TryCreate(evaluation);

            var linearDimensionGeometry = DimensionCreationHelper.CreatePlanarLengthDimensionGeometry(curve, Matrix.Identity, Matrix.Identity, DatumPlane.Plane, null, DatumPlane.Context, false);

            // The datum is passed both as the owner and as the plane context; a null line position
            // is passed through, so the helper chooses the placement.
            DimensionCreationHelper.CreatePlanarLengthDimension(
                DatumPlane,
                curve,
                null,
                DatumPlane,
                linearDimensionGeometry,
                DimensionLinePosition,
                null,
                out var createdDimension,
                out var dimensionPresentation);

            if (dimensionPresentation == null)
            {
                return false;
            }

            CreatedDimensionPresentation = dimensionPresentation;

            // When the caller gave no text position, the text is centred on the created dimension
            // curve, for example halfway between the two extension lines.
            if (!DimensionTextPosition.HasValue)
            {
                DimensionTextPosition = dimensionPresentation.DimensionCurve.MidPoint;
            }

            // Success depends on the text step as well, so the method can report false even after
            // the dimension and presentation exist.
            return DimensionCreationHelper.CreateLinearDimensionText(createdDimension, DimensionTextPosition, dimensionPresentation, null) != null;
        }

        /// <summary>
        /// Requires circle geometry, so it accepts both full circles and arcs; it does not check
        /// for a closed curve the way the diameter builder does.
        /// </summary>
        private bool CreateArcLengthDimension()
        {
            if (SelectedEvaluations.IsEmpty())
            {
                return false;
            }

            var evaluation = SelectedEvaluations.GetFirstMember();
            var sketchCurve = evaluation as ISketchCurve;
            if ((sketchCurve == null || !sketchCurve.IsGeometry<ICircle>()))
            {
                return false;
            }

            // A missing line position falls back to the arc midpoint, as for radius and diameter,
            // and the text position is cleared with it.
            if (DimensionLinePosition == null)
            {
                // The default comes from the trimmed curve, so on an arc it is the arc's midpoint,
                // not a point on the full circle.
                DimensionLinePosition = sketchCurve.TrimmedCurve.MidPoint;
                DimensionTextPosition = null;
            }

            var curve = CurveOfSegment.TryCreate(evaluation);

            // HorizontalArcSupported is the only calculation flag passed; identity transforms
            // again keep the geometry in the datum plane frame.
            var arclengthDimensionGeometry = DimensionCreationHelper.CreateArcLengthDimensionGeometry(DimensionCalculationFlags.HorizontalArcSupported, curve, Matrix.Identity, Matrix.Identity, DatumPlane.Plane, DatumPlane.Context, false);

            // Value is safe to read here because the block above guarantees a line position.
            DimensionCreationHelper.CreatePlanarArcLengthDimension(
                DatumPlane,
                curve,
                null,
                DatumPlane,
                arclengthDimensionGeometry,
                DimensionLinePosition.Value,
                out var createdDimension,
                out var dimensionPresentation);

            if (dimensionPresentation == null)
            {
                return false;
            }

            CreatedDimensionPresentation = dimensionPresentation;

            // A text position cleared above is refilled here from the dimension curve midpoint.
            if (!DimensionTextPosition.HasValue)
            {
                DimensionTextPosition = dimensionPresentation.DimensionCurve.MidPoint;
            }

            // Arc length text goes through the angular text helper, and its result decides the
            // return value.
            return DimensionCreationHelper.CreateAngularDimensionText(DimensionTextPosition, dimensionPresentation) !=
                   null;
        }

        /// <summary>
        /// Accepts a circle or arc as the first selection. A line position that is missing or not
        /// on the trimmed curve is moved to the curve midpoint.
        /// </summary>
        private bool CreateRadiusDimension()
        {
            //Make sure evaluations are not null or empty
            if (SelectedEvaluations.IsEmpty())
            {
                return false;
            }

            //Get evaluation
            var evaluation = SelectedEvaluations.GetFirstMember();

            //Validation
            var sketchCurve = evaluation as ISketchCurve;
            if (sketchCurve == null || !sketchCurve.IsGeometry<ICircle>())
            {
                return false;
            }

            // ContainsPoint is tested on the trimmed curve, so a pick on the hidden part of a
            // circle an arc lies on also falls back to the arc midpoint.
            if (DimensionLinePosition == null || !sketchCurve.TrimmedCurve.ContainsPoint(DimensionLinePosition.Value))
            {
                DimensionLinePosition = sketchCurve.TrimmedCurve.MidPoint;
                // Clearing the text position keeps text from staying at a spot chosen for a line
                // position that was just replaced.
                DimensionTextPosition = null;
            }

            var curve = CurveOfSegment.TryCreate(evaluation);

            var dimensionGeometry = DimensionCreationHelper.CreatePlanarRadialDimensionGeometry(curve, Matrix.Identity, Matrix.Identity, DatumPlane.Plane, DatumPlane.Context, false);
            DimensionCreationHelper.CreatePlanarRadialDimension(
                DatumPlane,
                curve,
                null,
                DatumPlane,
                dimensionGeometry,
                DimensionLinePosition.Value,
                out var createdDimension,
                out var dimensionPresentation);

            if (dimensionPresentation == null)
            {
                return false;
            }

            CreatedDimensionPresentation = dimensionPresentation;
            // Radius text uses the diameter text helper with a text position that may be null, and
            // its result is not checked, so success means only that a presentation exists.
            DimensionCreationHelper.CreateDiameterDimensionText(createdDimension, DimensionTextPosition, dimensionPresentation);
            return true;
        }

        /// <summary>
        /// Requires a closed circle: a curve whose start and end points differ is rejected, so arcs
        /// cannot get a diameter dimension.
        /// </summary>
        private bool CreateDiameterDimension()
        {
            //Make sure evaluations are not null or empty
            if (SelectedEvaluations.IsEmpty())
            {
                return false;
            }

            //Get evaluation
            var evaluation = SelectedEvaluations.GetFirstMember();

            //Validation
            var sketchCurve = evaluation as ISketchCurve;
            // The checks run in order, so StartPoint and EndPoint are compared only on a sketch
            // curve with circle geometry.
            if (sketchCurve == null || !sketchCurve.IsGeometry<ICircle>() || !sketchCurve.StartPoint.Equals(sketchCurve.EndPoint))
            {
                return false;
            }

            if (DimensionLinePosition == null || !sketchCurve.TrimmedCurve.ContainsPoint(DimensionLinePosition.Value))
            {
                DimensionLinePosition = sketchCurve.TrimmedCurve.MidPoint;
                DimensionTextPosition = null;
            }

            var curve = CurveOfSegment.TryCreate(evaluation);
            // This builder alone among the single-curve ones stops when the segment wrapper cannot
            // be created.
            if (curve == null)
            {
                return false;
            }

            var dimensionGeometry = DimensionCreationHelper.CreatePlanarDiameterDimensionGeometry(curve, Matrix.Identity, Matrix.Identity, DatumPlane.Plane, DatumPlane.Context, false);
            DimensionCreationHelper.CreatePlanarDiameterDimension(
                DatumPlane,
                curve,
                null,
                DatumPlane,
                dimensionGeometry,
                DimensionLinePosition.Value,
                out var createdDimension,
                out var dimensionPresentation);

            if (dimensionPresentation == null)
            {
                return false;
            }

            CreatedDimensionPresentation = dimensionPresentation;
            // As with radius, the text result is ignored, and success depends only on the
            // presentation.
            DimensionCreationHelper.CreateDiameterDimensionText(createdDimension, DimensionTextPosition, dimensionPresentation);

            return true;
        }

        /// <summary>
        /// Builds a linear distance between two selections, each a sketch curve, datum line, sketch
        /// point or datum point. The concentric-circle case is tried first and the general linear
        /// pair after it. Every call also needs both pick points and a text position.
        /// </summary>
        private bool CreateDistanceDimension()
        {
            //Make sure selections are not null or empty
            if (SelectedEvaluations.IsEmpty() && SelectedEvaluations.Count != 2)
            {
                return false;
            }

            // The first and last members are used as the two ends of the distance; no other
            // members are read.
            var firstEvaluation = SelectedEvaluations.GetFirstMember();
            var secondEvaluation = SelectedEvaluations.GetLastMember();

            var firstSketchCurve = firstEvaluation as ISketchCurve;
            var firstSketchPoint = firstEvaluation as ICurvePoint;
            var firstDatumLine = firstEvaluation as IDatumLine;
            var firstDatumPoint = firstEvaluation as IDatumPoint;

            IDerivedProjectedTrimmedCurve firstCurve = null;

            // Checks follow a fixed order, so a selection that matches more than one interface is
            // treated as the first kind that matches. If none match, the curve stays null.
            if (firstSketchCurve != null)
            {
                // Circles and arcs become circle geometry so the helper can measure from the
                // centre; every other sketch curve becomes a segment.
                if (firstSketchCurve.TrimmedCurve.IsGeometry<ICircle>())
                {
                    firstCurve = CircleOfCircle.TryCreate(firstSketchCurve);
                }
                else
                {
                    firstCurve = CurveOfSegment.TryCreate(firstSketchCurve);
                }
            }
            else if (firstDatumLine != null)
            {
                firstCurve = AxisOfGeometric.TryCreate(firstDatumLine);
            }
            else if (firstSketchPoint != null)
            {
                // A point is first treated as a segment node; only when that returns null is it
                // wrapped as a plain sketch curve point.
                firstCurve = PointOnSegment.TryCreateForSegmentNode(firstSketchPoint) ?? SketchCurvePoint.TryCreate(firstSketchPoint);
            }
            else if (firstDatumPoint != null)
            {
                firstCurve = PointOfDatumPoint.TryCreate(firstDatumPoint);
            }

            var secondSketchCurve = secondEvaluation as ISketchCurve;
            var secondSketchPoint = secondEvaluation as ICurvePoint;
            var secondDatumLine = secondEvaluation as IDatumLine;
            var secondDatumPoint = secondEvaluation as IDatumPoint;

            IDerivedProjectedTrimmedCurve secondCurve = null;

            // Same classification as for the first selection, applied to the last member.
            if (secondSketchCurve != null)
            {
                if (secondSketchCurve.TrimmedCurve.IsGeometry<ICircle>())
                {
                    secondCurve = CircleOfCircle.TryCreate(secondSketchCurve);
                }
                else
                {
                    secondCurve = CurveOfSegment.TryCreate(secondSketchCurve);
                }
            }
            else if (secondDatumLine != null)
            {
                secondCurve = AxisOfGeometric.TryCreate(secondDatumLine);
            }
            else if (secondSketchPoint != null)
            {
                secondCurve = PointOnSegment.TryCreateForSegmentNode(secondSketchPoint) ?? SketchCurvePoint.TryCreate(secondSketchPoint);
            }
            else if (secondDatumPoint != null)
            {
                secondCurve = PointOfDatumPoint.TryCreate(secondDatumPoint);
            }

            ILinearDimensionGeometry linearDimensionGeometry = null;
            // These defaults are overwritten by whichever helper call succeeds, and are then
            // passed on to the creation call.
            var firstDimGeometryPickResult = default(DerivedGeometryPickResult);
            var secondDimGeometryPickResult = default(DerivedGeometryPickResult);
            var isHorizontal = false;
            bool? directionReversed = null;
            IDimensionPresentation dimensionPresentation = null;


            // Positions are checked only after both selections are classified, so missing picks
            // return false with nothing created.
            if (!PickedPosition1.HasValue || !PickedPosition2.HasValue || !DimensionTextPosition.HasValue)
            {
                return false;
            }

            // The pick points also serve as the tic-tac-toe points, so the helper gets no separate
            // placement hints.
            var dimensionUIContext = new DimensionUIContext
            {
                FirstProjectedPickPoint = PickedPosition1.Value,
                SecondProjectedPickPoint = PickedPosition2.Value,
                FirstTicTacToePoint = PickedPosition1.Value,
                SecondTicTacToePoint = PickedPosition2.Value
            };

            var dd = Design.GetDesign(firstEvaluation);

            // Both pick results use the first selection's design root part, so the two selections
            // are assumed to belong to the same design.
            var firstDimGeometryPickResult2 = new DerivedGeometryPickResult(null, firstCurve, dd.RootPart, firstEvaluation,
                firstEvaluation.Context, firstEvaluation, null);
            var secondDimGeometryPickResult2 = new DerivedGeometryPickResult(null, secondCurve, dd.RootPart,
                secondEvaluation, secondEvaluation.Context, secondEvaluation, null);
            // The list holds one candidate pair tagged as a linear dimension; the helpers choose
            // from it.
            var pickResults = new List<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>>();

            pickResults.Add(new Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>(
                DimType.LinearDimension,
                new Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>(firstDimGeometryPickResult2,
                    secondDimGeometryPickResult2)));

            // Interactive use without forcing leaves the alignment null for the helper to choose.
            // A running script or ForceAlignedIfNull gives SizedWidthToHeight, for example.
            var dirInternal = !ScriptHelper.IsScriptRunning && !ForceAlignedIfNull
                ? (AlignmentDirection?)null
                : AlignmentDirection.SizedWidthToHeight;


            // An explicit orientation beats both choices above: true gives Horizontal and false
            // gives Vertical.
            if (IsHorizontal.HasValue)
            {
                dirInternal = IsHorizontal.Value ? AlignmentDirection.Horizontal : AlignmentDirection.Vertical;
            }

            // The concentric test places from the second pick point rather than the text position.
            // On success it returns its own geometry and orientation flag.
            if (!DimensionCreationHelper.TryGetConcentricCircleLinearDimensionPair(pickResults, DatumPlane.Plane, PickedPosition2.Value, true,
                out linearDimensionGeometry, out firstDimGeometryPickResult, out secondDimGeometryPickResult, out isHorizontal))
            {
                // Fallback for all other pairs. It places from the text position with the
                // alignment worked out above. When it also fails, no dimension is created and the
                // method returns false.
                if (DimensionCreationHelper.TryGetLinearDimensionPair(true, false, dimensionUIContext, DatumPlane,
                    pickResults, DatumPlane.Plane, DimensionTextPosition.Value, null, null, dirInternal, true,
                    out _, out firstDimGeometryPickResult, out secondDimGeometryPickResult, out directionReversed,
                    out linearDimensionGeometry))
                {
                    // The caller's orientation, when given, goes in place of the direction flag
                    // the helper returned.
                    DimensionCreationHelper.CreatePlanarLinearDimension(
                        DatumPlane,
                        firstDimGeometryPickResult,
                        secondDimGeometryPickResult,
                        linearDimensionGeometry,
                        DimensionTextPosition,
                        IsHorizontal ?? directionReversed,
                        null,
                        DatumPlane,
                        out var createdDimension,
                        out dimensionPresentation);
                }
            }
            else
            {
                // In the concentric case the helper's own orientation flag is used unless the
                // caller fixed one.
                DimensionCreationHelper.CreatePlanarLinearDimension(
                    DatumPlane,
                    firstDimGeometryPickResult,
                    secondDimGeometryPickResult,
                    linearDimensionGeometry,
                    DimensionTextPosition,
                    IsHorizontal ?? isHorizontal,
                    null,
                    DatumPlane,
                    out var createdDimension,
                    out dimensionPresentation);
            }

            if (dimensionPresentation == null)
            {
                return false;
            }

            CreatedDimensionPresentation = dimensionPresentation;
            return true;
        }

        /// <summary>
        /// Builds an angle between two straight elements, either sketch lines or datum lines. It
        /// needs both pick points and a text position, and nothing is created unless the helper
        /// finds a valid angular pair.
        /// </summary>
        private bool CreateAngularDimension()
        {
            //Make sure selections are not null or empty
            if (SelectedEvaluations.IsEmpty() && SelectedEvaluations.Count != 2)
            {
                return false;
            }

            var firstEvaluation = SelectedEvaluations.GetFirstMember();
            var secondEvaluation = SelectedEvaluations.GetLastMember();

            var firstSketchCurve = firstEvaluation as ISketchCurve;
            var firstDatumLine = firstEvaluation as IDatumLine;

            IDerivedProjectedTrimmedCurve firstCurve = null;
            if (firstSketchCurve != null)
            {
                // Unlike the distance builder, every sketch curve is wrapped as a segment here;
                // circles are rejected below only when both selections are sketch curves.
                firstCurve = CurveOfSegment.TryCreate(firstSketchCurve);
            }
            else if (firstDatumLine != null)
            {
                firstCurve = AxisOfGeometric.TryCreate(firstDatumLine);
            }

            var secondSketchCurve = secondEvaluation as ISketchCurve;
            var secondDatumLine = secondEvaluation as IDatumLine;

            IDerivedProjectedTrimmedCurve secondCurve = null;
            if (secondSketchCurve != null)
            {
                secondCurve = CurveOfSegment.TryCreate(secondSketchCurve);
            }
            else if (secondDatumLine != null)
            {
                secondCurve = AxisOfGeometric.TryCreate(secondDatumLine);
            }

            // The line-geometry check applies only when both selections are sketch curves; a
            // pairing with a datum line skips it.
            if (firstSketchCurve != null && secondSketchCurve != null)
            {
                if (!firstSketchCurve.TrimmedCurve.IsGeometry<ILine>() || !secondSketchCurve.TrimmedCurve.IsGeometry<ILine>())
                {
                    return false;
                }
            }

            if (!PickedPosition1.HasValue || !PickedPosition2.HasValue || !DimensionTextPosition.HasValue)
            {
                return false;
            }

            // As in the distance builder, the first selection's design provides the root part for
            // both pick results.
            var design = Design.GetDesign(firstEvaluation);

            var firstDimGeometryPickResult = new DerivedGeometryPickResult(null, firstCurve, design.RootPart, firstEvaluation,
                firstEvaluation.Context, firstEvaluation, null);
            var secondDimGeometryPickResult = new DerivedGeometryPickResult(null, secondCurve, design.RootPart,
                secondEvaluation, secondEvaluation.Context, secondEvaluation, null);
            var pickResults = new List<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>>();

            pickResults.Add(new Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>(
                DimType.AngularDimension,
                new Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>(firstDimGeometryPickResult,
                    secondDimGeometryPickResult)));

            DerivedGeometryPickResult firstResult, secondResult;
            bool rev1, rev2, isHorizontal;
            Point3D intersectPoint;
            IDimensionPresentation presentation = null;

            // Both pick points are passed so the helper can tell which sides of the two lines
            // enclose the angle. It returns the vertex and a reversal flag for each line.
            if (DimensionCreationHelper.TryGetAngularDimensionPair(pickResults,
                DatumPlane.Plane, PickedPosition1.Value, PickedPosition2.Value, false, DimensionTextPosition.Value,
                true, out firstResult, out secondResult, out rev1, out rev2, out isHorizontal, out intersectPoint))
            {
                // The returned orientation flag is not used; only the reversal flags and the
                // intersection point go to creation.
                DimensionCreationHelper.CreatePlanarAngularDimension(DatumPlane, firstResult, secondResult,
                    intersectPoint, rev1, rev2, null, DatumPlane, out var dimension, out presentation);
            }

            if (presentation == null)
            {
                return false;
            }

            CreatedDimensionPresentation = presentation;
            return true;
        }

        /// <summary>
        /// Builds the initializer only when both positions are known, using the values the builders
        /// may have changed, and returns the current initializer in any case, which can be null.
        /// </summary>
        public IHasExecutableCommand StartExecutableCommand()
        {
            if (DimensionLinePosition.HasValue && DimensionTextPosition.HasValue)
            {
                // The proxy, forced-alignment and chirality settings are not passed to the
                // initializer.
                _initializer = new CreatePlanarDimensionCommandInitializer(Context, SelectedEvaluations, DatumPlane, DimensionLinePosition.Value, DimensionTextPosition.Value, PickedPosition1, PickedPosition2, IsHorizontal, DimensionType);
            }

            return _initializer;
        }

        /// <summary>
        /// Returns the initializer without building it, so it is null until StartExecutableCommand
        /// has succeeded.
        /// </summary>
        public IHasExecutableCommand GetExecutableCommand()
        {
            return _initializer;
        }
    }
}
