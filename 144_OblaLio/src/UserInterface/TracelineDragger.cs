/*
 * Turns a drag of a traceline handle into a ModifyCommand that changes one traceline property. The
 * constructor resolves the handle to its master, captures the inverse of the occurrence transform,
 * and snapshots the traceline's segments. Drag(ray) maps the start and current ray origins into
 * master space and passes their difference to Drag(Vector), which wraps Command. When the command
 * runs, the handle type decides the change. It either picks which reference extreme point an end
 * uses, or sets one segment length from the projected drag and clears its opposite-end
 * counterpart.
 */
using System.Collections.Generic;
using Point = OblaLio.Geometry.Point3D;
using SC = OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Drags a traceline
    /// </summary>
    public class TracelineDragger : IVectorDragger
    {
        readonly ITracelineHandle tracelineHandle;
        readonly ITraceline traceline;
        readonly ILine startRay;
        readonly List<LineSegment> segments;
        /// <summary>
        /// This is the inverse of the occurrence's TransformFromMaster, or identity when the handle
        /// is not an occurrence. It maps window positions into the master space the segments live
        /// in.
        /// </summary>
        readonly Matrix transformToMaster;

        /// <summary>
        /// Drags the handle picked in the window: the traceline and its segments are taken from the
        /// master, and the rays are moved into master space by the occurrence's transform.
        /// </summary>
        public TracelineDragger(IInteractionWindow window, IEvaluation handle, ILine startRay)
        {
            ITransformOcc occurrence = handle as ITransformOcc;
            transformToMaster = occurrence != null ? occurrence.TransformFromMaster.Inverse : Matrix.Identity;
            tracelineHandle = (ITracelineHandle)Occurrence.GetMaster(handle);
            traceline = tracelineHandle.Parent;
            this.startRay = startRay;
            // The segments are captured once, so each drag measures its translation against the
            // geometry at drag start, not against the previous drag.
            segments = new List<LineSegment>(traceline.Segments(traceline.Parent.ConfigurableRoot, true));
        }

        /// <summary>
        /// Creates a command to apply the drag outcome to its target
        /// </summary>
        /// <param name="translation">the translation to be made</param>
        /// <returns>The command wrapping the operation</returns>
        public OblaLio.Commands.ICommand Drag(Vector translation)
        {
            return CreateCommand(translation);
        }

        /// <summary>
        /// Gets a list of entities being modified by this drag operation
        /// </summary>
        public ICollection<IEvaluation> HandledEntities
        {
            // Only the handle is reported, not the traceline itself.
            get { return new IEvaluation[] { tracelineHandle }; }
        }

        public bool NoMultiDrag
        {
            get { return false; }
        }

        public ICommand Drag(ILine ray)
        {
            // Only the ray origins are used; directions are ignored. For example, a start origin
            // of (0,0,0) and a current origin of (2,1,0) give a translation of (2,1,0) in master
            // space.
            Point start = this.transformToMaster * startRay.Origin;
            Point end = this.transformToMaster * ray.Origin;
            return Drag(end - start);
        }

        public bool UsesSnapManager
        {
            get { return false; }
        }

        private void Command(Vector translation)
        {
            if (tracelineHandle.Type == TracelineHandleType.FirstEndPoint)
            {
                List<Point> extremePoints;
                Traceline.GetReferenceExtremePoints(traceline, 1, out extremePoints);
                // With two equal extreme points there is nothing to choose, so the traceline is
                // left unchanged.
                if (extremePoints[0] == extremePoints[1])
                    return;

                Point start = segments[0].StartPoint + translation;
                // The moved start picks the closer extreme point, and a tie goes to 2. For
                // example, distances 3 and 5 give 1.
                traceline.FirstSegmentExtremePoint = (start - extremePoints[0]).Magnitude < (start - extremePoints[1]).Magnitude ? 1 : 2;
            }
            else if (tracelineHandle.Type == TracelineHandleType.FirstSegment)
            {
                Point end = segments[0].EndPoint + translation;
                // Projecting onto the segment's line keeps only the part of the drag along that
                // line. The length is then measured from the segment's fixed start point, so it is
                // never negative.
                end = segments[0].Line.ProjectPoint(end).Point;

                double length = (end - segments[0].StartPoint).Magnitude;
                traceline.FirstSegmentLength = length;
                // Setting the first length clears the last, and the LastSegment branch does the
                // reverse, so this dragger never leaves both set.
                traceline.LastSegmentLength = null;
            }
            else if (tracelineHandle.Type==TracelineHandleType.SecondSegment)
            {
                Point end = segments[1].EndPoint + translation;
                end = segments[1].Line.ProjectPoint(end).Point;

                double length = (end - segments[1].StartPoint).Magnitude;
                traceline.SecondSegmentLength = length;
                traceline.SecondToLastSegmentLength = null;
            }
            else if (tracelineHandle.Type == TracelineHandleType.SecondToLastSegment)
            {
                // This branch indexes segments[3], so it needs at least four captured segments. It
                // moves the start point and measures back to the fixed end point.
                Point end = segments[3].StartPoint + translation;
                end = segments[3].Line.ProjectPoint(end).Point;

                double length = (end - segments[3].EndPoint).Magnitude;
                traceline.SecondToLastSegmentLength = length;
                traceline.SecondSegmentLength = null;
            }
            else if (tracelineHandle.Type == TracelineHandleType.LastSegment)
            {
                // The index is 2 for three segments and 4 otherwise. In both three- and
                // five-segment tracelines, this is the last segment.
                int index = (segments.Count == 3 ? 2 : 4);
                Point start = segments[index].StartPoint + translation;
                start = segments[index].Line.ProjectPoint(start).Point;

                double length = (start - segments[index].EndPoint).Magnitude;
                traceline.LastSegmentLength = length;
                traceline.FirstSegmentLength = null;
            }
            else if (tracelineHandle.Type == TracelineHandleType.LastEndPoint)
            {
                List<Point> extremePoints;
                Traceline.GetReferenceExtremePoints(traceline, 2, out extremePoints);
                if (extremePoints[0] == extremePoints[1])
                    return;

                Point end = segments[segments.Count - 1].EndPoint + translation;
                // The same closest-point rule as the first end is applied to the last segment's
                // moved end point.
                traceline.LastSegmentExtremePoint = (end - extremePoints[0]).Magnitude < (end - extremePoints[1]).Magnitude ? 1 : 2;
            }
        }

        private ModifyCommand CreateCommand(Vector translation)
        {
            // The delegate captures this translation and applies it only when the ModifyCommand
            // executes.
            return new ModifyCommand(delegate { Command(translation); }, OblaLio.Properties.Resources.ModifyTracelineCommand, false);
        }
    }
}
