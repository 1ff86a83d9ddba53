namespace OblaLio.Api.V16.Scripting.Commands
{
    using Api = global::OblaLio.Api;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using OblaLio.Api.V16.Geometry;
    using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
    using OblaLio.Api.V16.Scripting.Commands.CommandResults;
    using OblaLio.Api.V16.Scripting.Selection;
    using OblaLio.Collections;
    using OblaLio.UserInterface;

    using Geometry = OblaLio.Geometry;
    using IEvaluation = OblaLio.IEvaluation;
    using Line = OblaLio.Geometry.Line;
    using Point = OblaLio.Api.V16.Geometry.Point;
    using TransformHelper = OblaLio.Commands.TransformHelper;

    /// <summary>
    /// This class provides a list of methods that do the exact work done when using the Move command.
    /// </summary>
    public class Move
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="Move"/> class from being created.
        /// </summary>
        private Move() { }

        #endregion

        #region Public Methods

        /// <summary>
        /// Moves the selected object base on the vector
        /// </summary>
        /// <param name="selectObject">The object to move</param>
        /// <param name="value">Vector to move along</param>
        /// <param name="options">Options for the move</param>
        /// <returns>True if the operation succeeds, False otherwise.</returns>
        /// <exception cref="ArgumentException">Thrown if the selection is empty.</exception>
        public static MoveResult Execute(ISelection selectObject, Vector value, MoveOptions options)
        {
            // The tracker is initialized before the command runs, so that GetChanges reports only
            // bodies touched by this move.
            OblaLio.FamilyUpdateTracker<OblaLio.INominalBody> tracker = new OblaLio.FamilyUpdateTracker<OblaLio.INominalBody>(OblaLio.UserInterface.InteractionWindow.ActiveWindow.Document);
            tracker.Initialize();

            List<IEvaluation> selections = System.Linq.Enumerable.ToList(SelectionMethods.GetEvaluations(selectObject));

            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }

            var modifyOptions = new OblaLio.ModificationOptions(
                options.MaintainMirrorRelationships, options.MaintainConnectivity, options.MaintainOffsetRelationships, true);

            var transCmdOptions = new OblaLio.TransformCommandOptions(options.Copy, false, false, modifyOptions)
            {
                PatternOptions = { CopyAsPattern = options.CreatePatterns },
                MoveProtrusionExperiment = options.DetachFirst,
                ReverseMoveBeamGeometry = options.KeepBeamFixed,
            };

            var command = new OblaLio.Commands.TransformCommand(
                OblaLio.UserInterface.InteractionWindow.ActiveWindow,
                OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext,
                selections,
                Geometry.Matrix.CreateTranslation(Vector.Unwrap(nameof(value), value)),
                new System.Collections.ObjectModel.Collection<IEvaluation>(),
                transCmdOptions);

            bool success = OblaLio.UserInterface.Session.Current.ExecuteCommand(command);

            List<OblaLio.INominalBody> changedBodies = new List<OblaLio.INominalBody>();
            List<OblaLio.INominalBody> deletedBodies = new List<OblaLio.INominalBody>();
            List<OblaLio.INominalBody> changedOwners = new List<OblaLio.INominalBody>();
            tracker.GetChanges(changedBodies, deletedBodies, changedOwners);

            // When bodies changed, the result is a success even if the command itself reported
            // failure. When none changed, the command's own result is returned with no bodies.
            return changedBodies.Count > 0 ? new MoveResult(true, changedBodies) : new MoveResult(success, null);
        }

        /// <summary>
        /// Moves the selected objects by the given vector
        /// </summary>
        /// <param name="selectObject">The object to move</param>
        /// <param name="apiFrame">Frame used to determine given axes location</param>
        /// <param name="type">Transformation type</param>
        /// <param name="value">Amount to move by</param>
        /// <param name="options">Options for the move</param>
        /// <returns>True if the operation succeeds, False otherwise.</returns>
        /// <exception cref="ArgumentException">Thrown if the selection is empty.</exception>
        public static MoveResult Execute(ISelection selectObject, Api.V16.Geometry.Frame apiFrame, TransformType type, Vector value, MoveOptions options)
        {
            // The frame and type arguments are not used here. The move is the same translation by
            // the vector as in the first overload.
            OblaLio.FamilyUpdateTracker<OblaLio.INominalBody> tracker = new OblaLio.FamilyUpdateTracker<OblaLio.INominalBody>(OblaLio.UserInterface.InteractionWindow.ActiveWindow.Document);
            tracker.Initialize();

            List<IEvaluation> selections = System.Linq.Enumerable.ToList(SelectionMethods.GetEvaluations(selectObject));

            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }

            var modifyOptions = new OblaLio.ModificationOptions(
                options.MaintainMirrorRelationships, options.MaintainConnectivity, options.MaintainOffsetRelationships, true);

            var parameterTransCmdOptions = new OblaLio.TransformCommandOptions(options.Copy, false, false, modifyOptions)
            {
                PatternOptions = { CopyAsPattern = options.CreatePatterns },
                MoveProtrusionExperiment = options.DetachFirst,
                ReverseMoveBeamGeometry = options.KeepBeamFixed,
            };

            var command = new OblaLio.Commands.TransformCommand(
                OblaLio.UserInterface.InteractionWindow.ActiveWindow,
                OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext,
                selections,
                Geometry.Matrix.CreateTranslation(Vector.Unwrap(nameof(value), value)),
                new System.Collections.ObjectModel.Collection<IEvaluation>(),
                parameterTransCmdOptions);

            bool success = OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
            
            List<OblaLio.INominalBody> changedBodies = new List<OblaLio.INominalBody>();
            List<OblaLio.INominalBody> deletedBodies = new List<OblaLio.INominalBody>();
            List<OblaLio.INominalBody> changedOwners = new List<OblaLio.INominalBody>();
            tracker.GetChanges(changedBodies, deletedBodies, changedOwners);

            return changedBodies.Count > 0 ? new MoveResult(true, changedBodies) : new MoveResult(success, null);
        }

        /// <summary>
        /// Transforms the selected object by given amount and TransformType
        /// </summary>
        /// <param name="selectObject">The object to transform</param>
        /// <param name="apiFrame">Frame used to determine given axes location</param>
        /// <param name="type">Transformation type</param>
        /// <param name="value">Amount to transform by</param>
        /// <param name="options">Options for the move</param>
        /// <returns>True if the operation succeeds, False otherwise.</returns>
        /// <exception cref="ArgumentException">Thrown if the selection is empty.</exception>
        public static MoveResult Execute(ISelection selectObject, Api.V16.Geometry.Frame apiFrame, TransformType type, double value, MoveOptions options)
        {
            // Bodies are tracked from here so that the changed ones can be returned.
            OblaLio.FamilyUpdateTracker<OblaLio.INominalBody> tracker = new OblaLio.FamilyUpdateTracker<OblaLio.INominalBody>(OblaLio.UserInterface.InteractionWindow.ActiveWindow.Document);
            tracker.Initialize();

            List<IEvaluation> selections = System.Linq.Enumerable.ToList(SelectionMethods.GetEvaluations(selectObject));

            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }

            // An unlisted transform type leaves the identity matrix, so the command runs without
            // moving anything.
            Api.V16.Geometry.Matrix matrix = Api.V16.Geometry.Matrix.Identity;
            switch (type)
            {
                case TransformType.TranslateX:
                    // Translation distances scale the unit axis. Example: TranslateX with a value
                    // of 5 moves 5 units along the frame X axis.
                    matrix = Api.V16.Geometry.Matrix.CreateTranslation(apiFrame.DirX.UnitVector * value);
                    break;
                case TransformType.TranslateY:
                    matrix = Api.V16.Geometry.Matrix.CreateTranslation(apiFrame.DirY.UnitVector * value);
                    break;
                case TransformType.TranslateZ:
                    matrix = Api.V16.Geometry.Matrix.CreateTranslation(apiFrame.DirZ.UnitVector * value);
                    break;
                case TransformType.RotateX:
                    // For the rotate types, the value is the angle about the frame axis line,
                    // which passes through the frame origin.
                    matrix = Api.V16.Geometry.Matrix.CreateRotation(apiFrame.AxisX, value);
                    break;
                case TransformType.RotateY:
                    matrix = Api.V16.Geometry.Matrix.CreateRotation(apiFrame.AxisY, value);
                    break;
                case TransformType.RotateZ:
                    matrix = Api.V16.Geometry.Matrix.CreateRotation(apiFrame.AxisZ, value);
                    break;
            }

            var modifyOptions = new OblaLio.ModificationOptions(
                options.MaintainMirrorRelationships, options.MaintainConnectivity, options.MaintainOffsetRelationships, true);

            // The two flags are true here but false in the vector overloads; this is the only
            // difference in the options.
            var parameterTransCmdOptions = new OblaLio.TransformCommandOptions(options.Copy, true, true, modifyOptions)
            {
                PatternOptions = { CopyAsPattern = options.CreatePatterns },
                MoveProtrusionExperiment = options.DetachFirst,
                ReverseMoveBeamGeometry = options.KeepBeamFixed,
            };

            var command = new OblaLio.Commands.TransformCommand(
                OblaLio.UserInterface.InteractionWindow.ActiveWindow,
                OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext,
                selections,
                Api.V16.Geometry.Matrix.Unwrap(nameof(matrix), matrix),
                new System.Collections.ObjectModel.Collection<IEvaluation>(),
                parameterTransCmdOptions);

            bool success = OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
            
            List<OblaLio.INominalBody> changedBodies = new List<OblaLio.INominalBody>();
            List<OblaLio.INominalBody> deletedBodies = new List<OblaLio.INominalBody>();
            List<OblaLio.INominalBody> changedOwners = new List<OblaLio.INominalBody>();
            tracker.GetChanges(changedBodies, deletedBodies, changedOwners);

            return changedBodies.Count > 0 ? new MoveResult(true, changedBodies) : new MoveResult(success, null);
        }

        /// <summary>
        /// Create frame
        /// </summary>
        /// <param name="selectionObject">Selection used to create frame from</param>
        /// <param name="moveAlongCurve">Curve to create a frame along</param>
        /// <returns>Frame object from current selection</returns>
        public static Frame CreateFrame(ISelection selectionObject, ISelection moveAlongCurve = null)
        {
            IList<IEvaluation> selection = CollectionHelper.ToList(SelectionMethods.GetEvaluations(selectionObject));

            var boxObject = TransformHelper.GetOrientedBoxForObjects(selection);
            var placementFreedomType = default(OblaLio.PlacementFreedomType);
            OblaLio.Geometry.IFrame frame = TransformHelper.GetFrameForSingleComponent(ref placementFreedomType, boxObject, selection);

            // Frame sources are tried in priority order: a single-component frame, then edge
            // points on laminar faces, then the oriented box. An empty box falls back to the world
            // frame.
            if (frame != null)
            {
                return Frame.Wrap(frame);
            }
            if (TransformHelper.TryGetFrameForEdgePointsInLaminarFaces(null, selection, out frame))
            {
                return Frame.Wrap(frame);
            }
            if (boxObject.IsEmpty)
            {
                return Frame.World;
            }
            frame = boxObject.Frame;

            // A single selected edge can replace the box axes.
            OblaLio.Geometry.IFrame adjustedFrame = TransformHelper.AdjustFrameForSingleEdge(selection, null);
            if (adjustedFrame != null)
            {
                frame = adjustedFrame;
            }

            if (moveAlongCurve != null)
            {
                var curves = SelectionMethods.GetEvaluations(moveAlongCurve).OfType<OblaLio.Sketch.ISketchCurve>();

                // Starts at the largest double so that the first projection always wins the
                // comparison.
                double currentMinimumDistance = double.MaxValue;
                OblaLio.Geometry.ICurveEvaluation snapPoint = null;

                // Keeps the curve projection closest to the frame origin. Only sketch curves are
                // considered, so other selected items are ignored.
                foreach (var curve in curves)
                {
                    var projectionResult = curve.TrimmedCurve.ProjectPoint(frame.Origin);
                    OblaLio.Geometry.Vector difference = projectionResult.Point - frame.Origin;

                    if (difference.Magnitude < currentMinimumDistance)
                    {
                        currentMinimumDistance = difference.Magnitude;
                        snapPoint = projectionResult;
                    }
                }

                if (snapPoint != null)
                {
                    // If the frame Z axis already matches the curve tangent, the X and Y axes are
                    // kept and only the origin snaps to the curve. Otherwise the frame is rebuilt
                    // from the tangent alone, which resets X and Y.
                    frame = (frame.DirZ == snapPoint.Tangent) ?
                        new OblaLio.Geometry.Frame(snapPoint.Point, frame.DirX, frame.DirY) :
                        new OblaLio.Geometry.Frame(snapPoint.Point, snapPoint.Tangent);
                }

                // Along a curve the frame keeps its snapped or adjusted origin, not the box
                // center.
                return Frame.Wrap(frame);
            }

            // Without a curve the origin moves to the center of the oriented box, keeping the axes
            // found above.
            return Frame.Wrap(new OblaLio.Geometry.Frame(boxObject.Center, frame.DirX, frame.DirY));
        }

        /// <summary>
        /// This method aligns the positive X-axis of the frame toward the direction from the currentFrame to the selectionObject. 
        /// The Y axis of the returned frame will be perpendicular to that X axis and lie in the plane it spans with the Z axis
        /// of currentFrame. The returned frame will have the same Origin as the currentFrame.
        /// </summary>
        /// <param name="selectionObject">the object used to determine direction of the X-axis of the frame</param>
        /// <param name="currentFrame">the frame to orient</param>
        /// <returns>the frame re-oriented with the positive X axis pointing toward the selectionObject</returns>
        public static Frame OrientXAlongDirection(ISelection selectionObject, Frame currentFrame)
        {
            IEvaluation selection;
            // If the selection is empty, the selection variable is left at its default.
            SelectionMethods.GetEvaluations(selectionObject).TryGetFirstMember(out selection);

            OblaLio.Geometry.Point3D origin = Point.Unwrap("point", currentFrame.Origin);

            OblaLio.Geometry.Direction? direction;
            var directionToObject = TransformHelper.TryGetDirectionToObject(selection, origin, out direction);

            // If no direction can be found, or the target is at the origin, the frame is returned
            // unchanged.
            if (directionToObject == null || directionToObject.Value.IsZero)
            {
                return currentFrame;
            }

            // find perpendicular direction in X Z plane
            var dirZ = Direction.Unwrap(nameof(direction), currentFrame.DirZ);
            // The first cross product gives the normal of the plane spanned by the frame Z axis
            // and the target direction.
            OblaLio.Geometry.Vector dirY = OblaLio.Geometry.Vector.Cross(dirZ, directionToObject.Value);
            // A second cross product with the target direction gives a vector that is
            // perpendicular to the target direction and lies in the plane spanned by Z and that
            // direction. This is the Y axis the summary describes.
            dirY = OblaLio.Geometry.Vector.Cross(dirY.Direction, directionToObject.Value);
            direction = dirY.Direction;

            // When Z is parallel to the target direction, the cross product is zero, so no Y axis
            // can be derived from Z.
            if (direction.Value.IsZero)
            {
                direction = null;
            }

            // handle parallel vectors
            if (direction == null || direction.Value.IsZero)
            {
                // Falls back to any direction perpendicular to the new X axis, so a frame can
                // still be built.
                direction = directionToObject.Value.ArbitraryPerpendicular;
            }

            return Frame.Wrap(new OblaLio.Geometry.Frame(origin, directionToObject.Value, direction.Value));
        }

        /// <summary>
        /// Anchor an object to a point
        /// </summary>
        /// <param name="selectionObject">The object to anchor</param>
        /// <param name="point">Point to anchor onto</param>
        /// <returns>Frame object</returns>
        public static Frame Anchor(ISelection selectionObject, Point point)
        {
            IEvaluation selection;
            SelectionMethods.GetEvaluations(selectionObject).TryGetFirstMember(out selection);

            PointOnSegment constrainedPointOnSegment = null;

            // The result is read with .Value below, so a null location throws
            // InvalidOperationException.
            Geometry.Point3D? location = TransformHelper.GetDragLocation3D(selection, Point.Unwrap(nameof(point), point), null, false, ref constrainedPointOnSegment);

            // The returned frame always takes world-aligned axes; only the origin comes from the
            // drag location.
            return Frame.Wrap(new OblaLio.Geometry.Frame(location.Value, OblaLio.Geometry.Frame.World.DirX, OblaLio.Geometry.Frame.World.DirY));
        }

        /// <summary>
        /// Moves an along a trajectory
        /// </summary>
        /// <param name="selectionObject">Object to move</param>
        /// <param name="secondarySelectionObject">Object to move along</param>
        /// <param name="value">How far along the curve to move</param>
        /// <param name="options">Move option</param>
        /// <param name="frame">Should frame be specified for a place not new location</param>
        /// <returns>True if the move succeeds, false otherwise</returns>
        public static CommandResult AlongTrajectoryByDistance(ISelection selectionObject, ISelection secondarySelectionObject, double value, MoveOptions options, Api.V16.Geometry.Frame? frame = null)
        {
            if (!SelectionMethods.GetEvaluations(selectionObject).Any())
            {
                throw new ArgumentException("No valid objects selected");
            }

            var curveEvaluations = SelectionMethods.GetEvaluations(secondarySelectionObject);
            var curveContainer = OblaLio.CurvedPatternGenerator.TryCreate(OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart.Context, curveEvaluations, !options.MaintainOrientation, 2);

            if (curveContainer == null)
            {
                throw new InvalidDataException("Cannot create trajectory from the given selection");
            }

            // Distances beyond the curve length are clamped, so the resulting proportion never
            // exceeds 1. Example: with length 10 and a value of 25, the proportion is 1.0. A
            // negative value is not clamped.
            if (value > curveContainer.FullCurve.Length)
            {
                value = curveContainer.FullCurve.Length;
            }

            // A zero-length curve would divide by zero here.
            double proportion = value / curveContainer.FullCurve.Length;
            return AlongTrajectory(selectionObject, secondarySelectionObject, proportion, options, frame);
        }

        /// <summary>
        /// Moves an along a trajectory
        /// </summary>
        /// <param name="selectionObject">Object to move</param>
        /// <param name="secondarySelectionObject">Object to move along</param>
        /// <param name="value">How far along the curve to move</param>
        /// <param name="options">Move option</param>
        /// <param name="frame">Should frame be specified for a place not new location</param>
        /// <returns>True if the move succeeds, false otherwise</returns>
        public static CommandResult AlongTrajectory(ISelection selectionObject, ISelection secondarySelectionObject, double value, MoveOptions options, Api.V16.Geometry.Frame? frame = null)
        {
            var selections = SelectionMethods.GetEvaluations(selectionObject);

            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }

            // Compressing the selection happens after the emptiness check, and the frame below is
            // built from the uncompressed selection.
            selections = selections.CompressSelection();

            // A caller-supplied frame takes precedence over the one derived from the selection.
            Api.V16.Geometry.Frame apiFrame = frame ?? CreateFrame(selectionObject, secondarySelectionObject);

            var curveEvaluations = SelectionMethods.GetEvaluations(secondarySelectionObject).ToList();
            var curveContainer = OblaLio.CurvedPatternGenerator.TryCreate(OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart.Context, curveEvaluations, !options.MaintainOrientation, 2);

            if (curveContainer == null)
            {
                throw new InvalidDataException("Cannot create trajectory from the given selection");
            }

            Geometry.Point3D start = Point.Unwrap("point", apiFrame.Origin);
            // The value is a proportion of the full curve, where 0 is the start and 1 is the end.
            Geometry.Point3D end = curveContainer.FullCurve.EvalProportion(value).Point;

            // When the start and end match and no copy is requested, the move does nothing and is
            // reported as a success without running a command. With Copy set, the command still
            // runs so that a copy is produced.
            if ((start.Equals(end)) && !options.Copy)
            {
                return new CommandResult(true);
            }

            return DoMoveAlongTrajectory(selections, curveEvaluations, curveContainer, start, end, options);
        }

        /// <summary>
        /// Moves the origin of an object to the designated point
        /// </summary>
        /// <param name="selectionObject">The object(s) being moved along specified curve</param>
        /// <param name="secondarySelectionObject">The object list specifying the curve</param>
        /// <param name="apiEnd">The point at which to place the object(s)' origin</param>
        /// <param name="options">Options for the move</param>
        /// <param name="frame">Frame location of selected objects to move</param>
        /// <returns>True if the move succeeds, false otherwise</returns>
        /// <exception cref="InvalidDataException"> Thrown when curve cannot be generated </exception>
        public static CommandResult AlongTrajectory(ISelection selectionObject, ISelection secondarySelectionObject, Point apiEnd, MoveOptions options, Api.V16.Geometry.Frame? frame = null)
        {
            var selections = SelectionMethods.GetEvaluations(selectionObject);

            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }

            var compressedSelections = selections.CompressSelection();

            var apiFrame = frame ?? CreateFrame(selectionObject, secondarySelectionObject);

            var curveEvaluations = SelectionMethods.GetEvaluations(secondarySelectionObject);
            var curveContainer = OblaLio.CurvedPatternGenerator.TryCreate(OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart.Context, curveEvaluations, !options.MaintainOrientation, 2);

            if (curveContainer == null)
            {
                throw new InvalidDataException("Cannot create trajectory from the given selection");
            }

            Geometry.Point3D start = Point.Unwrap("point", apiFrame.Origin);
            Geometry.Point3D end = Point.Unwrap("point", apiEnd);

            return DoMoveAlongTrajectory(compressedSelections, curveEvaluations, curveContainer, start, end, options);
        }

        /// <summary>
        /// Does the move along curve
        /// </summary>
        /// <param name="selections">Objects to move</param>
        /// <param name="secondarySelection">Objects along the curve</param>
        /// <param name="curveContainer">Curve to move along</param>
        /// <param name="start">Frame to begin at </param>
        /// <param name="end">Destination point</param>
        /// <param name="options">Options for the move</param>
        /// <returns>Response to the move</returns>
        private static CommandResult DoMoveAlongTrajectory(ICollection<IEvaluation> selections, ICollection<IEvaluation> secondarySelection, OblaLio.CurvedPatternGenerator curveContainer, Geometry.Point3D start, Geometry.Point3D end, MoveOptions options)
        {
            var modifyOptions = new OblaLio.ModificationOptions(
                options.MaintainMirrorRelationships, options.MaintainConnectivity, options.MaintainOffsetRelationships, true);

            // The trajectory is trimmed to the start and end points first, so the transform taken
            // below covers only that stretch.
            curveContainer = curveContainer.Retrim(start, end, !options.MaintainOrientation);
            // The transform at index 1 is used, which assumes that Retrim returns at least two
            // transforms.
            Geometry.Matrix trans = curveContainer.Transforms[1];

            var parameterTransCmdOptions = new OblaLio.TransformCommandOptions(options.Copy, true, true, modifyOptions)
            {
                PatternOptions = { CopyAsPattern = options.CreatePatterns },
                MoveProtrusionExperiment = options.DetachFirst,
                ReverseMoveBeamGeometry = options.KeepBeamFixed,
            };

            var command = new OblaLio.Commands.TransformCommand(
                OblaLio.UserInterface.InteractionWindow.ActiveWindow,
                OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext,
                selections,
                trans,
                new System.Collections.ObjectModel.Collection<IEvaluation>(),
                parameterTransCmdOptions);

            return new CommandResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(command));
        }

        /// <summary>
        /// Moves object to another object along a curve
        /// </summary>
        /// <param name="selectionObject">Selected object to move</param>
        /// <param name="secondarySelectionObject">Object to move to</param>
        /// <param name="uptoObject">Curve to move the object along</param>
        /// <param name="options">Options for move</param>
        /// <param name="frame">Objct's frame</param>
        /// <returns>Response to the move</returns>
        /// <exception cref="InvalidDataException">Throws exception when curve cannot be generated.</exception>
        public static CommandResult AlongTrajectory(ISelection selectionObject, ISelection secondarySelectionObject, ISelection uptoObject, MoveOptions options, Api.V16.Geometry.Frame? frame = null)
        {
            var selections = SelectionMethods.GetEvaluations(selectionObject);

            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }

            selections = selections.CompressSelection();

            Api.V16.Geometry.Frame apiFrame = frame ?? CreateFrame(selectionObject, secondarySelectionObject);

            var curveEvaluations = SelectionMethods.GetEvaluations(secondarySelectionObject);
            // Exactly one target object is expected.
            var upto = SelectionMethods.GetEvaluations(uptoObject).GetSingleMember();

            Geometry.Point3D origin = Point.Unwrap("point", apiFrame.Origin);
            // No reachable point on the target means the move fails without throwing.
            Geometry.Point3D? point = TransformHelper.GetMoveToPoint(upto, origin);
            if (point == null)
            {
                return new CommandResult(false);
            }

            var to = point.Value;

            var curveContainer = OblaLio.CurvedPatternGenerator.TryCreate(OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart.Context, curveEvaluations, !options.MaintainOrientation, 2);

            if (curveContainer == null)
            {
                throw new InvalidDataException("Cannot create trajectory from the given selection");
            }

            // The transform follows the full curve from the frame origin to the target point. A
            // null result leaves success false, and no command is run.
            Geometry.Matrix trans = OblaLio.Modeler.CompositeCurve.GetTransformAlongCurve(curveContainer.FullCurve, origin, to, false);

            bool success = false;
            if (trans != null)
            {
                var command = new OblaLio.Commands.MoveUpToCommand(
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow,
                    selections,
                    trans,
                    null,
                    null,
                    options.CreatePatterns,
                    options.Copy,
                    false,
                    selections);

                success = OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
            }

            return new CommandResult(success);
        }

        /// <summary>
        /// Move object to face of another objecct
        /// </summary>
        /// <param name="selectionObject">Selected Object to move</param>
        /// <param name="secondaryselectionObject">Object to  move to</param>
        /// <param name="apiFrame">Definitive axis for orientation</param>
        /// <param name="axis">Determining axis for movement</param>
        /// <param name="options">Options for the move</param>
        /// <returns>Response of the operation</returns>
        public static CommandResult OrientTo(ISelection selectionObject, ISelection secondaryselectionObject, Api.V16.Geometry.Frame apiFrame, HandleAxis axis, MoveOptions options)
        {
            Geometry.Point3D origin = Point.Unwrap("point", apiFrame.Origin);

            var selections = SelectionMethods.GetEvaluations(selectionObject);

            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }

            selections = selections.CompressSelection();

            var upto = SelectionMethods.GetEvaluations(secondaryselectionObject).GetSingleMember();

            Api.V16.Geometry.Direction dir;
            switch (axis)
            {
                case HandleAxis.X:
                    dir = apiFrame.DirX;
                    break;
                case HandleAxis.Y:
                    dir = apiFrame.DirY;
                    break;
                case HandleAxis.Z:
                    dir = apiFrame.DirZ;
                    break;
                default:
                    dir = default(Api.V16.Geometry.Direction);
                    break;
            }

            Geometry.Direction direction = Api.V16.Geometry.Direction.Unwrap("direction", dir);

            Geometry.Direction orientToDirection = TransformHelper.GetOrientToDirection(upto, origin, direction);

            Geometry.Matrix trans = null;
            // A zero direction means no orientation was found. The transform then stays null, and
            // DoMoveUpto reports failure without running a command.
            if (!orientToDirection.IsZero)
            {
                // Turns the chosen frame axis onto the direction found toward the target object.
                trans = Geometry.AngleHelper.CreateRotation(orientToDirection, direction, null);
                // The rotation is applied about the world origin, so it is wrapped in two
                // translations. The first moves the frame origin to the world origin, the rotation
                // is applied there, and the last moves it back. Matrix products apply right to
                // left.
                trans = Geometry.Matrix.CreateTranslation(origin - Geometry.Point3D.Origin) * trans * Geometry.Matrix.CreateTranslation(Geometry.Point3D.Origin - origin);
            }

            return DoMoveUpto(selections, trans, options);
        }

        /// <summary>
        /// Moves an object up to another object
        /// </summary>
        /// <param name="selectionObject">Selected object to move</param>
        /// <param name="uptoObject">Object to move to</param>
        /// <param name="apiFrame">Placement of the object</param>
        /// <param name="options">Options for the move</param>
        /// <returns>Response from the move</returns>
        public static CommandResult Upto(ISelection selectionObject, ISelection uptoObject, Api.V16.Geometry.Frame apiFrame, MoveOptions options)
        {
            var selections = SelectionMethods.GetEvaluations(selectionObject);

            if (!selections.Any())
            {
                throw new ArgumentException("No objects selected");
            }

            selections = selections.CompressSelection();

            var upto = SelectionMethods.GetEvaluations(uptoObject);

            Geometry.Matrix trans = GetUptoMove(selectionObject, upto.GetSingleMember(), apiFrame);

            if (trans == null)
            {
                return new CommandResult(false);
            }


            return DoMoveUpto(selections, trans, options);
        }

        /// <summary>
        /// Given the frame of the selection object, and an target object to move to, returns the matrix to move up to that object
        /// </summary>
        /// <param name="selectionObject">Selected object to move</param>
        /// <param name="upto">Evalutaion to move to</param>
        /// <param name="apiFrame">Placement of object</param>
        /// <returns>Matrix translation</returns>
        private static Geometry.Matrix GetUptoMove(ISelection selectionObject, IEvaluation upto, Api.V16.Geometry.Frame? apiFrame)
        {
            // When no frame is given, the origin comes from a frame built from the selection
            // alone.
            Geometry.Point3D origin = Point.Unwrap("point", apiFrame != null ? apiFrame.Value.Origin : CreateFrame(selectionObject).Origin);

            Geometry.Point3D? point = TransformHelper.GetMoveToPoint(upto, origin);
            if (point == null)
            {
                return null;
            }

            // This is a pure translation from the origin to the move-to point, so orientation is
            // unchanged.
            Geometry.Matrix trans = Geometry.Matrix.CreateTranslation(point.Value - origin);
            return trans;
        }

        /// <summary>
        /// Moves an object up to another
        /// </summary>
        /// <param name="selectionObject">Selected object to move</param>
        /// <param name="uptoObject">Object to move to</param>
        /// <param name="apiFrame">Placement of object</param>
        /// <param name="axis">Determined axis for movement</param>
        /// <param name="options">Move options</param>
        /// <returns>Response to the action</returns>
        public static CommandResult Upto(ISelection selectionObject, ISelection uptoObject, Api.V16.Geometry.Frame apiFrame, HandleAxis axis, MoveOptions options)
        {
            var selections = SelectionMethods.GetEvaluations(selectionObject);

            if (!selections.Any())
            {
                throw new ArgumentException("No objects selected");
            }

            selections = selections.CompressSelection();

            var upto = SelectionMethods.GetEvaluations(uptoObject).GetSingleMember();

            Geometry.Point3D origin = Point.Unwrap("point", apiFrame.Origin);

            Api.V16.Geometry.Direction dir;
            switch (axis)
            {
                case HandleAxis.X:
                    dir = apiFrame.DirX;
                    break;

                case HandleAxis.Y:
                    dir = apiFrame.DirY;
                    break;

                case HandleAxis.Z:
                    dir = apiFrame.DirZ;
                    break;

                default:
                    dir = default(Api.V16.Geometry.Direction);
                    break;
            }


            Geometry.Direction direction = Api.V16.Geometry.Direction.Unwrap("direction", dir);

            Line line = new Line(origin, direction);
            // The move is limited to the line through the frame origin along the chosen axis. The
            // default axis is the default Direction value, used when an unknown HandleAxis is
            // passed.
            Geometry.Matrix trans = TransformHelper.GetClosestApproachMatrix(upto, line);

            return Move.DoMoveUpto(selections, trans, options);
        }

        /// <summary>
        /// Performs the move with specific parameters
        /// </summary>
        /// <param name="selections">Objects to move</param>
        /// <param name="trans">Matrix to move objects with</param>
        /// <param name="options">Move options</param>
        /// <returns>Response to specific move</returns>
        private static CommandResult DoMoveUpto(ICollection<IEvaluation> selections, Geometry.Matrix trans, MoveOptions options)
        {
            bool success = false;
            // A null transform means no move could be computed, so the result is false and no
            // command runs.
            if (trans != null)
            {
                var command = new OblaLio.Commands.MoveUpToCommand(
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow,
                    selections,
                    trans,
                    null,
                    null,
                    options.CreatePatterns,
                    options.Copy,
                    options.KeepBeamFixed,
                    new System.Collections.ObjectModel.Collection<IEvaluation>());

                success = OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
            }

            return new CommandResult(success);
        }

        /// <summary>
        /// Moves the selected object about an axis and by the specified sweep angle.
        /// </summary>
        /// <param name="selectionObject">The object(s) being radially moved</param>
        /// <param name="secondaryselectionObject">The object list defining the axis of rotation</param>
        /// <param name="apiFrame">Frame that determines direction to move</param>
        /// <param name="type">The plane being rotated about the object</param>
        /// <param name="value">The amount in radians to move the objects</param>
        /// <param name="options">Options determining the specifics of the move</param>
        /// <returns>Return True if the move succeeds, False otherwise.</returns>
        /// <exception cref="ArgumentException"> Thrown when selection object(s) are invalid </exception>
        /// <exception cref="NullReferenceException"> Thrown when unable to move radially around axis </exception>
        public static CommandResult RadiallyAboutAxis(ISelection selectionObject, ISelection secondaryselectionObject, Api.V16.Geometry.Frame apiFrame, TransformType type, double value, MoveOptions options)
        {
            var selections = SelectionMethods.GetEvaluations(selectionObject);

            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }

            selections = selections.CompressSelection();

            var axisSelection = SelectionMethods.GetEvaluations(secondaryselectionObject);

            var radialAxis = TransformHelper.GetRadialMoveAxis(axisSelection.GetSingleMember());

            // Radial information exists only when an axis was found.
            OblaLio.RadialMoveHelper.RadialMoveInformation radialMoveInformationIn = radialAxis == null ? null : new OblaLio.RadialMoveHelper.RadialMoveInformation(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, radialAxis);

            if (radialMoveInformationIn != null)
            {
                TransformHelper.UpdateRadialMoveInformation(selections, OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, ref radialMoveInformationIn);
            }
            else
            {
                // Thrown when the axis selection yields no radial axis; the documentation of this
                // method states this exception.
                throw new NullReferenceException("Not Possible to move radially");
            }

            var modifyOptions = new OblaLio.ModificationOptions(
                options.MaintainMirrorRelationships, options.MaintainConnectivity, options.MaintainOffsetRelationships, true);

            var parameterTransCmdOptions = new OblaLio.TransformCommandOptions(options.Copy, true, true, modifyOptions)
            {
                PatternOptions =
                {
                    CopyAsPattern = options.CreatePatterns,
                    AnchoredPatternFaces = axisSelection.Filter<IEvaluation, OblaLio.INominalFace>()
                },
                MoveProtrusionExperiment = options.DetachFirst,
                AnchoredComponentPiece = TransformHelper.GetAnchoredComponentPiece(axisSelection)
            };

            // The direction given to the radial move is the axis that matches the transform type.
            // It stays X when the type is unhandled, and the matrix then stays identity.
            Api.V16.Geometry.Direction dir = apiFrame.DirX;
            Api.V16.Geometry.Point pnt = apiFrame.Origin;
            Api.V16.Geometry.Matrix matrix = Api.V16.Geometry.Matrix.Identity;
            switch (type)
            {
                case TransformType.TranslateX:
                    matrix = Api.V16.Geometry.Matrix.CreateTranslation(apiFrame.DirX.UnitVector * value);
                    dir = apiFrame.DirX;
                    break;
                case TransformType.TranslateY:
                    matrix = Api.V16.Geometry.Matrix.CreateTranslation(apiFrame.DirY.UnitVector * value);
                    dir = apiFrame.DirY;
                    break;
                case TransformType.TranslateZ:
                    matrix = Api.V16.Geometry.Matrix.CreateTranslation(apiFrame.DirZ.UnitVector * value);
                    dir = apiFrame.DirZ;
                    break;
                case TransformType.RotateX:
                    matrix = Api.V16.Geometry.Matrix.CreateRotation(apiFrame.AxisX, value);
                    dir = apiFrame.DirX;
                    break;
                case TransformType.RotateY:
                    matrix = Api.V16.Geometry.Matrix.CreateRotation(apiFrame.AxisY, value);
                    dir = apiFrame.DirY;
                    break;
                case TransformType.RotateZ:
                    matrix = Api.V16.Geometry.Matrix.CreateRotation(apiFrame.AxisZ, value);
                    dir = apiFrame.DirZ;
                    break;
            }

            // This command is created empty, then given the radial information before Update
            // supplies the selection and the matrix.
            OblaLio.Commands.TransformCommand command = new OblaLio.Commands.TransformCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, OblaLio.UserInterface.InteractionWindow.ActiveWindow);
            command.UpdateRadialMoveInformation(radialMoveInformationIn, Point.Unwrap("point", pnt), Api.V16.Geometry.Direction.Unwrap("direction", dir));
            command.Update(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, selections, Api.V16.Geometry.Matrix.Unwrap(nameof(matrix), matrix), new System.Collections.ObjectModel.Collection<IEvaluation>(), parameterTransCmdOptions);

            return new CommandResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(command));
        }

        /// <summary>
        /// Move radially up to an object
        /// </summary>
        /// <param name="selectionObject">The object(s) being radially moved</param>
        /// <param name="secondaryselectionObject">The object list defining the axis of rotation</param>
        /// <param name="uptoObject">The object that is being moved up to</param>
        /// <param name="options">The options used to define the radial move</param>
        /// <returns>True if not errors occur and if the move succeeds</returns>
        /// <exception cref="ArgumentException"> Thrown when selection object is invalid </exception>
        /// <exception cref="NullReferenceException"> Thrown when unable to move radially around axis </exception>
        public static CommandResult RadiallyAboutAxisUpTo(ISelection selectionObject, ISelection secondaryselectionObject, ISelection uptoObject, MoveOptions options)
        {
            var selections = SelectionMethods.GetEvaluations(selectionObject);

            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }

            selections = selections.CompressSelection();

            var axisSelection = SelectionMethods.GetEvaluations(secondaryselectionObject);

            var uptoSelection = SelectionMethods.GetEvaluations(uptoObject);

            var radialAxis = TransformHelper.GetRadialMoveAxis(axisSelection.GetSingleMember());

            OblaLio.RadialMoveHelper.RadialMoveInformation radialMoveInformationIn = radialAxis != null ? new OblaLio.RadialMoveHelper.RadialMoveInformation(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, radialAxis) : null;

            if (radialMoveInformationIn != null)
            {
                TransformHelper.UpdateRadialMoveInformation(selections, OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, ref radialMoveInformationIn);
            }
            else
            {
                throw new NullReferenceException("Not Possible to move radially");
            }

            // This is the current frame of the selection, used as both inputs to
            // ModifyFrameForRadialMove.
            Geometry.IFrame currentFrame = Api.V16.Geometry.Frame.Unwrap("frame", CreateFrame(selectionObject));

            Geometry.IFrame frameAfterOrientation = TransformHelper.ModifyFrameForRadialMove(currentFrame, currentFrame, radialMoveInformationIn);

            Geometry.Direction dirAfterOrientation = frameAfterOrientation.DirX;

            Geometry.Point3D moveRotationPoint = radialMoveInformationIn.RadialMoveAxis.Origin;

            // The translation is computed without a frame, so it starts from the selection's own
            // frame origin.
            Geometry.Matrix trans = GetUptoMove(selectionObject, uptoSelection.GetSingleMember(), null);

            if (trans == null)
            {
                return new CommandResult(false);
            }

            var command = new OblaLio.Commands.MoveUpToCommand(
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow,
                    selections,
                    trans,
                    null,
                    null,
                    options.CreatePatterns,
                    options.Copy,
                    false,
                    new System.Collections.ObjectModel.Collection<IEvaluation>());

            // The radial information is attached after construction, with the axis origin as the
            // rotation point.
            command.UpdateRadialMoveInformation(radialMoveInformationIn, moveRotationPoint, dirAfterOrientation);

            return new CommandResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(command));
        }

        /// <summary>
        /// Moves an object to the specified coordinates in the frame's coordinates system
        /// </summary>
        /// <param name="selectionObject">The object(s) being moved along specified curve</param>
        /// <param name="x">The x value</param>
        /// <param name="y">The y value</param>
        /// <param name="z">The z value</param>
        /// <param name="apiFrame">The frame defining coordinate system</param>
        /// <param name="options">Options for the move</param>
        /// <returns>True if the move succeeds, False otherwise.</returns>
        /// <exception cref="ArgumentException"> Thrown if the selection is empty. </exception>
        public static CommandResult MoveToCoordinate(ISelection selectionObject, double x, double y, double z, Api.V16.Geometry.Frame apiFrame, MoveOptions options)
        {
            var selections = SelectionMethods.GetEvaluations(selectionObject);

            if (!selections.Any())
            {
                throw new ArgumentException("No objects selected");
            }

            var selection = selections.CompressSelection();

            // The target is built from the world origin plus x, y and z along the frame axes, so
            // the frame origin does not shift the target. Only the offset to the frame origin is
            // applied. Example: with world-aligned axes, frame origin (1,0,0) and x=y=z=0, the
            // move is (-1,0,0).
            var matrix = Api.V16.Geometry.Matrix.CreateTranslation((Api.V16.Geometry.Point.Origin + (x * apiFrame.DirX) + (y * apiFrame.DirY) + (z * apiFrame.DirZ)) - apiFrame.Origin);

            var trans = Api.V16.Geometry.Matrix.Unwrap(nameof(matrix), matrix);

            return DoMoveUpto(selection, trans, options);
        }

        #endregion
    }
}
