/*
 * Splits edges through four scripting entry points, one for each way of saying where the cut goes.
 * Each one evaluates the selection into segments and supplies a command info if the caller passed
 * none. It then builds a SplitSegmentCommandInitializer on the active window's root context and
 * runs it. ArgumentExceptions reach the caller unwrapped, while other failures leave the result
 * false. The returned SplitEdgeResult pairs that flag with the command info used.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common = OblaLio.Api.V17.Scripting.Commands.CommandResults;
using Script = OblaLio.Commands.Script;
using Session = OblaLio.UserInterface.Session;
using UserInterface = OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class SplitEdge
    {
        /// <summary>
        /// Splits each selected edge into count pieces; count goes to the initializer unchecked, so
        /// range rules are whatever the command enforces.
        /// </summary>
        public static Common.SplitEdgeResult SplitByCount(Scripting.Selection.ISelection edges, int count,
                                                          Script.ICommandInfo info = null)
        {
            bool result = false;
            // Evaluating the selection turns the scripting selection into model objects that the
            // command can take.
            var eval = Selection.SelectionMethods.GetEvaluations(edges);
            var segments = new Collection<OblaLio.ISegment>();
            
            foreach (var item in eval)
            {
                // The as cast yields null for an evaluation that is not an ISegment, and that null
                // is still added, so the segment list keeps the selection's length.
                segments.Add(item as OblaLio.ISegment);
            }

            // Callers may pass their own info to reuse it; otherwise a temporary one comes from
            // the session's script object manager, and whichever is used is returned in the
            // result.
            info = info ??
                   Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as Script.ICommandInfo;
            // The trailing true is passed in the same position in all four initializer calls.
            var cmdInitializer = new OblaLio.Commands.SplitSegmentCommandInitializer(UserInterface.InteractionWindow.ActiveWindow.RootContext, segments, count, true, info);
            try
            {
                result = cmdInitializer.Execute();

            }
            catch (ArgumentException)
            {
                // A direct ArgumentException is rethrown as is, so a script sees the bad-argument
                // error with its message intact.
                throw;
            }
            catch (Exception ex)
            {
                // Other exceptions are checked for a wrapped ArgumentException, which is rethrown
                // on its own. Any other failure is swallowed, result keeps its initial false, and
                // the call still returns normally.
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
            }
            // result is false when Execute returned false or threw a non-argument error; the two
            // cases are not told apart.
            return new  Common.SplitEdgeResult(result, info);
        }
        /// <summary>
        /// Splits at a given point; targetPoint is converted to the internal point type and passed
        /// after a default Point3D.
        /// </summary>
        public static Common.SplitEdgeResult SplitByPoint(Scripting.Selection.ISelection edge,
                                                         OblaLio.Api.V17.Geometry.Point targetPoint, Script.ICommandInfo info = null)
        {
            bool result = false;
            var eval = Selection.SelectionMethods.GetEvaluations(edge);
            var segments = new Collection<OblaLio.ISegment>();
            
            foreach (var item in eval)
            {
                segments.Add(item as OblaLio.ISegment);
            }
            info = info ??
                   Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as Script.ICommandInfo;
            var cmdInitializer = new OblaLio.Commands.SplitSegmentCommandInitializer(UserInterface.InteractionWindow.ActiveWindow.RootContext,  segments, default(OblaLio.Geometry.Point3D), OblaLio.Api.V17.Geometry.Point.Unwrap("", targetPoint), true, info);
            try
            {
               result = cmdInitializer.Execute();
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
            return new Common.SplitEdgeResult(result, info);
        }

        /// <summary>
        /// Splits at a fraction of the edge, measured from a reference point chosen by a second
        /// selection.
        /// </summary>
        public static Common.SplitEdgeResult SplitByProportion(Scripting.Selection.ISelection edge, 
                                                               Scripting.Selection.ISelection referencePoint, 
                                                               double proportion, Script.ICommandInfo info = null)
        {
            var result = false;
            var eval = Selection.SelectionMethods.GetEvaluations(edge);
            var segments = new Collection<OblaLio.ISegment>();
            foreach (var item in eval)
            {
                segments.Add(item as OblaLio.ISegment);
            }
            // The dimension info only marks the value as a proportion; the command reads
            // proportion in that light, whereas SplitByLength passes the same slot marked as a
            // length.
            var dimensionInfo = new OblaLio.Commands.SplitEdgeDimensionInfoStruct();
            dimensionInfo.type =  OblaLio.Commands.SplitEdgeDimensionType.Proportion;

            // Only the first evaluation of the reference selection is used, and an empty selection
            // makes First throw InvalidOperationException before the try block, so that error is
            // not caught below.
            var points = Selection.SelectionMethods.GetEvaluations(referencePoint).First();
            info = info ??
                   Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as Script.ICommandInfo;
            // The reference must evaluate to an IEdgePoint: anything else makes the as cast null,
            // and reading Point then throws NullReferenceException outside the try.
            var cmdInitializer = new OblaLio.Commands.SplitSegmentCommandInitializer(UserInterface.InteractionWindow.ActiveWindow.RootContext,  segments, ((OblaLio.Geometry.ICurveEvaluation)(points as OblaLio.IEdgePoint)).Point, proportion, dimensionInfo ,true, info);
            try
            {
               result = cmdInitializer.Execute();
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
            return new  Common.SplitEdgeResult(result, info);
        }

        /// <summary>
        /// Like SplitByProportion, but the value is a distance along the edge from the reference
        /// point rather than a fraction.
        /// </summary>
        public static Common.SplitEdgeResult SplitByLength(Scripting.Selection.ISelection edge, 
                                                           Scripting.Selection.ISelection referencePoint, 
                                                           double length, Script.ICommandInfo info = null)
        {
            var result = false;
            var eval = Selection.SelectionMethods.GetEvaluations(edge);
            var segments = new Collection<OblaLio.ISegment>();
            foreach (var item in eval)
            {
                segments.Add(item as OblaLio.ISegment);
            }
            info = info ??
                   Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as Script.ICommandInfo;
            var dimensionInfo = new OblaLio.Commands.SplitEdgeDimensionInfoStruct();
            // Marking the value as a Length is the only difference in the arguments from the
            // proportion split.
            dimensionInfo.type = OblaLio.Commands.SplitEdgeDimensionType.Length;
            var points = Selection.SelectionMethods.GetEvaluations(referencePoint).First();
            // The reference point has the same IEdgePoint precondition as in SplitByProportion.
            var cmdInitializer = new OblaLio.Commands.SplitSegmentCommandInitializer(UserInterface.InteractionWindow.ActiveWindow.RootContext,  segments, ((OblaLio.Geometry.ICurveEvaluation)(points as OblaLio.IEdgePoint)).Point, length,dimensionInfo ,true, info);
            try
            {
               result = cmdInitializer.Execute();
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
            // As in the other methods, false covers both a failed execute and a swallowed
            // non-argument error.
            return new Common.SplitEdgeResult(result, info);
        }
    }
}
