/*
 * Provides script commands that move, copy, rotate or mirror selected model objects in the active
 * window. Each command turns the selection into evaluations, rejects an empty selection, builds a
 * kernel transform matrix and hands it with option flags to a command initializer whose Execute
 * result becomes a MoveResult. The frame, axis, direction and anchor-point helpers work out a
 * start frame from a selection, and several move methods call them to find where a move begins.
 * Nearly every method reads InteractionWindow.ActiveWindow, and commands without a caller-supplied
 * command info create a temporary one from the current session. The 2D variants depend on the
 * window's section plane and throw when none is active.
 */
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Geometry;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Collections;
using Point = OblaLio.Api.V23.Geometry.Point;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Helpers;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Geometry = OblaLio.Geometry;
    using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

    /// <summary>
    /// Holds only static members. The public methods either run one complete transform command or
    /// return geometry such as frames, axes, directions and anchor points, which a script can feed
    /// back into those commands.
    /// </summary>
    public class Move
    {
        /// <summary>
        /// Private so that no instance can be created; every member is reached through the class
        /// name.
        /// </summary>
        private Move()
        {
        }

        /// <summary>
        /// Translates the selection by an explicit vector that is never normalised, so the vector's
        /// length is the distance moved. The attributes describe the script parameters and the
        /// selection rule that the body reads back at run time.
        /// </summary>
        [SelectionValidationAttribute2(@"Transform",@"selectObject",SelectionType.All, 0, ValidationComparer.GreaterThan, @"ScriptSelection",@"ScriptSelectTransform",@"ScriptTransformError")]
        [LocalizedParameter(@"value",@"ScriptValue")]
        [LocalizedParameter(@"options",@"ScriptOptions")]
        public static MoveResult Translate(
            ISelection selectObject, 
            Vector value, 
            MoveOptions options, 
            ICommandInfo info = null)
        {
            // GetCurrentMethod returns this very overload, so the list holds only the
            // SelectionValidationAttribute2 placed above it. If this line is pasted into another
            // method, it reads that method's attributes instead, so the attributes and the body
            // must stay together.
            List<SelectionValidationAttribute2> SelectionRequirements = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            // A caller may pass its own command info. When it is null, a temporary one comes from
            // the current session's script object manager, and the same object is given to the
            // command and returned in the result.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Filters the selection through the attribute rules. ToList materialises the filtered
            // items once, so the emptiness test and the command work on the same items.
            ICollection<OblaLio.IEvaluation> selections = SelectionRequirements.SelectionValid(selectObject).ToList();
            // An empty list means nothing passed the rule. The command is then never started, and
            // the caller gets an ArgumentException rather than a false result.
            if(!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }
            
            // Builds a pure translation from the unwrapped vector. For a value of (10, 0, -5),
            // every selected object shifts 10 along X and 5 down Z.
            Geometry.Matrix structureTransform = Geometry.Matrix.CreateTranslation(Vector.Unwrap("", value));     
            // The three maintain flags come straight from the script options. The fourth argument
            // is true in every ModificationOptions built in this class.
            ModificationOptions modOptions = new ModificationOptions(
                options.MaintainMirrorRelationships,
                options.MaintainConnectivity,
                options.MaintainOffsetRelationships,
                true);
            // Copy chooses between moving the originals and moving copies. The two positional
            // flags are false in this overload, while the other transform overloads that build
            // from MoveOptions pass true for both.
            TransformCommandOptions transformOptions = new TransformCommandOptions(
                options.Copy,
                false,
                false,
                modOptions);
            // The pattern, detach and beam flags are set after construction because the
            // constructor does not take them. The same three assignments repeat in the Translate,
            // Rotate and trajectory paths and should be kept in step.
            transformOptions.PatternOptions.CopyAsPattern = options.CreatePatterns;
            transformOptions.MoveProtrusionExperiment = options.DetachFirst;
            transformOptions.ReverseMoveBeamGeometry = options.KeepBeamFixed;
            // The empty collection fills the initializer's extra-evaluations argument; this script
            // path supplies none.
            TransformCommandInitializer init = new TransformCommandInitializer(InteractionWindow.ActiveWindow, selections, structureTransform, new Collection<OblaLio.IEvaluation>(), transformOptions, info);

            // Execute runs the command and reports whether it completed. That flag and the info
            // object make up the result.
            return new MoveResult(init.Execute(), info);
        }

        /// <summary>
        /// Moves within the active sketch or section plane. The direction is given in the plane's
        /// U/V coordinates and the length is given separately as distance.
        /// </summary>
        [SelectionValidationAttribute2(@"Transform", @"selectObject", SelectionType.All, 0, ValidationComparer.GreaterThan, @"ScriptSelection", @"ScriptSelectTransform", @"ScriptTransformError")]
        [LocalizedParameter(@"directionUV", @"ScriptDirectionUV")]
        [ValueParameter(@"distance", ScriptValueType.Length, -Double.MaxValue, Double.MaxValue, true, @"ScriptDistance", null)]
        [LocalizedParameter(@"options", @"ScriptOptions")]
        public static MoveResult Translate2D(
            ISelection selectObject, 
            DirectionUV directionUV,
            double distance, 
            MoveOptions options, 
            ICommandInfo info = null)
        {
            List<SelectionValidationAttribute2> SelectionRequirements = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var u_v_Direction = DirectionUV.Unwrap("directionUV", directionUV);
            // The plane is needed to interpret U and V, so the method refuses to run in standard
            // mode or without a section plane. It throws a plain Exception here, not an
            // ArgumentException.
            if (InteractionWindow.ActiveWindow.SectionMode == SectionMode.Standard || InteractionWindow.ActiveWindow.SectionPlane == null)
                throw new Exception("shouldn't be calling Translate2D() unless in sketch or section mode");
            Geometry.IFrame sectionFrame = InteractionWindow.ActiveWindow.SectionPlane.Frame;
            // These three lines express U times the frame's DirX plus V times its DirY in world
            // components, with one pair of dot products per world axis. For example, a frame with
            // DirX along world Y and DirY along world Z, with U = 1 and V = 0, gives (0, 1, 0).
            double x = u_v_Direction.U * Geometry.Vector.Dot(sectionFrame.DirX, Geometry.Direction.DirX) + u_v_Direction.V * Geometry.Vector.Dot(sectionFrame.DirY, Geometry.Direction.DirX);
            double y = u_v_Direction.U * Geometry.Vector.Dot(sectionFrame.DirX, Geometry.Direction.DirY) + u_v_Direction.V * Geometry.Vector.Dot(sectionFrame.DirY, Geometry.Direction.DirY);
            double z = u_v_Direction.U * Geometry.Vector.Dot(sectionFrame.DirX, Geometry.Direction.DirZ) + u_v_Direction.V * Geometry.Vector.Dot(sectionFrame.DirY, Geometry.Direction.DirZ);
            // Wrapping the result in a Direction normalises it, so only the ratio of U to V
            // matters. In the example above, a distance of 5 yields a move of (0, 5, 0), and a
            // negative distance reverses it.
            Geometry.Vector value = new Geometry.Direction(x, y, z).UnitVector * distance;

            // The selection is validated only after the plane test, so a missing plane throws
            // before the selection is ever checked.
            ICollection<OblaLio.IEvaluation> selections = SelectionRequirements.SelectionValid(selectObject).ToList();
            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }

            Geometry.Matrix structureTransform = Geometry.Matrix.CreateTranslation(value);
            ModificationOptions modOptions = new ModificationOptions(
                options.MaintainMirrorRelationships,
                options.MaintainConnectivity,
                options.MaintainOffsetRelationships,
                true);
            TransformCommandOptions transformOptions = new TransformCommandOptions(
                options.Copy,
                true,
                true,
                modOptions);
            transformOptions.PatternOptions.CopyAsPattern = options.CreatePatterns;
            transformOptions.MoveProtrusionExperiment = options.DetachFirst;
            transformOptions.ReverseMoveBeamGeometry = options.KeepBeamFixed;
            TransformCommandInitializer init = new TransformCommandInitializer(InteractionWindow.ActiveWindow, selections, structureTransform, new Collection<OblaLio.IEvaluation>(), transformOptions, info);
            return new MoveResult(init.Execute(), info);
        }

        /// <summary>
        /// Translates the selection along a direction by a signed distance. The direction is
        /// reduced to a unit vector first, so its own length has no effect.
        /// </summary>
        [SelectionValidationAttribute2(@"Transform",@"selectObject",SelectionType.All, 0, ValidationComparer.GreaterThan, @"ScriptSelection",@"ScriptSelectTransform",@"ScriptTransformError")]
        [LocalizedParameter(@"direction",@"ScriptDirection")]
        [ValueParameter(@"distance", ScriptValueType.Length, -Double.MaxValue, Double.MaxValue, true, @"ScriptDistance", null)]
        [LocalizedParameter(@"options",@"ScriptOptions")]
        public static MoveResult Translate(
            ISelection selectObject, 
            Direction direction, 
            double distance, 
            MoveOptions options,
            ICommandInfo info = null)
        {
            List<SelectionValidationAttribute2> SelectionRequirements = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // For example, a Direction of (3, 4, 0) becomes the unit vector (0.6, 0.8, 0), and a
            // distance of 10 gives a translation of (6, 8, 0).
            Geometry.Vector value = Direction.Unwrap("direction", direction).UnitVector * distance;

            ICollection<OblaLio.IEvaluation> selections = SelectionRequirements.SelectionValid(selectObject).ToList();
            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }

            Geometry.Matrix structureTransform = Geometry.Matrix.CreateTranslation(value);
            ModificationOptions modOptions = new ModificationOptions(
                options.MaintainMirrorRelationships,
                options.MaintainConnectivity,
                options.MaintainOffsetRelationships,
                true);
            TransformCommandOptions transformOptions = new TransformCommandOptions(
                options.Copy,
                true,
                true,
                modOptions);
            transformOptions.PatternOptions.CopyAsPattern = options.CreatePatterns;
            transformOptions.MoveProtrusionExperiment = options.DetachFirst;
            transformOptions.ReverseMoveBeamGeometry = options.KeepBeamFixed;
            // This is the only method in the class that copies SnapAssociatedVertices from the
            // options. The other commands leave it at the TransformCommandOptions default.
            transformOptions.SnapAssociatedVertices = options.SnapAssociatedVertices;
            TransformCommandInitializer init = new TransformCommandInitializer(InteractionWindow.ActiveWindow, selections, structureTransform, new Collection<OblaLio.IEvaluation>(), transformOptions, info);

            return new MoveResult(init.Execute(), info);
        }

        /// <summary>
        /// Moves the selection along a direction so that a ruler-style dimension to the reference
        /// takes the requested value. The dimension is measured from the selection's own anchor
        /// point.
        /// </summary>
        public static MoveResult SetDimension(
            ISelection selectObject,
            Direction direction,
            double dimension,
            ISelection reference,
            MoveOptions options, 
            ICommandInfo info = null)
        {
            // GetAnchorPoint takes the origin of a frame built from the whole selection. Only the
            // first evaluation of reference is used, so an empty reference passes null on.
            // GetDistance returns a nullable distance.
            var distance = OblaLio.Commands.TransformDistanceFromRulerDimension.GetDistance(GetAnchorPoint(selectObject).RemoveWrapper(),
                                                                    reference.GetEvaluations().FirstOrDefault(),
                                                                    dimension, direction.RemoveWrapper(),
                                                                    OblaLio.Commands.TransformDistanceFromRulerDimension.TransformCommandType.Move);
            // A null distance ends the call with a false result, and nothing moves. Otherwise the
            // Direction-based Translate does the work; it reads its own attributes by reflection,
            // so this unattributed overload still gets selection validation.
            if (distance != null)
            {
                return Translate(selectObject, direction, (double)distance, options, info);
            }
            return new MoveResult(false, info);
        }

        /// <summary>
        /// Like the previous overload, but the dimension is measured from the anchor selection's
        /// frame origin, while selectObject is still the thing that moves.
        /// </summary>
        public static MoveResult SetDimension(
            ISelection selectObject,
            Direction direction,
            double dimension,
            ISelection anchor,
            ISelection reference,
            MoveOptions options,
            ICommandInfo info = null)
        {
            var distance = OblaLio.Commands.TransformDistanceFromRulerDimension.GetDistance(GetAnchorPoint(anchor).RemoveWrapper(),
                                                                    reference.GetEvaluations().FirstOrDefault(),
                                                                    dimension, direction.RemoveWrapper(),
                                                                    OblaLio.Commands.TransformDistanceFromRulerDimension.TransformCommandType.Move);
            if (distance != null)
            {
                return Translate(selectObject, direction, (double)distance, options, info);
            }
            return new MoveResult(false, info);
        }

        /// <summary>
        /// Like the other SetDimension overloads, but the dimension is measured from an explicit
        /// point, so no frame is built from any selection.
        /// </summary>
        public static MoveResult SetDimension(
            ISelection selectObject,
            Direction direction,
            double dimension,
            Point anchorPoint,
            ISelection reference,
            MoveOptions options,
            ICommandInfo info = null)
        {
            var distance = OblaLio.Commands.TransformDistanceFromRulerDimension.GetDistance(anchorPoint.RemoveWrapper(),
                                                                    reference.GetEvaluations().FirstOrDefault(),
                                                                    dimension, direction.RemoveWrapper(),
                                                                    OblaLio.Commands.TransformDistanceFromRulerDimension.TransformCommandType.Move);
            if (distance != null)
            {
                return Translate(selectObject, direction, (double)distance, options, info);
            }
            return new MoveResult(false, info);
        }


        /// <summary>
        /// Rotates the selection about an arbitrary 3D line. The line's position and its direction
        /// both affect the result, since the rotation is about that line rather than about a
        /// parallel line through the world origin.
        /// </summary>
        [SelectionValidationAttribute2(@"Transform",@"selectObject",SelectionType.All, 0, ValidationComparer.GreaterThan, @"ScriptSelection",@"ScriptSelectTransform",@"ScriptTransformError")]
        [LocalizedParameter(@"Axis",@"ScriptAxis")]
        [ValueParameter(@"angle", ScriptValueType.Angle,-Double.MaxValue,Double.MaxValue,true, @"ScriptAngle", null)]
        [LocalizedParameter(@"options",@"ScriptOptions")]
        public static MoveResult Rotate(
            ISelection selectObject,
            Line axis,
            double angle,
            MoveOptions options,
            ICommandInfo info = null)
        {
            List<SelectionValidationAttribute2> SelectionRequirements = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<OblaLio.IEvaluation> selections = SelectionRequirements.SelectionValid(selectObject).ToList();
            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }
            
            ModificationOptions modOptions = new ModificationOptions(
                options.MaintainMirrorRelationships,
                options.MaintainConnectivity,
                options.MaintainOffsetRelationships,
                true);
            TransformCommandOptions transformOptions = new TransformCommandOptions(
                options.Copy,
                true,
                true,
                modOptions);
            transformOptions.PatternOptions.CopyAsPattern = options.CreatePatterns;
            transformOptions.MoveProtrusionExperiment = options.DetachFirst;
            transformOptions.ReverseMoveBeamGeometry = options.KeepBeamFixed;

            // The rotation matrix is built inline from the unwrapped axis line and the angle. It
            // is then used for the whole selection in a single command.
            TransformCommandInitializer init = new TransformCommandInitializer(
                InteractionWindow.ActiveWindow, 
                selections, 
                Geometry.Matrix.CreateRotationAboutAxis(Line.Unwrap("axis", axis), angle), 
                new Collection<OblaLio.IEvaluation>(), 
                transformOptions, 
                info);

            return new MoveResult(init.Execute(), info);
        }

        /// <summary>
        /// Rotates within the active sketch or section plane about a hinge point given in the
        /// plane's U/V coordinates.
        /// </summary>
        [SelectionValidationAttribute2(@"Transform",@"selectObject",SelectionType.All, 0, ValidationComparer.GreaterThan, @"ScriptSelection",@"ScriptSelectTransform",@"ScriptTransformError")]
        [LocalizedParameter(@"hingePoint",@"ScriptHingePoint")]
        [ValueParameter(@"angle", ScriptValueType.Angle,-Double.MaxValue,Double.MaxValue,true, @"ScriptAngle", null)]
        [LocalizedParameter(@"options",@"ScriptOptions")]
        public static MoveResult Rotate2D(
            ISelection selectObject,
            Point2D hingePoint,
            double angle,
            MoveOptions options,
            ICommandInfo info = null)
        {
            List<SelectionValidationAttribute2> SelectionRequirements = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Without a section plane there is nothing to place the hinge on, so the method throws
            // before validating the selection.
            if (InteractionWindow.ActiveWindow.SectionMode == SectionMode.Standard || InteractionWindow.ActiveWindow.SectionPlane == null)
                throw new Exception("There must be an active sketch or section plane to use Rotate2d");
            // Evaluate maps the hinge's U/V onto a 3D point on the plane, and the axis through it
            // runs along the plane normal DirZ, so the rotation keeps geometry in the plane. For
            // example, on a plane matching world XY, a hinge at (2, 3) gives an axis through (2,
            // 3, 0) along Z.
            Geometry.ILine axis = new Geometry.Line(InteractionWindow.ActiveWindow.SectionPlane.Evaluate(new Geometry.ParamUV(hingePoint.X, hingePoint.Y)).Point, InteractionWindow.ActiveWindow.SectionPlane.DirZ);
            ICollection<OblaLio.IEvaluation> selections = SelectionRequirements.SelectionValid(selectObject).ToList();
            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }
            
            ModificationOptions modOptions = new ModificationOptions(
                options.MaintainMirrorRelationships,
                options.MaintainConnectivity,
                options.MaintainOffsetRelationships,
                true);
            TransformCommandOptions transformOptions = new TransformCommandOptions(
                options.Copy,
                true,
                true,
                modOptions);
            transformOptions.PatternOptions.CopyAsPattern = options.CreatePatterns;
            transformOptions.MoveProtrusionExperiment = options.DetachFirst;
            transformOptions.ReverseMoveBeamGeometry = options.KeepBeamFixed;
            TransformCommandInitializer init = new TransformCommandInitializer(InteractionWindow.ActiveWindow,
                                                                               selections,
                                                                               Geometry.Matrix.CreateRotationAboutAxis(axis, angle),
                                                                               new Collection<OblaLio.IEvaluation>(),
                                                                               transformOptions, info);

            return new MoveResult(init.Execute(), info);
        }

        #region General Helpers
        /// <summary>
        /// Builds a frame at the point with world X and Y axes. If some curve can be projected, it
        /// replaces that frame with one at the closest projection, built from the curve tangent.
        /// </summary>
        internal static OblaLio.Geometry.Frame CreateFrame(global::OblaLio.Geometry.Point3D point, ICollection<OblaLio.ISegment> curves)
        {
            Geometry.Frame frame = new Geometry.Frame(point, Geometry.Direction.DirX, Geometry.Direction.DirY);
            // The search starts at Double.MaxValue so that the first curve that can be projected
            // always wins the first comparison. The strict less-than keeps the earlier curve when
            // two are equally close.
            double maxDistance = Double.MaxValue;
            Geometry.ICurveEvaluation closestCurve = null;
            foreach (OblaLio.ISegment curve in curves)
            {
                Geometry.ITrimmedCurve tCurve;
                // Segments that cannot give a trimmed curve are skipped. If every segment is
                // skipped, or the list is empty, the default world-axis frame is returned.
                if (curve.TryGetTrimmedCurve(out tCurve))
                {
                    Geometry.ICurveEvaluation eval = tCurve.ProjectPoint(point);
                    Geometry.Vector distance = eval.Point - point;
                    if (distance.Magnitude < maxDistance)
                    {
                        maxDistance = distance.Magnitude;
                        closestCurve = eval;
                    }
                }
            }
            if (closestCurve is not null)
            {
                // Both the origin and the orientation change here. The origin moves onto the
                // curve, so a point 3 units off a line yields a frame origin on that line.
                frame = new Geometry.Frame(closestCurve.Point, closestCurve.Tangent);
            }
            return frame;
        }
        /// <summary>
        /// Wraps the kernel frame built from the selection's evaluations; a supplied point replaces
        /// only the origin.
        /// </summary>
        public static Frame CreateFrame(ISelection selectionObject, Point? point = null)
        {
            return Frame.Wrap(CreateFrame(selectionObject.GetEvaluations(), point));
        }
        /// <summary>
        /// Asks TransformHelper for the frame that an interactive move would use for these objects,
        /// optionally moving its origin to a given point.
        /// </summary>
        internal static Geometry.IFrame CreateFrame(ICollection<OblaLio.IEvaluation> target, Point? point = null)
        {
            // placementFreedom starts as SheetMetal and is passed by ref, and transforms is an out
            // argument. Both exist only to satisfy the GetFrameForObjects signature.
            PlacementFreedomType placementFreedom = PlacementFreedomType.SheetMetal;
            Geometry.Transformations transforms;

            // The face list is kept only when the first evaluation is a face; otherwise an empty
            // list goes in and the primary face argument becomes null.
            List<INominalFace> faces = target.Select(p => p as INominalFace).ToList();
            faces = faces.FirstOrDefault() is INominalFace ? faces : new List<INominalFace>();

            // The target collection fills several of the helper's parameters, and each evaluation
            // is also wrapped as a SelectionPoint.
            Geometry.IFrame frame = TransformHelper.GetFrameForObjects(target, null, InteractionWindow.ActiveWindow.RootContext.ActiveContext, target, target,
                            target.Select(p => new SelectionPoint(p)).ToList<SelectionPoint>(), faces, faces.FirstOrDefault(),
                            null, null, false, null, ref placementFreedom, out transforms, true);
            // A supplied point becomes the new origin, while the helper's X and Y axes are kept.
            // For example, point (0, 0, 5) with a helper frame whose X axis is along world Y gives
            // a frame at (0, 0, 5) whose X axis is still along world Y.
            if (point != null)
            {
                frame = new Geometry.Frame(Point.Unwrap("point", point.Value), frame.DirX, frame.DirY);
            }
            return frame;
        }
        /// <summary>
        /// Returns a world-axis frame at the point. If a curve selection is given, the frame is
        /// instead placed on the nearest of its segments.
        /// </summary>
        public static OblaLio.Api.V23.Geometry.Frame CreateFrame(Point point, ISelection moveAlongCurve = null)
        {
            Geometry.Frame frame = new Geometry.Frame(point.RemoveWrapper(), Geometry.Direction.DirX, Geometry.Direction.DirY);
            if(moveAlongCurve is not null)
            {
                // OfType drops evaluations that are not segments. If none remain, the point
                // overload falls back to the world-axis frame at the point.
                IEnumerable<OblaLio.ISegment> curves = moveAlongCurve.GetEvaluations().OfType<OblaLio.ISegment>();
                frame = CreateFrame(point.RemoveWrapper(), curves.ToList());
            }
            return Frame.Wrap(frame);
        }
        /// <summary>
        /// Starts from the selection's own frame, then moves its origin onto the closest point of
        /// the trajectory curves.
        /// </summary>
        public static OblaLio.Api.V23.Geometry.Frame CreateFrame(ISelection selectionObject, ISelection moveAlongCurve)
        {
            // Copies the evaluations into a list before they are passed to the collection
            // overload.
            var selections = OblaLio .Collections.CollectionHelper.ToList(selectionObject.GetEvaluations());

            Geometry.IFrame frame = CreateFrame(selections);
            IEnumerable<OblaLio.ISegment> curves = moveAlongCurve.GetEvaluations().OfType<OblaLio.ISegment>();
            double current = Double.MaxValue;
            Geometry.ICurveEvaluation closest = null;
            foreach (OblaLio.ISegment segment in curves)
            {
                if (segment.TryGetTrimmedCurve(out var tcurve))
                {
                    // The frame origin is what gets projected, not the selected geometry, so the
                    // result depends on where the selection's frame sits.
                    var closeSpot = tcurve.ProjectPoint(frame.Origin);
                    var dist = closeSpot.Point - frame.Origin;
                    if (dist.Magnitude < current)
                    {
                        current = dist.Magnitude;
                        closest = closeSpot;
                    }
                }
            }
            if (closest is not null)
            {
                // The equality test is exact. When the frame's Z already equals the tangent, the
                // original X and Y axes are kept and only the origin moves; otherwise the frame is
                // rebuilt from the tangent, and that choice decides the orientation.
                frame = frame.DirZ == closest.Tangent ? new Geometry.Frame(closest.Point, frame.DirX, frame.DirY) : new Geometry.Frame(closest.Point, closest.Tangent);
            }
            return Frame.Wrap(frame);
        }
        /// <summary>
        /// Rotates a frame so that its X axis points from its origin toward the first selected
        /// object, keeping Y as close as possible to the current frame's Z.
        /// </summary>
        public static OblaLio.Api.V23.Geometry.Frame OrientXAlongDirection(Selection.ISelection selectionObject, OblaLio.Api.V23.Geometry.Frame currentFrame)
        {
            OblaLio.IEvaluation evaluation;
            selectionObject.GetEvaluations().TryGetFirstMember(out evaluation);
            var point = currentFrame.Origin.RemoveWrapper();
            // Asks for the direction from the frame origin to the first evaluation. The result is
            // nullable, and only that return value is used here.
            var direction = OblaLio.Commands.TransformHelper.TryGetDirectionToObject(evaluation, point, out Geometry.Direction? test);
            // When no direction is available, or it is zero, the input frame is returned unchanged
            // instead of failing.
            if (direction == null || direction.Value.IsZero)
            {
                return currentFrame;
            }
            var currentDir = currentFrame.DirZ.RemoveWrapper();
            Geometry.Direction? yDirection = null;
            // Crossing twice with the new X gives a Y that is perpendicular to X and lies in the
            // plane of the old Z and X. For example, Z = (0, 0, 1) and X = (1, 0, 0) give (0, 1,
            // 0), then (0, 0, -1).
            Geometry.Vector temp = Geometry.Vector.Cross(currentDir, (Geometry.Direction)direction);
            temp = Geometry.Vector.Cross(temp.Direction, (Geometry.Direction)direction);
            yDirection = temp.Direction;
            // When the old Z is parallel to the new X, the cross product is zero and its direction
            // is zero, so the test catches that case.
            if (yDirection.Value.IsZero)
            {
                yDirection = null;
            }
            if (yDirection == null || yDirection.Value.IsZero)
            {
                // In the parallel case any perpendicular is acceptable, so ArbitraryPerpendicular
                // supplies Y and the frame can still be built.
                yDirection = ((Geometry.Direction)direction).ArbitraryPerpendicular;
            }
            return Frame.Wrap(new Geometry.Frame(point, direction.Value, yDirection.Value));
        }
        /// <summary>
        /// Returns a line through the selection's frame origin along the frame axis chosen by
        /// handleAxis.
        /// </summary>
        public static Line GetAxis(ISelection selectionObject, HandleAxis handleAxis = HandleAxis.Z)
        {
            ICollection<OblaLio.IEvaluation> selections = selectionObject.GetEvaluations();
            Geometry.IFrame currentFrame = CreateFrame(selections);
            OblaLio.INominalEdge edge = selections.First() as OblaLio.INominalEdge;
            bool isLinear = edge is not null ? !(edge.TrimmedCurve.Curve is OblaLio.Geometry.ICircle) : false;
            // The && operator binds tighter than ||, so X is chosen when X is asked for, or when
            // the selection is a single edge that is not a circle. For example, one straight edge
            // with the default Z still returns the X axis.
            if (handleAxis == HandleAxis.X || (selections is not null && selections.Count == 1) && isLinear)
            {
                return Line.Wrap(Geometry.Line.Create(currentFrame.Origin, currentFrame.DirX));
            }
            else if (handleAxis == HandleAxis.Y)
            {
                return Line.Wrap(Geometry.Line.Create(currentFrame.Origin, currentFrame.DirY));
            }
            else if (handleAxis == HandleAxis.Z)
            {
                return Line.Wrap(Geometry.Line.Create(currentFrame.Origin, currentFrame.DirZ));
            }
            // Reached only for HandleAxis values other than X, Y and Z.
            throw new ArgumentException("invalid HandleAxis");
        }
        /// <summary>
        /// Returns a line from the selection's frame origin, pointing toward the first object of
        /// the secondary selection.
        /// </summary>
        public static Line GetAxisAlignedTo(ISelection selection, ISelection secondarySelection)
        {
            ICollection<OblaLio.IEvaluation> selections = selection.GetEvaluations();
            ICollection<OblaLio.IEvaluation> secondarySelections = secondarySelection.GetEvaluations();
            Geometry.IFrame currentFrame = CreateFrame(selections);
            Geometry.Direction? orientationAxis, orientationLine;
            orientationAxis = OblaLio.Commands.TransformHelper.TryGetDirectionToObject(secondarySelections.FirstOrDefault(), currentFrame.Origin, out orientationLine);
            if (orientationAxis is not null)
            {
                return Line.Wrap(Geometry.Line.Create(currentFrame.Origin, (Geometry.Direction)orientationAxis));
            }
            // If no direction is found, the result is world Z through the world origin, not
            // through the frame origin, unlike GetDirectionAlignedTo, which falls back to the
            // frame's own Z.
            return Line.Create(Point.Origin, Direction.DirZ);
        }

        /// <summary>
        /// Follows the same axis rule as GetAxis, but returns only the direction, without the
        /// origin.
        /// </summary>
        public static Direction GetDirection(ISelection selection, HandleAxis handleAxis = HandleAxis.Z)
        {
            ICollection<OblaLio.IEvaluation> selections = selection.GetEvaluations();
            Geometry.IFrame currentFrame = CreateFrame(selections);
            OblaLio.INominalEdge edge = selections.First() as OblaLio.INominalEdge;
            bool isLinear = edge is not null ? !(edge.TrimmedCurve.Curve is OblaLio.Geometry.ICircle) : false;
            if (handleAxis == HandleAxis.X || (selections is not null && selections.Count == 1) && isLinear)
            {
                return Direction.Wrap(currentFrame.DirX);
            }
            else if (handleAxis == HandleAxis.Y)
            {
                return Direction.Wrap(currentFrame.DirY);
            }
            else if (handleAxis == HandleAxis.Z)
            {
                return Direction.Wrap(currentFrame.DirZ);
            }
            throw new ArgumentException("invalid HandleAxis");
        }
        /// <summary>
        /// Returns a curve-based direction expressed in the section plane's U/V coordinates: the
        /// tangent for X, or its in-plane perpendicular for Y.
        /// </summary>
        public static OblaLio.Api.V23.Geometry.DirectionUV GetDirection2D(ISelection selection, HandleAxis handleAxis = HandleAxis.X)
        {
            Geometry.IPlane currentPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if(currentPlane is null)
            {
                throw new Exception("cannot use GetAnchorPoint2D in 3D mode");
            }
            if (handleAxis == HandleAxis.Z)
            {
                throw new ArgumentException("invalid handle axis: cannot move in Z in 2D mode");
            }
            ICollection<OblaLio.IEvaluation> selections = selection.GetEvaluations();
            OblaLio.ISegment curve = selections.First() as OblaLio.ISegment;
            OblaLio.ISegmentPoint point = selections.First() as OblaLio.ISegmentPoint;
            // When a curve point is selected, its parent curve supplies the tangent. The point
            // itself is still used below to pick where the tangent is taken.
            curve = curve ?? point?.Parent;
            if(selections is null || selections.Count != 1 || curve is null)
            {
                throw new Exception("must select a single curve or curve point");
            }
            Geometry.ITrimmedCurve tCurve;
            if(!curve.TryGetTrimmedCurve(out tCurve))
            {
                throw new Exception("unable to generate a direction from curve");
            }
            // Without a point, the tangent is taken halfway along the trimmed curve; with one, it
            // is taken at the point's projection onto the curve.
            Geometry.Direction v = point is null ? tCurve.EvalProportion(.5).Tangent : tCurve.ProjectPointToCurve(point.Point).Tangent;
            if (handleAxis == HandleAxis.Y)
            {
                // Crossing the plane normal with the tangent turns it a quarter turn within the
                // plane. For example, normal (0, 0, 1) and tangent (1, 0, 0) give (0, 1, 0).
                v = Geometry.Vector.Cross(currentPlane.DirZ, v).Direction;
            }
            // Projecting onto the plane's axes drops any out-of-plane component. On a world-XY
            // plane, the Y example above becomes (0, 1).
            double x = Geometry.Vector.Dot(v, currentPlane.DirX);
            double y = Geometry.Vector.Dot(v, currentPlane.DirY);
            return DirectionUV.Create(x, y);
        }

        public static OblaLio.Api.V23.Geometry.Direction GetDirectionAlignedTo(ISelection selection, ISelection secondarySelection)
        {
            ICollection<OblaLio.IEvaluation> selections = selection.GetEvaluations();
            ICollection<OblaLio.IEvaluation> secondarySelections = secondarySelection.GetEvaluations();
            Geometry.IFrame currentFrame = CreateFrame(selections);
            Geometry.Direction? orientationAxis, orientationLine;
            orientationAxis = OblaLio.Commands.TransformHelper.TryGetDirectionToObject(secondarySelections.FirstOrDefault(), currentFrame.Origin, out orientationLine);
            if (orientationAxis is not null)
            {
                return Direction.Wrap((Geometry.Direction)orientationAxis);
            }
            return Direction.Wrap(currentFrame.DirZ);
        }
        /// <summary>
        /// The anchor is the origin of the frame that the interactive transform would use for this
        /// selection.
        /// </summary>
        public static Point GetAnchorPoint(ISelection selection)
        {
            return Point.Wrap(CreateFrame(selection.GetEvaluations()).Origin);
        }
        /// <summary>
        /// Returns the same anchor as GetAnchorPoint, but as U/V parameters on the active section
        /// plane.
        /// </summary>
        public static Point2D GetAnchorPoint2D(ISelection selection)
        {
            Geometry.IPlane currentPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if(currentPlane is null)
            {
                throw new Exception("cannot used GetAnchorPoint2D in 3D mode");
            }
            Geometry.IFrame frame = CreateFrame(selection.GetEvaluations());
            // The frame origin is projected onto the plane, and its parameters become the 2D
            // point. An origin off the plane is moved along the projection.
            var result = currentPlane.ProjectPoint(frame.Origin);
            return (Point2D.Create(result.Param.U, result.Param.V));
        }
        #endregion
        #region Alternate Types of Transforms
        /// <summary>
        /// Converts a distance along the trajectory into a proportion of its full length and
        /// delegates to the proportion-based AlongTrajectory.
        /// </summary>
        public static CommandResult AlongTrajectoryByDistance(
            ISelection selectionObject,
            ISelection secondarySelectionObject,
            double value,
            MoveOptions options,
            Frame? frame = null,
            ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            if (!selectionObject.GetEvaluations().Any())
            {
                throw new ArgumentException("No valid objects selected");
            }
            ICollection<OblaLio.IEvaluation> secondarySelections = secondarySelectionObject.GetEvaluations();
            // The generator is built here only to read the full curve length; AlongTrajectory then
            // builds its own. MaintainOrientation is passed inverted, and a null generator means
            // the trajectory selection is unusable.
            var curveContainer = CurvedPatternGenerator.TryCreate(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart.Context, secondarySelections, !options.MaintainOrientation, 2);
            if (curveContainer is null)
            {
                throw new InvalidDataException("Cannot create trajectory from the given selection");
            }
            // Distances beyond the curve are clamped to its end. For a 50-unit trajectory, 20
            // gives a proportion of 0.4, while 80 clamps to 50 and gives 1.0.
            if (value > curveContainer.FullCurve.Length)
            {
                value = curveContainer.FullCurve.Length;
            }
            double proportion = value / curveContainer.FullCurve.Length;
            return AlongTrajectory(selectionObject, secondarySelectionObject, proportion, options,
                frame, info);
        }

        /// <summary>
        /// Same as the frame-taking overload, with the start frame computed from the selection.
        /// </summary>
        public static MoveResult AlongTrajectory(
            ISelection selectionObject,
            ISelection secondarySelectionObject,
            double value,
            MoveOptions options,
            ICommandInfo info = null)
        {
            return AlongTrajectory(selectionObject, secondarySelectionObject, value, options, null, info);
        }
        /// <summary>
        /// Moves the selection along a trajectory to the point at the proportion value of the full
        /// curve.
        /// </summary>
        public static MoveResult AlongTrajectory(
            ISelection selectionObject,
            ISelection secondarySelectionObject,
            double value,
            MoveOptions options,
            Frame? frame,
            ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<OblaLio.IEvaluation> selections = selectionObject.GetEvaluations();
            ICollection<OblaLio.IEvaluation> secondarySelections = secondarySelectionObject.GetEvaluations();
            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }
            if (!secondarySelections.Any())
            {
                throw new ArgumentException("No valid trajectories selected");
            }
            // Compression comes after the emptiness test, so the test sees the raw evaluations and
            // the command gets the compressed set.
            selections = OblaLio.UserInterface.SelectionHelper.CompressSelection(selections);
            IEnumerable<OblaLio.ISegment> curves = secondarySelections.Select(p => p as OblaLio.ISegment);
            if (curves is null || !curves.Any())
            {
                throw new InvalidDataException("Cannot create trajectory from the given selection");
            }
            // A supplied frame wins; otherwise the start is the frame of the compressed selection,
            // not a point snapped onto the trajectory.
            Frame frameToUse = frame ?? Frame.Wrap(CreateFrame(selections));
            var curveContainer = CurvedPatternGenerator.TryCreate(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart.Context, secondarySelections, !options.MaintainOrientation, 2);
            if (curveContainer is null)
            {
                throw new InvalidDataException("Cannot create trajectory from the given selection");
            }
            global::OblaLio.Geometry.Point3D start = Point.Unwrap("point", frameToUse.Origin);
            // The value is a proportion passed straight to EvalProportion, so 0.5 targets the
            // midpoint of the full curve.
            global::OblaLio.Geometry.Point3D end = curveContainer.FullCurve.EvalProportion(value).Point;
            // A move that would end where it starts, without copying, counts as successful and
            // skips the command.
            if (start.Equals(end) && !options.Copy)
            {
                return new MoveResult(true, info);
            }
            return DoMoveAlongTrajectory(selections, secondarySelections, curveContainer, start, end, options, info);
        }
        /// <summary>
        /// Moves the selection along the trajectory to an explicit end point.
        /// </summary>
        public static MoveResult AlongTrajectory(
            ISelection selectionObject,
            ISelection secondarySelectionObject,
            Point apiEnd,
            MoveOptions options,
            Frame? frame = null,
            ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<OblaLio.IEvaluation> selections = selectionObject.GetEvaluations();
            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }
            selections = OblaLio.UserInterface.SelectionHelper.CompressSelection(selections);
            // Without a frame, the start is the selection's frame origin snapped onto the
            // trajectory by CreateFrame.
            Frame frameToUse = frame ?? CreateFrame(selectionObject, secondarySelectionObject);
            ICollection<OblaLio.IEvaluation> secondarySelections = secondarySelectionObject.GetEvaluations();
            var curveContainer = CurvedPatternGenerator.TryCreate(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart.Context, 
                                                                    secondarySelections, !options.MaintainOrientation, 2);
            if (curveContainer is null)
            {
                throw new InvalidDataException("Cannot create trajectory from the given selection");
            }

            // Both ends go to Retrim as they are, and neither is clamped to the curve here.
            global::OblaLio.Geometry.Point3D start = frameToUse.Origin.RemoveWrapper();
            global::OblaLio.Geometry.Point3D end = apiEnd.RemoveWrapper();

            return DoMoveAlongTrajectory(selections, secondarySelections, curveContainer, start, end, options, info);
        }

        /// <summary>
        /// Cuts the trajectory down to the start-to-end section and moves the selection with the
        /// resulting curve transform, through the same option setup as the other
        /// TransformCommandInitializer paths.
        /// </summary>
        private static MoveResult DoMoveAlongTrajectory(
            ICollection<OblaLio.IEvaluation> selections,
            ICollection<OblaLio.IEvaluation> secondarySelection,
            CurvedPatternGenerator curveContainer,
            global::OblaLio.Geometry.Point3D start,
            global::OblaLio.Geometry.Point3D end,
            MoveOptions options,
            ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            OblaLio.ModificationOptions modOptions = new OblaLio.ModificationOptions(
                options.MaintainMirrorRelationships,
                options.MaintainConnectivity,
                options.MaintainOffsetRelationships,
                true);
            // Retrim returns a new generator that replaces the old one. It receives the same
            // inverted MaintainOrientation flag that TryCreate got.
            curveContainer = curveContainer.Retrim(start, end, !options.MaintainOrientation);
            // The matrix at index 1 of the retrimmed transforms is the one applied to the
            // selection.
            Geometry.Matrix structureTransform = curveContainer.Transforms[1];
            TransformCommandOptions transformOptions = new TransformCommandOptions(
                options.Copy,
                true,
                true,
                modOptions);
            transformOptions.PatternOptions.CopyAsPattern = options.CreatePatterns;
            transformOptions.MoveProtrusionExperiment = options.DetachFirst;
            transformOptions.ReverseMoveBeamGeometry = options.KeepBeamFixed;
            TransformCommandInitializer init = new TransformCommandInitializer(InteractionWindow.ActiveWindow,
                                                                               selections,
                                                                               structureTransform,
                                                                               new Collection<OblaLio.IEvaluation>(),
                                                                               transformOptions, info);

            return new MoveResult(init.Execute(), info);
        }

        /// <summary>
        /// Moves the selection along the trajectory until it reaches the point that TransformHelper
        /// finds on the up-to object.
        /// </summary>
        public static MoveResult AlongTrajectory(
            ISelection selectionObject,
            ISelection secondarySelectionObject,
            ISelection upToObject,
            MoveOptions options,
            Frame? frame = null,
            ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<OblaLio.IEvaluation> selections = selectionObject.GetEvaluations();
            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }
            selections = OblaLio.UserInterface.SelectionHelper.CompressSelection(selections);
            Frame frameToUse = frame ?? CreateFrame(selectionObject, secondarySelectionObject);
            ICollection<OblaLio.IEvaluation> secondarySelections = secondarySelectionObject.GetEvaluations();
            ICollection<OblaLio.IEvaluation> selectOne = upToObject.GetEvaluations();
            var uptoEvaluation = selectOne.FirstOrDefault();
            global::OblaLio.Geometry.Point3D startPoint = Point.Unwrap("point", frameToUse.Origin);
            // When no up-to point exists, the method returns a false result instead of throwing,
            // and nothing is executed.
            var endAxisPointNullable = TransformHelper.GetMoveToPoint(uptoEvaluation, startPoint);
            if (endAxisPointNullable is null)
            {
                return new MoveResult(false, info);
            } 
            global::OblaLio.Geometry.Point3D point = (global::OblaLio.Geometry.Point3D)endAxisPointNullable;
            var curveContainer = CurvedPatternGenerator.TryCreate(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart.Context,
                                                                    secondarySelections, !options.MaintainOrientation, 2);
            if (curveContainer is null)
            {
                throw new InvalidDataException("Cannot create trajectory from the given selection");
            }
            // The transform follows the full curve from the start point to the up-to point. It
            // then goes through DoMoveUpto, which uses MoveUpToCommandInitializer rather than
            // TransformCommandInitializer.
            Geometry.Matrix transform = OblaLio.Modeler.CompositeCurve.GetTransformAlongCurve(curveContainer.FullCurve, startPoint, point, false);
            return DoMoveUpto(selections, transform, options, info);
        }

        /// <summary>
        /// Returns a translation from the start point to the up-to object's move-to point, or null
        /// when there is none. The start is the given frame's origin, or the selection's frame
        /// origin when no frame is given.
        /// </summary>
        private static Geometry.Matrix GetUpToMove(ISelection selectionObject, OblaLio.IEvaluation upTo, Frame? apiFrame)
        {
            global::OblaLio.Geometry.Point3D startPoint = Point.Unwrap("point", apiFrame.HasValue ? ((Frame)apiFrame).Origin : CreateFrame(selectionObject).Origin);
            var endAxisPointNullable = TransformHelper.GetMoveToPoint(upTo, startPoint);
            if (endAxisPointNullable is null)
            {
                return null;
            }
            global::OblaLio.Geometry.Point3D point = (global::OblaLio.Geometry.Point3D)endAxisPointNullable;            
            // The matrix is only the offset between the two points; for example, start (0, 0, 0)
            // and end (0, 0, 10) give a shift of 10 along Z.
            return Geometry.Matrix.CreateTranslation(point - startPoint);
        }

        /// <summary>
        /// Moves the selection along one axis of the given frame to its closest approach to the
        /// first up-to evaluation.
        /// </summary>
        public static MoveResult UpTo(
            ISelection selectionObject,
            ISelection uptoObject,
            Frame apiFrame,
            HandleAxis axis,
            MoveOptions options,
            ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<OblaLio.IEvaluation> selections = selectionObject.GetEvaluations();
            if (!selections.Any())
            {
                throw new ArgumentException("No objects selected");
            }
            selections = OblaLio.UserInterface.SelectionHelper.CompressSelection(selections);
            ICollection<OblaLio.IEvaluation> selectOne = uptoObject.GetEvaluations();
            var uptoEvaluation = selectOne.FirstOrDefault();
            global::OblaLio.Geometry.Point3D startPoint = Point.Unwrap("point", apiFrame.Origin);
            // Any axis value other than X or Y selects the frame's Z direction.
            Geometry.Direction direction = (axis == HandleAxis.X ? apiFrame.DirX : axis == HandleAxis.Y ? apiFrame.DirY : apiFrame.DirZ).RemoveWrapper();
            var axisAlongRotating = new Geometry.Line(startPoint, direction);
            // The closest-approach matrix is passed on as it is; DoMoveUpto turns a null matrix
            // into a false result.
            var closestApproach = OblaLio.Commands.TransformHelper.GetClosestApproachMatrix(uptoEvaluation, axisAlongRotating);
            return DoMoveUpto(selections, closestApproach, options, info);
        }

        /// <summary>
        /// Runs a MoveUpToCommandInitializer with a precomputed matrix. Of the options, only
        /// CreatePatterns and Copy reach this command.
        /// </summary>
        private static MoveResult DoMoveUpto(ICollection<OblaLio.IEvaluation> selections, Geometry.Matrix trans, MoveOptions options, ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            bool didComplete = false;
            // With a null matrix, nothing is executed and the result reports false; the up-to and
            // orient helpers use this for "no move found".
            if (trans is not null)
            {
                MoveUpToCommandInitializer init = new MoveUpToCommandInitializer(
                    InteractionWindow.ActiveWindow,
                    selections,
                    trans,
                    null, null,
                    options.CreatePatterns,
                    options.Copy,
                    false, new Collection<OblaLio.IEvaluation>(), info);
                didComplete = init.Execute();
            }

            return new MoveResult(didComplete, info);
        }

        /// <summary>
        /// Rotates the selection about the chosen axis of the frame, so that it lines up as
        /// TransformHelper.GetOrientToDirection computes for the secondary object.
        /// </summary>
        public static MoveResult OrientTo(
            ISelection selectionObject,
            ISelection secondarySelectionObject,
            Frame apiFrame,
            HandleAxis axis,
            MoveOptions options,
            ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            global::OblaLio.Geometry.Point3D point = apiFrame.Origin.RemoveWrapper();
            ICollection<OblaLio.IEvaluation> selections = selectionObject.GetEvaluations();
            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }
            selections = OblaLio.UserInterface.SelectionHelper.CompressSelection(selections);
            OblaLio.IEvaluation secondarySelect = secondarySelectionObject.GetEvaluations().FirstOrDefault();
            var dir = axis == HandleAxis.X ? apiFrame.DirX : axis == HandleAxis.Y ? apiFrame.DirY : apiFrame.DirZ;
            var direction = dir.RemoveWrapper();
            var result = OblaLio.Commands.TransformHelper.GetOrientToDirection(secondarySelect, point, direction);
            Geometry.Matrix matrix = null;
            // A zero result leaves the matrix null, so DoMoveUpto returns false without running a
            // command.
            if (!result.IsZero)
            {
                matrix = Geometry.AngleHelper.CreateRotation(result, direction);
                // Sandwiching the rotation between translations makes it pivot about the frame
                // origin. For a point (5, 0, 0), geometry is shifted by -5, rotated, and then
                // shifted back.
                matrix = Geometry.Matrix.CreateTranslation(point - global::OblaLio.Geometry.Point3D.Origin)
                         * matrix
                         * Geometry.Matrix.CreateTranslation(global::OblaLio.Geometry.Point3D.Origin - point);
            }

            return DoMoveUpto(selections, matrix, options, info);
        }

        /// <summary>
        /// Moves the selection by a translation from an explicit anchor point to the up-to object.
        /// </summary>
        public static MoveResult UpTo(
            ISelection selectionObject,
            ISelection uptoObject,
            Point anchorPoint,
            MoveOptions options,
            ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The world axes play no part in the move; the frame exists only so the anchor can be
            // passed on as a frame origin.
            Frame apiFrame = Frame.Create(anchorPoint, Direction.DirX, Direction.DirY);
            ICollection<OblaLio.IEvaluation> selections = selectionObject.GetEvaluations();
            if (!selections.Any())
            {
                throw new ArgumentException("No objects selected");
            }
            selections = OblaLio.UserInterface.SelectionHelper.CompressSelection(selections);

            ICollection<OblaLio.IEvaluation> secondarySelections = uptoObject.GetEvaluations();

            // Since a frame is supplied, GetUpToMove uses the anchor and not the selection's own
            // frame. Only the first up-to evaluation counts.
            Geometry.Matrix matrix = GetUpToMove(selectionObject, secondarySelections.FirstOrDefault(), apiFrame);
            if (matrix is null)
            {
                return new MoveResult(false, info);
            }
            return DoMoveUpto(selections, matrix, options, info);
        }

        /// <summary>
        /// Translates or rotates the selection about one axis of the frame as a radial move around
        /// an axis taken from the secondary selection.
        /// </summary>
        public static MoveResult RadiallyAboutAxis(
            Selection.ISelection selectionObject,
            Selection.ISelection secondaryselectionObject,
            Frame apiFrame,
            TransformType type,
            double value,
            MoveOptions options,
            ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<OblaLio.IEvaluation> selections = selectionObject.GetEvaluations();
            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }
            selections = OblaLio.UserInterface.SelectionHelper.CompressSelection(selections);
            ICollection<OblaLio.IEvaluation> secondarySelections = secondaryselectionObject.GetEvaluations();
            // The radial axis comes from the first secondary evaluation only.
            Geometry.ILine pRadialMoveAxis = OblaLio.Commands.TransformHelper.GetRadialMoveAxis(secondarySelections.FirstOrDefault());

            // A null axis leaves the information null and makes the method throw. Otherwise the
            // information is updated with the selections before the command is built.
            OblaLio.RadialMoveHelper.RadialMoveInformation radialMoveInformation = pRadialMoveAxis != null ? new OblaLio.RadialMoveHelper.RadialMoveInformation(InteractionWindow.ActiveWindow.RootContext, pRadialMoveAxis) : null;
            if (radialMoveInformation != null)
            {
                OblaLio.Commands.TransformHelper.UpdateRadialMoveInformation(selections, InteractionWindow.ActiveWindow.RootContext, ref radialMoveInformation);
            }
            else
            {
                throw new NullReferenceException("Not Possible to move radially");
            }
            ModificationOptions modOptions = new ModificationOptions(
                options.MaintainMirrorRelationships,
                options.MaintainConnectivity,
                options.MaintainOffsetRelationships,
                true);
            TransformCommandOptions transformOptions = new TransformCommandOptions(
                options.Copy,
                true,
                true,
                modOptions);
            transformOptions.PatternOptions.CopyAsPattern = options.CreatePatterns;
            // Faces in the secondary selection become the anchored faces for any pattern.
            transformOptions.PatternOptions.AnchoredPatternFaces = secondarySelections.Filter<OblaLio.IEvaluation, INominalFace>();
            transformOptions.MoveProtrusionExperiment = options.DetachFirst;
            transformOptions.AnchoredComponentPiece = OblaLio.Commands.TransformHelper.GetAnchoredComponentPiece(secondarySelections);
            // The radial direction starts as DirX and is replaced by the axis chosen in the
            // switch.
            var radius = apiFrame.DirX;
            var point = apiFrame.Origin;
            Matrix structureTransform = Matrix.Identity;
            // Translate cases move by value along the unit axis, and Rotate cases turn by value
            // about the frame axis line. For example, TranslateY with value 4 shifts by 4 along
            // DirY. Other TransformType values keep the identity and DirX.
            switch (type)
            {
                case TransformType.TranslateX:
                    structureTransform = Matrix.CreateTranslation(apiFrame.DirX.UnitVector * value);
                    radius = apiFrame.DirX;
                    break;
                case TransformType.TranslateY:
                    structureTransform = Matrix.CreateTranslation(apiFrame.DirY.UnitVector * value);
                    radius = apiFrame.DirY;
                    break;
                case TransformType.TranslateZ:
                    structureTransform = Matrix.CreateTranslation(apiFrame.DirZ.UnitVector * value);
                    radius = apiFrame.DirZ;
                    break;
                case TransformType.RotateX:
                    structureTransform = Matrix.CreateRotation(apiFrame.AxisX, value);
                    radius = apiFrame.DirX;
                    break;
                case TransformType.RotateY:
                    structureTransform = Matrix.CreateRotation(apiFrame.AxisY, value);
                    radius = apiFrame.DirY;
                    break;
                case TransformType.RotateZ:
                    structureTransform = Matrix.CreateRotation(apiFrame.AxisZ, value);
                    radius = apiFrame.DirZ;
                    break;
            }

            // The API matrix is unwrapped for the kernel command, and the radial settings tell the
            // command to treat this as a move about the stored axis.
            TransformCommandInitializer init = new TransformCommandInitializer(InteractionWindow.ActiveWindow,
                                                                               selections,
                                                                               Matrix.Unwrap("matrix", structureTransform),
                                                                               new Collection<OblaLio.IEvaluation>(),
                                                                               transformOptions,
                                                                               info)
            {
                radialMove = true,
                RadialMoveInformation = radialMoveInformation,
                radialMovePoint = point.RemoveWrapper(),
                radialMoveDirection = radius.RemoveWrapper()
            };

            return new MoveResult(init.Execute(), info);
        }

        /// <summary>
        /// Translates the selection by value along a given direction as a radial move, with the
        /// anchor and direction set explicitly rather than taken from a frame.
        /// </summary>
        public static MoveResult TranslateRadiallyAboutAxis(
            Selection.ISelection selection,
            Selection.ISelection axis,
            Point anchorPoint,
            Direction direction,
            double value,
            MoveOptions options,
            ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<OblaLio.IEvaluation> selections = selection.GetEvaluations();
            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }
            selections = OblaLio.UserInterface.SelectionHelper.CompressSelection(selections);
            ICollection<OblaLio.IEvaluation> secondarySelections = axis.GetEvaluations();
            Geometry.ILine pRadialMoveAxis = OblaLio.Commands.TransformHelper.GetRadialMoveAxis(secondarySelections.GetFirstMember());

            OblaLio.RadialMoveHelper.RadialMoveInformation radialMoveInformation = pRadialMoveAxis != null ? new OblaLio.RadialMoveHelper.RadialMoveInformation(InteractionWindow.ActiveWindow.RootContext, pRadialMoveAxis) : null;
            if (radialMoveInformation != null)
            {
                OblaLio.Commands.TransformHelper.UpdateRadialMoveInformation(selections, InteractionWindow.ActiveWindow.RootContext, ref radialMoveInformation);
            }
            else
            {
                throw new NullReferenceException("Not Possible to move radially");
            }
            ModificationOptions modOptions = new ModificationOptions(
                options.MaintainMirrorRelationships,
                options.MaintainConnectivity,
                options.MaintainOffsetRelationships,
                true);
            TransformCommandOptions transformOptions = new TransformCommandOptions(
                options.Copy,
                true,
                true,
                modOptions);
            transformOptions.PatternOptions.CopyAsPattern = options.CreatePatterns;
            transformOptions.PatternOptions.AnchoredPatternFaces = secondarySelections.Filter<OblaLio.IEvaluation, INominalFace>();
            transformOptions.MoveProtrusionExperiment = options.DetachFirst;
            transformOptions.AnchoredComponentPiece = OblaLio.Commands.TransformHelper.GetAnchoredComponentPiece(secondarySelections);
            Geometry.Direction pathRadius = direction.RemoveWrapper();
            global::OblaLio.Geometry.Point3D point = anchorPoint.RemoveWrapper();
            // The direction is reduced to a unit vector, so a direction of (0, 2, 0) with a value
            // of 3 gives (0, 3, 0).
            Geometry.Matrix structureTransform = Geometry.Matrix.CreateTranslation(pathRadius.UnitVector * value);

            TransformCommandInitializer init = new TransformCommandInitializer(InteractionWindow.ActiveWindow,
                                                                               selections,
                                                                               structureTransform,
                                                                               new Collection<OblaLio.IEvaluation>(),
                                                                               transformOptions,
                                                                               info)
            {
                radialMove = true,
                RadialMoveInformation = radialMoveInformation,
                radialMovePoint = point,
                radialMoveDirection = pathRadius
            };

            return new MoveResult(init.Execute(), info);
        }

        /// <summary>
        /// Resolves the local rotation axis from a selection using GetAxis, which defaults to the Z
        /// axis, then delegates to the Line overload.
        /// </summary>
        public static MoveResult RotateRadiallyAboutAxis(
            Selection.ISelection selection,
            Selection.ISelection radialMoveAxis,
            Selection.ISelection localAxis,
            double value,
            MoveOptions options,
            ICommandInfo info = null)
        {
            return RotateRadiallyAboutAxis(selection, radialMoveAxis, GetAxis(localAxis), value, options, info);
        }
        /// <summary>
        /// Rotates the selection by value about a local axis line as a radial move, with the radial
        /// axis taken from the first evaluation of radialMoveAxis.
        /// </summary>
        public static MoveResult RotateRadiallyAboutAxis(
            Selection.ISelection selection,
            Selection.ISelection radialMoveAxis,
            Line localAxis,
            double value,
            MoveOptions options,
            ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<OblaLio.IEvaluation> selections = selection.GetEvaluations();
            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }
            selections = OblaLio.UserInterface.SelectionHelper.CompressSelection(selections);
            ICollection<OblaLio.IEvaluation> secondarySelections = radialMoveAxis.GetEvaluations();
            Geometry.ILine pRadialMoveAxis = OblaLio.Commands.TransformHelper.GetRadialMoveAxis(secondarySelections.GetFirstMember());
            Geometry.ILine axis = localAxis.RemoveWrapper();

            // This tests the resolved axis. A null pRadialMoveAxis leaves the information null and
            // reaches the throw.
            OblaLio.RadialMoveHelper.RadialMoveInformation radialMoveInformation = pRadialMoveAxis != null ? new OblaLio.RadialMoveHelper.RadialMoveInformation(InteractionWindow.ActiveWindow.RootContext, pRadialMoveAxis) : null;
            if (radialMoveInformation != null)
            {
                OblaLio.Commands.TransformHelper.UpdateRadialMoveInformation(selections, InteractionWindow.ActiveWindow.RootContext, ref radialMoveInformation);
            }
            else
            {
                throw new NullReferenceException("Not Possible to move radially");
            }
            
            ModificationOptions modOptions = new ModificationOptions(
                options.MaintainMirrorRelationships,
                options.MaintainConnectivity,
                options.MaintainOffsetRelationships,
                true);
            TransformCommandOptions transformOptions = new TransformCommandOptions(
                options.Copy,
                true,
                true,
                modOptions);
            transformOptions.PatternOptions.CopyAsPattern = options.CreatePatterns;
            transformOptions.PatternOptions.AnchoredPatternFaces = secondarySelections.Filter<OblaLio.IEvaluation, INominalFace>();
            transformOptions.MoveProtrusionExperiment = options.DetachFirst;
            transformOptions.AnchoredComponentPiece = OblaLio.Commands.TransformHelper.GetAnchoredComponentPiece(secondarySelections);
            // The local axis supplies both the pivot point and the rotation direction; the same
            // values are recorded as the radial point and direction.
            Geometry.Direction pathRadius = axis.Direction;
            global::OblaLio.Geometry.Point3D point = axis.Origin;
            Geometry.Matrix structureTransform = Geometry.Matrix.CreateRotationAboutPoint(point, pathRadius, value);

            TransformCommandInitializer init = new TransformCommandInitializer(InteractionWindow.ActiveWindow,
                                                                               selections,
                                                                               structureTransform,
                                                                               new Collection<OblaLio.IEvaluation>(),
                                                                               transformOptions,
                                                                               info)
            {
                radialMove = true,
                RadialMoveInformation = radialMoveInformation,
                radialMovePoint = point,
                radialMoveDirection = pathRadius,
            };

            return new MoveResult(init.Execute(), info);
        }

        /// <summary>
        /// Moves the selection up to another object. A radial axis is used when the secondary
        /// selection supplies one; otherwise the selection is aligned to the target's axis.
        /// </summary>
        public static MoveResult RadiallyAboutAxisUpTo(
            Selection.ISelection selectionObject,
            Selection.ISelection secondaryselectionObject,
            Selection.ISelection uptoObject,
            MoveOptions options,
            ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<OblaLio.IEvaluation> selections = selectionObject.GetEvaluations();
            if (!selections.Any())
            {
                throw new ArgumentException("No valid objects selected");
            }
            selections = OblaLio.UserInterface.SelectionHelper.CompressSelection(selections);
            ICollection<OblaLio.IEvaluation> secondarySelections = secondaryselectionObject.GetEvaluations();
            ICollection<OblaLio.IEvaluation> selectOne = uptoObject.GetEvaluations();


            // The axis lookup is skipped for an empty secondary selection, which leads to the
            // axis-alignment path below instead of an exception.
            Geometry.ILine pRadialMoveAxis = null;
            if (!secondarySelections.IsEmpty())
            {
                pRadialMoveAxis = OblaLio.Commands.TransformHelper.GetRadialMoveAxis(secondarySelections.FirstOrDefault());
            }
            
            OblaLio.RadialMoveHelper.RadialMoveInformation radialMoveInformation = pRadialMoveAxis != null ? new OblaLio.RadialMoveHelper.RadialMoveInformation(InteractionWindow.ActiveWindow.RootContext, pRadialMoveAxis) : null;
            if (radialMoveInformation != null)
            {
                OblaLio.Commands.TransformHelper.UpdateRadialMoveInformation(selections, InteractionWindow.ActiveWindow.RootContext, ref radialMoveInformation);
            }
            
            Geometry.Direction direction = OblaLio.Geometry.Direction.Zero;
            // Without radial information, the recorded radial point falls back to the world
            // origin.
            global::OblaLio.Geometry.Point3D point = radialMoveInformation?.RadialMoveAxis.Origin ?? OblaLio.Geometry.Point3D.Origin;
            // The up-to translation is computed from the first selected item alone, using that
            // item's own frame because no frame is passed.
            Geometry.Matrix matrix = GetUpToMove(Selection.Selection.Create(selectionObject.Items.FirstOrDefault()), selectOne.FirstOrDefault(), null);
            // In this path, the translation is replaced by a rotation plus translation that lines
            // up the selection's axis with the target's axis.
            if (radialMoveInformation is null)
            {
                var mySelection = selectionObject.GetEvaluations().FirstOrDefault();
                var mySelection2 = selectOne.FirstOrDefault();
                OblaLio.Geometry.ILine sourceLine = OblaLio.LineFactory.GetAxisFromObject(mySelection);
                OblaLio.Geometry.ILine targetLine = OblaLio.LineFactory.GetAxisFromObject(mySelection2);
                OblaLio.Geometry.Point3D sourcePoint = Point.Unwrap("point", CreateFrame(selectionObject).Origin);
                // The target point is the anchor's projection onto the target axis line, so the
                // move carries the anchor onto that line.
                OblaLio.Geometry.Point3D targetPoint = targetLine.ProjectPoint(sourcePoint).Point;
                // The rotation axis is perpendicular to both lines. When the lines are parallel it
                // is zero, and the plain up-to translation is kept.
                OblaLio.Geometry.Direction crossDirection = OblaLio.Geometry.Vector.Cross(sourceLine.Direction, targetLine.Direction).Direction;
                double result = 0f;
                if (OblaLio.Geometry.Vector.TryGetAngleClockwiseViewedInDir(sourceLine.Direction, targetLine.Direction, crossDirection, out result))
                {

                    // halfTurn holds π/2. Angles between π/2 and 3π/2 are reduced by π, so the
                    // axis flips to the opposite sense with a smaller turn; for example, 2.0 rad
                    // becomes about -1.14 rad.
                    var halfTurn = Math.PI / 2;
                    if (result > halfTurn && result < halfTurn * 3)
                    {
                        result -= Math.PI;
                    }
                    OblaLio.Geometry.Vector v = targetPoint - sourcePoint;

                    if (!crossDirection.IsZero)
                    {
                        // As in OrientTo, the rightmost matrix acts first: the translation moves
                        // the anchor onto the target line, and the rotation then turns about the
                        // line through that point.
                        matrix = Geometry.Matrix.CreateRotationAboutAxis(new OblaLio.Geometry.Line(targetPoint, crossDirection), result) * Geometry.Matrix.CreateTranslation(v);
                    }
                }
            }
            //If there are no moves
            if (matrix is null)
            {
                return new MoveResult(false, info);
            }
            // The RadialMove method ID is set in both paths. The radial information can be null
            // and the direction stays zero when there is no radial axis.
            MoveUpToCommandInitializer init = new MoveUpToCommandInitializer(
                InteractionWindow.ActiveWindow,
                selections,
                matrix, null, null,
                options.CreatePatterns,
                options.Copy,
                false, new Collection<OblaLio.IEvaluation>(), info)
            {
                MethodID = MoveUptoMethodId.RadialMove,
                RadialMoveInformation = radialMoveInformation,
                radialMovePoint = point,
                radialMoveDirection = direction, 
            };
            bool didComplete = init.Execute();
            return new MoveResult(didComplete, info);
        }
        #endregion
        #region Point to Coordinate
        /// <summary>
        /// Moves the selection so that the frame origin lands on a point built from x, y and z
        /// along the frame's axes.
        /// </summary>
        [SelectionValidationAttribute2(@"Transform", @"selectObject", SelectionType.All, 0, ValidationComparer.GreaterThan, @"ScriptSelection", @"ScriptSelectTransform", @"ScriptTransformError")]
        [ValueParameter(@"x", ScriptValueType.Double, -Double.MaxValue, Double.MaxValue, true, @"ScriptX", null)]
        [ValueParameter(@"y", ScriptValueType.Double, -Double.MaxValue, Double.MaxValue, true, @"ScriptY", null)]
        [ValueParameter(@"z", ScriptValueType.Double, -Double.MaxValue, Double.MaxValue, true, @"ScriptZ", null)]
        [LocalizedParameter(@"apiFrame",@"ScriptApiFrame")]
        [LocalizedParameter(@"options",@"ScriptOptions")]
        public static MoveResult ToCoordinate(
            ISelection selectionObject,
            double x,
            double y,
            double z,
            Frame apiFrame,
            MoveOptions options,
            ICommandInfo info = null)
        {
            List<SelectionValidationAttribute2> SelectionRequirements = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Validation here returns the collection directly, and only non-empty results get past
            // the check below.
            ICollection<OblaLio.IEvaluation> selections = SelectionRequirements.SelectionValid(selectionObject);
            if (!selections.Any())
            {
                throw new ArgumentException("No objects selected");
            }
            selections = OblaLio.UserInterface.SelectionHelper.CompressSelection(selections);
            // The target is the world origin plus x, y and z along the frame axes, and the frame
            // origin is subtracted. For example, a world-aligned frame at (1, 0, 0) with x = 3
            // gives a shift of (2, 0, 0).
            Matrix matrix = Matrix.CreateTranslation(
                OblaLio.Api.V23.Geometry.Point.Origin + x * apiFrame.DirX +
                y * apiFrame.DirY + z * apiFrame.DirZ - apiFrame.Origin);
            var result = Matrix.Unwrap("matrix", matrix);
            // The matrix goes through DoMoveUpto, so only the CreatePatterns and Copy options take
            // effect.
            return DoMoveUpto(selections, result, options, info);
        }
        #endregion

        #region Mirroring

        /// <summary>
        /// Mirrors the selection about a plane derived from a datum plane or face. The two
        /// attributes set separate rules for the moved objects and for the single mirror selection.
        /// </summary>
        [SelectionValidationAttribute2(@"Transform", @"selection", SelectionType.All, 0, ValidationComparer.GreaterThan,
                           @"ScriptSelection", @"ScriptSelectTransform", @"ScriptTransformError")]
        [SelectionValidationAttribute2(@"Transform", @"mirrorPlane", SelectionType.All, 1, ValidationComparer.Equals,
                           @"ScriptSecondarySelection", @"Select a DatumPlane or Face to mirror about",
                           @"The Transform command must include a single DatumPlane or Face mirrorPlane selection")]
        [LocalizedParameter(@"options",@"ScriptOptions")]
        public static MoveResult MirrorEntities(
            ISelection selection,
            ISelection mirrorPlane,
            MoveOptions options,
            ICommandInfo info = null)
        {
            List<SelectionValidationAttribute2> SelectionRequirements = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // The name argument matches the parameter named in each attribute, so each input is
            // filtered under its own rule.
            ICollection<OblaLio.IEvaluation> selectObject = SelectionRequirements.SelectionValid(selection, "selection");
            ICollection<OblaLio.IEvaluation> mirrorObject = SelectionRequirements.SelectionValid(mirrorPlane, "mirrorPlane");

            if (selectObject is null || selectObject.Count == 0)
            {
                throw new ArgumentException("No selection");
            }

            OblaLio.IEvaluation mirrorSelection;
            // The first member of the validated mirror selection defines the plane; an empty or
            // null result raises a different message from an invalid member.
            if (mirrorObject != null && mirrorObject.Count > 0)
            {
                mirrorSelection = mirrorObject.GetFirstMember();
                if (mirrorSelection is null)
                {
                    throw new ArgumentException("Invalid mirror plane selected");
                }
            }
            else
            {
                throw new ArgumentException("No mirror plane selected");
            }

            // In active sketch we need to know the sketching plane to be able to select on it.
            Geometry.IPlane sketchingPlane = Plane.Unwrap("plane", ViewHelper.GetSketchPlane());

            // The helper turns the selected object into a plane, given the current sketch plane. A
            // null result means the object cannot act as a mirror.
            Geometry.IPlane mirrorPlaneObject = OblaLio.Sketch.SketchMirrorHelper.GetMirrorPlaneFromObject(mirrorSelection, sketchingPlane);

            if (mirrorPlaneObject is null)
            {
                throw new ArgumentException("Invalid mirror plane selected");
            }

            // A reflection matrix across that plane is the transform applied to every selected
            // object.
            Geometry.Matrix lRenderMatrix = Geometry.Matrix.CreateMirror(mirrorPlaneObject);
            // Every command flag here is a constant, and the mirror plane itself is passed on,
            // together with the reflection matrix, in the TransformCommandOptions.
            TransformCommandInitializer init = new OblaLio.Commands.TransformCommandInitializer(
                InteractionWindow.ActiveWindow,
                selectObject,
                lRenderMatrix,
                new Collection<OblaLio.IEvaluation>(),
                new OblaLio.TransformCommandOptions(
                    true,
                    true,
                    false,
                    new OblaLio.ModificationOptions(
                        true,
                        true,
                        true,
                        true),
                        mirrorPlaneObject,
                        null),
                info);
            return new MoveResult(init.Execute(), info);
        }
        #endregion
    }
}
