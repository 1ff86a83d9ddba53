/*
 * Exposes edge and curve splitting to scripts in four modes: a number of splits, a point on the
 * curve, a proportion, or a length from a reference point. Every method turns its selection into
 * segments and resolves a temporary command info when none is passed. It then builds a
 * SplitSegmentCommandInitializer in the active window's root context and runs it. The modes differ
 * by constructor overload: a count, a reference point plus a split point, or a reference point
 * plus a value with a SplitEdgeDimensionInfoStruct naming proportion or length. Each method uses
 * the same try/catch, which raises ArgumentExceptions to the caller and otherwise reports a false
 * result.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using OblaLio.Api.V23.Scripting.Commands.CommandResults;
    using OblaLio.Api.V23.Scripting.Commands;
    using OblaLio.Api.V23.Scripting.Internal;
    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Geometry;
    using OblaLio.Scripting;
    using SelectionType = OblaLio.Scripting.SelectionType;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    using System;
    using System.Linq;
    using System.Reflection;
    using Point = OblaLio.Api.V23.Geometry.Point;
    using SelectionPoint = OblaLio.Api.V23.Scripting.Selection.SelectionPoint;
    using SplitEdgeResult = OblaLio.Api.V23.Scripting.Commands.CommandResults.SplitEdgeResult;

    /// <summary>
    /// Split edges by count, by reference point or by proportion.
    /// </summary>
    public class SplitEdge
    {
        /// <summary>
        /// Split edge by count.
        /// </summary>
        /// <param name="edges">The edges.</param>
        /// <param name="count">Number of splits.</param>
        /// <param name="info">The command information.</param>
        /// <returns>The <see cref="SplitEdgeResult"/> object.</returns>
        /// <exception cref="System.ArgumentException">No edge selected.</exception>
        [SelectionValidationAttribute2("SplitFace", "edge", SelectionType.Curves, 0, ValidationComparer.AtLeast, "ScriptEdge", "ScriptSelectSplitFace", "ScriptEdgeSelectionError")]
        [IntValidation("count", int.MinValue, int.MaxValue, true, "ScriptCount", "ScriptCountHint")]
        public static SplitEdgeResult ByCount(ISelection edges, int count, ICommandInfo info = null)
        {
            // Stays false when the command throws something other than an ArgumentException, so
            // the returned result reports failure instead of raising.
            bool result = false;
            // No attribute-based validation runs in this method; every evaluation of the selection
            // is forwarded.
            var edgescolect = SelectionMethods.GetEvaluations(edges);
            var input = new System.Collections.ObjectModel.Collection<ISegment>();
            foreach (var i in edgescolect)
            {
                input.Add(i as ISegment);
            }

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // count is not range-checked in this method and goes to the initializer unchanged.
            SplitSegmentCommandInitializer splitEdgeCommand = new SplitSegmentCommandInitializer(InteractionWindow.ActiveWindow.RootContext, input, count, true, info);
            try
            {
                result = splitEdgeCommand.Execute();
            }
            catch (ArgumentException)
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
            catch (Exception ex)
            {
                // An ArgumentException nested one level inside another exception is raised to the
                // script as itself; any other exception is swallowed and result stays false.
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
            }

            // The result carries the same info object that was handed to the command.
            return new SplitEdgeResult(result, info);
        }

        /// <summary>
        /// Split edge by reference point
        /// </summary>
        /// <param name="selection">The selection</param>
        /// <param name="info">The command information.</param>
        /// <returns>The <see cref="SplitEdgeResult"/> object.</returns>
        /// <exception cref="System.ArgumentException">No edge selected.</exception>
        [SelectionValidationAttribute2("SplitFace", "selection", SelectionType.CurvesAndEdges, 0, ValidationComparer.AtLeast, "ScriptEdge", "ScriptSelectSplitFace", "ScriptEdgeSelectionError")]
        public static SplitEdgeResult ByPoint(SelectionPoint selection, ICommandInfo info = null)
        {
            bool result = false;
            SelectionPoint selectionPoint = selection;
            // Exactly one evaluation is allowed, because the single parameter checked next belongs
            // to that one curve.
            if (selectionPoint == null || (SelectionMethods.GetEvaluations(selectionPoint).Count != 1))
            {
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            }

            double?[] parms = selectionPoint.GetParams();
            // GetParams must yield exactly one entry, and that entry may itself be null.
            if (parms == null || parms.Length != 1)
            {
                throw new ArgumentException("Input parameter is not a valid one");
            }

            Point3D point = default(Point3D);
            Point3D referencePoint = Point3D.Origin;
            // Body edges and sketch curves take separate branches; for any other curve, point
            // keeps its default value and the reference point stays at the origin.
            INominalEdge nominalEdge = SelectionMethods.GetEvaluations(selection).First() as INominalEdge;

            // If it's an edge point with body
            if (nominalEdge != null)
            {
                // A null parameter becomes 0 through GetValueOrDefault, so the curve is then
                // evaluated at parameter 0.
                double split = CollectionHelper.GetFirstMember(parms).GetValueOrDefault();
                point = nominalEdge.TrimmedCurve.Evaluate(split).Point;
                // The trimmed curve's start point is passed to the initializer as the reference
                // point.
                referencePoint = nominalEdge.TrimmedCurve.StartPoint;
            }
            else
            {
                ISketchCurve sketchCurve = SelectionMethods.GetEvaluations(selection).First() as ISketchCurve;

                // If it's a sketch curve
                if (sketchCurve != null)
                {
                    double split = CollectionHelper.GetFirstMember(parms).GetValueOrDefault();
                    point = sketchCurve.TrimmedCurve.Evaluate(split).Point;
                    referencePoint = sketchCurve.TrimmedCurve.StartPoint;
                }
            }

            var input = new System.Collections.ObjectModel.Collection<ISegment>();
            // The selection is read again; with the single-evaluation check above, input ends up
            // with one entry.
            foreach (var i in SelectionMethods.GetEvaluations(selection))
            {
                input.Add(i as ISegment);
            }

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // This overload takes the reference point and the exact split point instead of a
            // count.
            SplitSegmentCommandInitializer splitEdgeCommand = new SplitSegmentCommandInitializer(InteractionWindow.ActiveWindow.RootContext, input, referencePoint, point, true, info);
            try
            {
                result = splitEdgeCommand.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
            }

            return new SplitEdgeResult(result, info);
        }

        /// <summary>
        /// Split edge by reference point
        /// </summary>
        /// <param name="selection">The selection</param>
        /// <param name="point">The point to split.</param>
        /// <param name="info">The command information.</param>
        /// <returns>The <see cref="SplitEdgeResult"/> object.</returns>
        /// <exception cref="System.ArgumentException">No edge selected.</exception>
        [SelectionValidationAttribute2("SplitFace", "selection", SelectionType.CurvesAndEdges, 0, ValidationComparer.AtLeast, "ScriptEdge", "ScriptSelectSplitFace", "ScriptEdgeSelectionError")]
        [LocalizedParameter("point", "ScriptPoint")]
        public static SplitEdgeResult ByPoint(ISelection selection, Point point, ICommandInfo info = null)
        {
            bool result = false;
            // The attributes on this overload are read by reflection and applied before filtering
            // to segments.
            var validSelection = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<ISelectionValidationAttribute>().ToList(), selection);
            var segmentObjects = validSelection.OfType<ISegment>().ToList();
            // Non-segment items are dropped before counting, so one curve plus other objects still
            // passes, while two curves fail.
            if (segmentObjects.Count != 1)
            {
                throw new ArgumentException("Invalid argument: Expecting a single curve or edge.");
            }

            // The given point need not lie on the curve; its projection onto the segment becomes
            // the split point.
            var pointOnCurve = segmentObjects.First().ProjectPoint(Point.Unwrap(nameof(point), point));
            // The first end point is the reference; a segment returning no end points falls back
            // to the origin.
            var referencePoint = segmentObjects.First().GetEndPoints().FirstOrDefault()?.Point ?? Point3D.Origin;

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            SplitSegmentCommandInitializer splitEdgeCommand = new SplitSegmentCommandInitializer(InteractionWindow.ActiveWindow.RootContext, segmentObjects, referencePoint, pointOnCurve, true, info);
            try
            {
                result = splitEdgeCommand.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
            }

            return new SplitEdgeResult(result, info);
        }

        /// <summary>
        /// Split edge by proportion
        /// </summary>
        /// <param name="edge">The edge</param>
        /// <param name="referencePoint">The reference point</param>
        /// <param name="proportion">The proportion value</param>
        /// <param name="info">The command information.</param>
        /// <returns>The <see cref="SplitEdgeResult"/> object.</returns>
        /// <exception cref="System.ArgumentException">No edge selected.</exception>
        [SelectionValidationAttribute2("SplitFace", "edge", SelectionType.Curves, 0, ValidationComparer.AtLeast, "ScriptEdge", "ScriptSelectSplitFace", "ScriptEdgeSelectionError")]
        [SelectionValidationAttribute2("SplitFace", "referencePoint", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptReferencePoint", "ScriptSelectSplitFace", "ScriptSelectionError")]
        [ValueParameter("proportion", ScriptValueType.Dimensionless, double.MinValue, double.MaxValue, true, "ScriptProportion", null)]
        public static SplitEdgeResult ByProportion(ISelection edge, Point referencePoint, double proportion, ICommandInfo info = null)
        {
            bool result = false;
            var edgescolect = SelectionMethods.GetEvaluations(edge);
            var input = new System.Collections.ObjectModel.Collection<ISegment>();
            foreach (var i in edgescolect)
            {
                input.Add(i as ISegment);
            }

            // Unwrapped to a Point3D so it can be measured against segment end points below.
            var point = Point.Unwrap(nameof(referencePoint), referencePoint);

            SplitEdgeDimensionInfoStruct splitEdgeDimensionInfoByProportion = new SplitEdgeDimensionInfoStruct();
            splitEdgeDimensionInfoByProportion.type = SplitEdgeDimensionType.Proportion;

            // replace the reference point with the nearest end point of the segments
            double distanceBetweenPoint = Double.MaxValue;
            // If no segment has end points, cornerPoint keeps its default value, and that default
            // then replaces the reference point.
            Point3D cornerPoint = new Point3D();
            foreach (ISegment segment in input)
            {
                foreach (ISegmentPoint segmentPoint in segment.GetEndPoints())
                {
                    // Strict less-than keeps the first end point found when two are equally near.
                    // Example: end points (0,0,0) and (10,0,0) with reference (8,1,0) give
                    // distances of about 8.06 and 2.24, so (10,0,0) is chosen.
                    if ((segmentPoint.Point - point).Magnitude < distanceBetweenPoint)
                    {
                        cornerPoint = segmentPoint.Point;
                        distanceBetweenPoint = (segmentPoint.Point - point).Magnitude;
                    }
                }
            }

            // From here on, the caller's reference point is discarded and only the snapped end
            // point reaches the initializer.
            point = cornerPoint;

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // proportion is passed without a range check; the Proportion dimension type sets it
            // apart from the length split, which uses the same overload.
            SplitSegmentCommandInitializer splitEdgeCommand = new SplitSegmentCommandInitializer(InteractionWindow.ActiveWindow.RootContext, input, point, proportion, splitEdgeDimensionInfoByProportion, true, info);
            try
            {
                result = splitEdgeCommand.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
            }

            return new SplitEdgeResult(result, info);
        }

        /// <summary>
        /// Split edge by length
        /// </summary>
        /// <param name="edge">The edge</param>
        /// <param name="referencePoint">The reference point</param>
        /// <param name="length">The length</param>
        /// <param name="info">The command information.</param>
        /// <returns>The <see cref="SplitEdgeResult"/> object.</returns>
        /// <exception cref="System.ArgumentException">No edge selected.</exception>
        [SelectionValidationAttribute2("SplitFace", "edge", SelectionType.Curves, 0, ValidationComparer.AtLeast, "ScriptEdge", "ScriptSelectSplitFace", "ScriptEdgeSelectionError")]
        [SelectionValidationAttribute2("SplitFace", "referencePoint", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptReferencePoint", "ScriptSelectSplitFace", "ScriptSelectionError")]
        [ValueParameter("length", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptLength", null)]
        public static SplitEdgeResult ByLength(ISelection edge, Point referencePoint, double length, ICommandInfo info = null)
        {
            bool result = false;
            var edgescolect = SelectionMethods.GetEvaluations(edge);
            var input = new System.Collections.ObjectModel.Collection<ISegment>();
            foreach (var i in edgescolect)
            {
                input.Add(i as ISegment);
            }

            // Unlike ByProportion, the reference point is not snapped to an end point and is
            // passed as given.
            var point = Point.Unwrap(nameof(referencePoint), referencePoint);

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            SplitEdgeDimensionInfoStruct splitEdgeDimensionInfo = new SplitEdgeDimensionInfoStruct();
            splitEdgeDimensionInfo.type = SplitEdgeDimensionType.Length;
            // Same overload as ByProportion, told apart only by the Length dimension type; length
            // is not checked in this method.
            SplitSegmentCommandInitializer splitEdgeCommand = new SplitSegmentCommandInitializer(InteractionWindow.ActiveWindow.RootContext, input, point, length, splitEdgeDimensionInfo, true, info);
            try
            {
                result = splitEdgeCommand.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Same handling as the other methods: a wrapped ArgumentException is raised, and
                // anything else leaves result false.
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
            }

            return new SplitEdgeResult(result, info);
        }
    }
}
