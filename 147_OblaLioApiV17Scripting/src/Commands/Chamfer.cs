using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using Point = OblaLio.Api.V17.Geometry.Point;
using Direction = OblaLio.Api.V17.Geometry.Direction;
using Accuracy = OblaLio.Geometry.Accuracy;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using Api = global::OblaLio.Api;
    /// <summary>
    /// Script wrapper around the chamfer command; only the static Execute overloads are used, so
    /// the constructor is private.
    /// </summary>
    [ScriptGeneratorType(typeof(ChamferCommandInitializer))]
    public class Chamfer
    {
        private Chamfer()
        {
        }
        /// <summary>
        /// Symmetric chamfer with stops: both arms get the same distance.
        /// </summary>
        [ScriptGeneratorMethodId(3)]
        public static ChamferResult Execute(ISelection selection, double distance, ICollection chamferStops, ICommandInfo info = null)
        {
            return Execute(selection, distance, distance, chamferStops, info);
        }

        [ScriptGeneratorMethodId(4)]
        public static ChamferResult Execute(ISelection selection, double distance1, double distance2, ICollection chamferStops, ICommandInfo info = null)
        {
            // Two zero arms would make no geometry, so success is reported without running the
            // command or creating a command info.
            if (Accuracy.EqualDoubles(distance1, 0) && Accuracy.EqualDoubles(distance2, 0))
                return new ChamferResult(true);

            // A caller without a command info gets a temporary one so the result can still carry
            // it.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<IEvaluation> selectedEntities = selection.GetEvaluations();
            if (!selectedEntities.Any())
                throw new ArgumentException("Selection requires at least one face or edge.");
            // Stops are placed on edges, so a selection of faces alone is rejected here, unlike
            // the overload without stops.
            if (selectedEntities.FirstOrDefault(e => e is INominalEdge) == null)
                throw new ArgumentException("Selection requires at least one edge.");
            // Items in chamferStops that are not ChamferStop are skipped by OfType rather than
            // rejected.
            var stopRecorders = chamferStops.OfType<ChamferStop>()
              .Select(s =>
              {
                  // The script stop is converted to the modeler's stop, carrying the edge's
                  // trimmed curve, reference point and direction, apex offset and reversal flag.
                  var modelerStop = new global::OblaLio.Modeler.ChamferStop(s.IsStart,
                    DesignEdgeGeneral.Unwrap("edge", s.Edge).TrimmedCurve, Point.Unwrap("p", s.RefPoint),
                    Direction.Unwrap("d", s.RefDirection), s.ApexOffset, s.IsReversed);
                  // The recorder pairs the unwrapped edge with its modeler stop.
                  return new ChamferStopRecorder(WrapperHelper.RemoveWrapper(s.Edge) as INominalEdge, modelerStop);
              }).ToList();

            var command = new ChamferCommandInitializer(InteractionWindow.ActiveWindow, selectedEntities.Select(eval => new SelectionPoint(eval)).ToList(), distance1,
              distance2,
              false, info)
            {
                // Stops are set after construction, before Execute, so the command runs with them.
                ChamferStops = stopRecorders
            };
            return new ChamferResult(command.Execute(), info);
        }

        /// <summary>
        /// Chamfers all selected edges of solid bodies by the same amount on all the edges.
        /// If no edge is selected as a chamfer stop the chamfer will go around infinitely.
        /// </summary>
        /// <param name="selection">A selection of faces or edges</param>
        /// <param name="distance1">First distance arm value of the chamfer.</param>
        /// <param name="distance2">Second distance arm value of the chamfer.</param>
        /// <returns>Whether the command completed and the commandType used.</returns>
        [ScriptGeneratorMethodId(2)]
        public static ChamferResult Execute(ISelection selection, double distance1, double distance2, ICommandInfo info = null)
        {
            // Two zero arms short-circuit to success, the same as in the overload with stops.
            if (Accuracy.EqualDoubles(distance1, 0) && Accuracy.EqualDoubles(distance2, 0))
                return new ChamferResult(true);

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var selectedEntities = selection.GetEvaluations();
            // Faces or edges are accepted here; no edge is required because no stops are placed.
            if (!selectedEntities.Any())
                throw new ArgumentException("Selection requires at least one face or edge.");

            var command = new ChamferCommandInitializer(InteractionWindow.ActiveWindow, selectedEntities.Select(eval => new SelectionPoint(eval)).ToList(), distance1, distance2, false, info);
            return new ChamferResult(command.Execute(), info);
        }

        /// <summary>
        /// Chamfers all selected edges of solid bodies by the same amount on all the edges.
        /// If no edge is selected as a chamfer stop the chamfer will go around infinitely.
        /// </summary>
        /// <param name="selection">A selection of faces or edges</param>
        /// <param name="distance">Distance arm value of the chamfer.</param>
        /// <returns>Whether the command completed and the commandType used.</returns>
        [ScriptGeneratorMethodId(1)]
        public static ChamferResult Execute(ISelection selection, double distance, ICommandInfo info = null)
        {
            // A single distance becomes two equal arms.
            return Execute(selection, distance, distance, info);
        }

        /// <summary>
        /// A class defining the definition of a chamfer stop.
        /// </summary>
        public class ChamferStop
        {
            /// <summary>
            /// A public constructor that takes the inputs independently of the commandOptions object.
            /// </summary>
            public ChamferStop(ISelection selection, bool isStart, Point refPoint, double apexOffset = 0)
            {
                IsStart = isStart;
                RefPoint = refPoint;
                ApexOffset = apexOffset;
                Selection = selection;
                Initialize(false, refPoint, null);
            }

            /// <summary>
            /// A public constructor that takes the inputs independently of the commandOptions object.
            /// </summary>
            public ChamferStop(ISelection selection, bool isStart, double parameter, double apexOffset = 0)
            {
                IsStart = isStart;
                Parameter = parameter;
                ApexOffset = apexOffset;
                Selection = selection;
                Initialize(false, null, null);
            }

            /// <summary>
            /// A public constructor that takes the inputs independently of the commandOptions object.
            /// </summary>
            public ChamferStop(ISelection selection, bool isStart, Point refPoint, bool isReversed, double apexOffset = 0)
            {
                IsStart = isStart;
                RefPoint = refPoint;
                ApexOffset = apexOffset;
                Selection = selection;
                Initialize(isReversed, refPoint, null);
            }

            /// <summary>
            /// A public constructor that takes the inputs independently of the commandOptions object.
            /// </summary>
            public ChamferStop(ISelection selection, bool isStart, double parameter, bool isReversed, double apexOffset = 0)
            {
                IsStart = isStart;
                Parameter = parameter;
                ApexOffset = apexOffset;
                Selection = selection;
                Initialize(isReversed, null, null);
            }

            /// <summary>
            /// A public constructor that takes the inputs independently of the commandOptions object.
            /// </summary>
            public ChamferStop(ISelection selection, bool isStart, Direction refDirection, double parameter, double apexOffset = 0)
            {
                IsStart = isStart;
                Parameter = parameter;
                RefDirection = refDirection;
                ApexOffset = apexOffset;
                Selection = selection;
                Initialize(null, null, refDirection);
            }

            /// <summary>
            /// A public constructor that takes the inputs independently of the commandOptions object.
            /// </summary>
            public ChamferStop(ISelection selection, bool isStart, Direction refDirection, Point refPoint, double apexOffset = 0)
            {
                IsStart = isStart;
                RefPoint = refPoint;
                RefDirection = refDirection;
                ApexOffset = apexOffset;
                Selection = selection;
                Initialize(null, refPoint, refDirection);
            }

            /// <summary>
            /// Fills in whichever of RefPoint, Parameter and RefDirection the constructor did not
            /// supply. Every constructor calls it after setting Selection, since the edge is read
            /// from the selection.
            /// </summary>
            private void Initialize(bool? isReversed, Point? refPoint, Direction? refDirection)
            {
                // A null isReversed means the caller gave a direction instead; it is stored as
                // false.
                IsReversed = isReversed ?? false;
                // Only the first edge in the selection is used; any further edges are ignored.
                var edge = Selection.GetEvaluations().FirstOrDefault(e => e is INominalEdge) as INominalEdge;
                if (edge == null)
                    throw new ArgumentException("Expecting selection to contains an edge");
                Edge = DesignEdgeGeneral.Wrap(edge);
                if (refPoint == null)
                {
                    // No point given, so the point is evaluated on the edge at Parameter, which
                    // the constructor has already set.
                    RefPoint = Api.V17.Geometry.Point.Wrap(edge.ModelerEdge.Evaluate(Parameter).Point);
                }
                else
                {
                    RefPoint = refPoint.Value;
                    // A given point sets Parameter from its projection onto the edge, so the two
                    // stay consistent even if the point lies off the edge.
                    Parameter = edge.ModelerEdge.ProjectPoint(WrapperHelper.RemoveWrapper(refPoint.Value)).Param;
                }

                // Exactly one of isReversed and refDirection is expected: a given direction is
                // kept as set, otherwise one is derived from the edge.
                if (isReversed == null)
                {
                    if (refDirection == null)
                        throw new ArgumentException("Must provide either a direction or ChamferStopType");
                }
                else
                {
                    // The direction is computed at RefPoint along the edge, with its sense flipped
                    // when reversed.
                    var refDir = TransformHelper.CalculateAxisDirection(edge, !isReversed.Value, WrapperHelper.RemoveWrapper(RefPoint));
                    RefDirection = Api.V17.Geometry.Direction.Wrap(refDir);
                }
            }


            /// <summary>
            /// A flag to indicate whether the stop operator should be reversed.
            /// </summary>
            public bool IsReversed { get; set; }

            /// <summary>
            /// A flag to indicate whether the stop operator is the start stop operator.
            /// </summary>
            public bool IsStart { get; set; }

            /// <summary>
            /// The edge associated with the cahmfer stop operator.
            /// </summary>
            public IDesignEdge Edge { get; set; }

            /// <summary>
            /// The selection associated with this chamfer stop.
            /// </summary>
            public ISelection Selection { get; set; }

            /// <summary>
            /// The reference parameter for the RefPoint.
            /// </summary>
            public double Parameter { get; set; }

            /// <summary>
            /// The reference point that determines how far along the curve the stop operator will move.
            /// </summary>
            public Point RefPoint { get; set; }

            /// <summary>
            /// The reference direction that determines the angle a tangent stop operator can make.
            /// </summary>
            public Direction RefDirection { get; set; }

            /// <summary>
            /// The apex offset to be applied to the stop operator.
            /// </summary>
            public double ApexOffset { get; set; }
        }
    }
}
