using System;
using System.Linq;
using OblaLio.Api.V16.Geometry;

using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using Commands=OblaLio.Api.V16.Scripting.Commands;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// The Split Edge command splits the selected edges.
    /// </summary>
    /// <example>
    /// Splits all the edges of the selected body by computed positions.
    /// <code>
    /// SelectionSet.Select(body0.GetDescendants(DataTag.Edge));
    /// SplitEdge.SplitByProportion(Selection.Active, body0.GetDescendants(DataTag.Point), 0.5);
    ///</code>
    /// </example>
	public class SplitEdge
	{
        #region Split by computing the points of split
        /// <summary>
        /// Splits the selected edges based on the count of the new edges that will be created per each edge.
        /// </summary>
        /// <param name="edges">The selected edges that need to be split.</param>
        /// <param name="count">The number of edges to be created for each selected edge.</param>
        /// <returns>True, if it executed successfully otherwise, false.</returns>
        public static CommandResult SplitByCount(ISelection edges, int count)
        {
            // This remains false if a non-argument failure is swallowed below.
            bool anyCommandExecFlag = false;
            var commandEvals = Selection.SelectionMethods.GetEvaluations(edges);
            var allSegments = new System.Collections.ObjectModel.Collection<OblaLio.ISegment>();
            foreach (var commandEval in commandEvals)
            {
                // Each evaluation is cast with as, so a selected item that is not a segment is
                // stored as a null entry rather than skipped.
                allSegments.Add(commandEval as OblaLio.ISegment);
            }

            // Count is the number of edges each selected edge becomes; for example, 3 turns one
            // edge into three pieces.
            var initializer = new OblaLio.Commands.SplitSegmentCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, allSegments, count, false);
            try
            {
                anyCommandExecFlag = initializer.Execute();
            }
            catch (ArgumentException)
            {
                // Invalid-input errors from the initializer reach the script unchanged.
                throw;
            }
            catch (Exception exc)
            {
                // An ArgumentException wrapped inside another exception is surfaced. Anything else
                // ends as a false result.
                var argumentException = exc.InnerException as ArgumentException;
                if (argumentException != null)
                {
                    throw exc.InnerException;
                }
            }

            return new CommandResult(anyCommandExecFlag);
        }

        /// <summary>
        /// Splits the selected edges at the closest point to the specified target point.
        /// </summary>
        /// <param name="edge">The selected edge that needs to be split.</param>
        /// <param name="targetPoint">The target point on the edge where it has to be split.</param>
        /// <returns>True, if it executed successfully otherwise, false.</returns>
        public static CommandResult SplitByPoint(ISelection edge, Point targetPoint)
        {
            bool anyCommandExecFlag = false;
            var commandEvals = Selection.SelectionMethods.GetEvaluations(edge);
            var allSegments = new System.Collections.ObjectModel.Collection<OblaLio.ISegment>();
            foreach (var commandEval in commandEvals)
            {
                // Non-segment evaluations become null entries, as in SplitByCount.
                allSegments.Add(commandEval as OblaLio.ISegment);
            }

            // The target point is unwrapped with an empty parameter name, so an unwrap error does
            // not name this argument.
            var initializer = new OblaLio.Commands.SplitSegmentCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, allSegments, new OblaLio.Geometry.Point3D(), Point.Unwrap("", targetPoint), false);
            try
            {
                anyCommandExecFlag = initializer.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception exc)
            {
                var argumentException = exc.InnerException as ArgumentException;
                if (argumentException != null)
                {
                    throw exc.InnerException;
                }
            }

            return new CommandResult(anyCommandExecFlag);
        }

        /// <summary>
        /// Splits the selected edges at the specified proportional distance from the reference point.
        /// </summary>
        /// <param name="edge">The selected edge that needs to be split.</param>
        /// <param name="referencePoint">The reference point from where the parameter need to be computed.</param>
        /// <param name="proportion">The proportional distance of the split point from the reference point.</param>
        /// <returns>True, if it executed successfully otherwise, false.</returns>
        public static CommandResult SplitByProportion(ISelection edge, ISelection referencePoint, double proportion)
        {
            bool anyCommandExecFlag = false;
            var commandEvals = Selection.SelectionMethods.GetEvaluations(edge);
            var allSegments = new System.Collections.ObjectModel.Collection<OblaLio.ISegment>();
            foreach (var commandEval in commandEvals)
            {
                allSegments.Add(commandEval as OblaLio.ISegment);
            }

            var infoStruct = new OblaLio.Commands.SplitEdgeDimensionInfoStruct();
            // The dimension type decides how the double passed to the initializer is read: here as
            // a fraction of the edge, such as 0.5 in the class example.
            infoStruct.type = OblaLio.Commands.SplitEdgeDimensionType.Proportion;

            // SplitByLength uses this same constructor; only the dimension type and the meaning of
            // the number differ.
            var initializer = new OblaLio.Commands.SplitSegmentCommandInitializer(
                OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, 
                allSegments, 
                ((OblaLio.Geometry.ICurveEvaluation)(Selection.SelectionMethods.GetEvaluations(referencePoint).First() as OblaLio.IEdgePoint)).Point, 
                proportion, 
                infoStruct, 
                false);

            try
            {
                anyCommandExecFlag = initializer.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception exc)
            {
                var argumentException = exc.InnerException as ArgumentException;
                if (argumentException != null)
                {
                    throw exc.InnerException;
                }
            }

            return new CommandResult(anyCommandExecFlag);
        }

        /// <summary>
        /// Splits the selected edges at the specified distance from the reference point.
        /// </summary>
        /// <param name="edge">The selected edge that needs to be split.</param>
        /// <param name="referencePoint">The reference point from where the parameter need to be computed.</param>
        /// <param name="length">The distance of the split point along the edge from the reference point.</param>
        /// <returns>True, if it executed successfully otherwise, false.</returns>
        public static CommandResult SplitByLength(ISelection edge, ISelection referencePoint, double length)
        {
            bool anyCommandExecFlag = false;
            var commandEvals = Selection.SelectionMethods.GetEvaluations(edge);
            var allSegments = new System.Collections.ObjectModel.Collection<OblaLio.ISegment>();
            foreach (var commandEval in commandEvals)
            {
                allSegments.Add(commandEval as OblaLio.ISegment);
            }

            var infoStruct = new OblaLio.Commands.SplitEdgeDimensionInfoStruct();
            // The dimension type makes the initializer read the double as a distance along the
            // edge from the reference point, not as a fraction.
            infoStruct.type = OblaLio.Commands.SplitEdgeDimensionType.Length;

            var initializer = new OblaLio.Commands.SplitSegmentCommandInitializer(
                OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext,
                allSegments,
                ((OblaLio.Geometry.ICurveEvaluation)(Selection.SelectionMethods.GetEvaluations(referencePoint).First() as OblaLio.IEdgePoint)).Point,
                length,
                infoStruct,
                false);

            try
            {
                anyCommandExecFlag = initializer.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception exc)
            {
                var argumentException = exc.InnerException as ArgumentException;
                if (argumentException != null)
                {
                    throw exc.InnerException;
                }
            }

            return new CommandResult(anyCommandExecFlag);
        }
        #endregion
    }
}
