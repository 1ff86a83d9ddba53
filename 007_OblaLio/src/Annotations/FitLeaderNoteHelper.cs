/*
 * Attaches a leader to a note at a connect point chosen from where the leader's first polyline
 * point lies relative to the note's sides. FindAppropriateTag drives the choice. DetermineSide
 * casts rays from the note's side tags to find which side the point faces, and the top and bottom
 * sides map straight to their standard tags. For a left or right side,
 * DeterminePointSideConnectTag picks the tag whose band along the note contains the point. The
 * connection then runs from the tag's inner point to a shoulder point projected onto the tag's
 * normal line. BuildConnection returns that path as an array, while LinkNoteToLeader rebuilds the
 * leader's own points.
 */
using OblaLio.Annotations;

using OblaLio.Geometry;

using System;

using System.Collections.Generic;



namespace OblaLio.Annotations

{

    public static class FitLeaderNoteHelper

    {

        /// <summary>
        /// Ray length as a multiple of the point's distance from the note origin. For example, a
        /// point 4 units away gives rays 20 units long.
        /// </summary>
        private const double ReferenceDistanceMultiplier = 5.0;

        /// <summary>
        /// For top and bottom sides, the point must lie within this fraction of the note width from
        /// the ray. For example, a width of 10 accepts points closer than 2.5.
        /// </summary>
        private const double VerticalAcceptZoneMultiplier = 0.25;

 

        // Get the intersection point of rays and select side

 

        static bool PointCrossesSideConnectTags(

            TextConnectPointEdge edge, INote note, Point3D pt, out Point3D intersectPoint)

        {

            // Stays at the origin if the side has no tags. Otherwise it ends as the foot on the
            // last ray tested, so it holds the matching foot only when the method returns true.
            intersectPoint = Point3D.Origin;

            double distance = ReferenceDistanceMultiplier * (note.Frame.Origin - pt).Magnitude;

            // If the point sits on the note origin, the ray length falls back to five note widths.
            // For example, a width of 10 gives 50.
            if (Accuracy.LengthIsZero(distance))

                distance = note.Width * ReferenceDistanceMultiplier;

 

            ICollection<IAnnotationConnectPointTag> selectTags = GetSideConnectTags(edge, note);

            List<LineSegment> rays = new List<LineSegment>();

            foreach (var selectTag in selectTags)

            {

                Point3D innerPoint;

                Direction normal;

                note.TryEvaluateNormal(selectTag, out normal);

                note.TryEvaluateInnerPoint(selectTag, out innerPoint);

                // Each ray starts at the tag's inner point and runs outward along the tag's normal
                // for the computed length.
                rays.Add(new LineSegment(innerPoint, innerPoint + distance * normal));

            }

 

            foreach (var ray in rays)

            {

                var rayFootPoint = ray.ProjectPointToCurve(pt);

                intersectPoint = rayFootPoint.Point;

                // The point counts as facing this side when its perpendicular foot falls within
                // the ray segment's parameter range. The first ray that matches wins.
                if (ray.Interval.Contains(rayFootPoint.Param))

                    return true;

            }

 

            return false;

        }

 

        /// <summary>
        /// Sides are tried in the order Top, Bottom, Right, Left, and the first match wins. A top
        /// or bottom match that is too far from its ray returns null at once rather than falling
        /// through to the left or right checks.
        /// </summary>
        private static TextConnectPointEdge? DetermineSide(INote note, Point3D pt)

        {

            Point3D p1;

            if (PointCrossesSideConnectTags(TextConnectPointEdge.Top, note, pt, out p1))

            {

                if ((p1 - pt).Magnitude < note.Width* VerticalAcceptZoneMultiplier)

                    return TextConnectPointEdge.Top;

                else

                    return null;

            }

            if (PointCrossesSideConnectTags(TextConnectPointEdge.Bottom, note, pt, out p1))

            {

                if ((p1 - pt).Magnitude < note.Width * VerticalAcceptZoneMultiplier)

                    return TextConnectPointEdge.Bottom;

                else

                    return null;

            }

            if (PointCrossesSideConnectTags(TextConnectPointEdge.Right, note, pt, out p1))

                return TextConnectPointEdge.Right;

            if (PointCrossesSideConnectTags(TextConnectPointEdge.Left, note, pt, out p1))

                return TextConnectPointEdge.Left;

            return null;

        }

 

        /// <summary>
        /// Keeps only text connect tags on the requested edge and drops the eight underline and
        /// below-baseline tag types, so only these remaining tags serve as ray origins and
        /// candidates.
        /// </summary>
        private static ICollection<IAnnotationConnectPointTag> GetSideConnectTags(TextConnectPointEdge edge, INote note)

        {

            List<IAnnotationConnectPointTag> sideTags = new List<IAnnotationConnectPointTag>();

            foreach (IAnnotationConnectPointTag tag in note.ConnectPointTags)

            {

                ITextConnectPointTag textTag = tag as ITextConnectPointTag;

                if (textTag != null && !(textTag is LeftUnderlineBottomLine) && !(textTag is LeftUnderlineTopLine)

                    && !(textTag is RightUnderlineBottomLine) && !(textTag is RightUnderlineTopLine) && !(textTag is LeftBelowBottomBaseLine)

                    && !(textTag is LeftBelowTopBaseLine) && !(textTag is RightBelowBottomBaseLine) && !(textTag is RightBelowTopBaseLine)

                    && textTag.Edge == edge)

                    sideTags.Add(tag);

            }

            return sideTags;

        }

 

        /// <summary>
        /// Projects every tag's inner point onto a line through the point along the top normal,
        /// then uses midpoints between neighbouring projections as band boundaries. The tag that
        /// shares the point's band wins, but only if the point lies on the side its normal faces.
        /// </summary>
        private static IAnnotationConnectPointTag DeterminePointSideConnectTag(INote note, ICollection<IAnnotationConnectPointTag> sideTags, Point3D pt)

        {

            Direction zDir;

            note.TryEvaluateNormal(TopConnectPointTag.StandardTag, out zDir);

            Line yAxis = new Line(pt, zDir);

            // Tags that project to the same parameter share one entry.
            SortedList<double, IAnnotationConnectPointTag> parameters = new SortedList<double, IAnnotationConnectPointTag>();

            foreach (var tag in sideTags)

            {

                Point3D innerPoint;

                note.TryEvaluateInnerPoint(tag, out innerPoint);

                parameters[yAxis.ProjectPoint(innerPoint).Param] = tag;

            }

            List<double> middleParams = new List<double>();

            // For example, tag parameters 0, 4 and 10 give boundaries 2 and 7.
            for (int i = 0; i < parameters.Count - 1; i++)

            {

                double param1 = parameters.Keys[i];

                double param2 = parameters.Keys[i + 1];

                double middleParam = param1 + (param2 - param1) / 2;

                middleParams.Add(middleParam);

            }

            var point11 = yAxis.ProjectPoint(pt);

            var clickParam = point11.Param;

            middleParams.Add(clickParam);

            middleParams.Sort();

            // The point's position among the sorted boundaries is its band index. Continuing the
            // example, a point at parameter 5 sorts into [2, 5, 7] and gets index 1. The point's
            // own entry is then removed, so each tag can be tested the same way.
            int clickIndex = middleParams.IndexOf(clickParam);

            middleParams.RemoveAt(clickIndex);

            foreach (var tag in sideTags)

            {

                Point3D innerPoint;

                note.TryEvaluateInnerPoint(tag, out innerPoint);

                var x = yAxis.ProjectPoint(innerPoint).Param;

                middleParams.Add(x);

                middleParams.Sort();

                // The tag's parameter is inserted to find its band. The tag at 4 sorts into [2, 4,
                // 7] and gets index 1, which matches the point's band. With a single tag there are
                // no boundaries, so both indices are 0 and that tag matches.
                var tagIndex = middleParams.IndexOf(x);

                if (clickIndex == tagIndex)

                {

                    Point3D innerPoint1;

                    note.TryEvaluateInnerPoint(tag, out innerPoint1);

                    Line xAxis = new Line(innerPoint1, zDir);

                    // The direction from the point's foot on the line through the tag, along the
                    // top normal, back to the point. It must agree with the tag's normal, which
                    // rejects a point lying behind the tag.
                    Direction normal = (pt - xAxis.ProjectPoint(pt).Point).Direction;

                    Direction normal1;

                    note.TryEvaluateNormal(tag, out normal1);

                    if (normal1.IsSameAs(normal))

                        return tag;

                }

                middleParams.RemoveAt(tagIndex);

            }

            return null;

        }

 

        /// <summary>
        /// Needs at least two input points, because index 1 is read. The result starts at the tag's
        /// inner point, followed by a shoulder projected onto the tag's normal line, followed by
        /// the remaining input points.
        /// </summary>
        private static Point3D[] BuildConnection(IAnnotationConnectPointTag selectedTag, INote selectedNote, Point3D[] inputPolyline)

        {

            List<Point3D> polylineBuffer = new List<Point3D>();

            Point3D innerPoint0;

            selectedNote.TryEvaluateInnerPoint(selectedTag, out innerPoint0);

            Direction normal;

            selectedNote.TryEvaluateNormal(selectedTag, out normal);

            Line xAxis = new Line(innerPoint0, normal);

            // For two points [p0, p1], the result is [inner, projection of p0, p1].
            if (inputPolyline.Length == 2)

            {

                polylineBuffer.Add(innerPoint0);

                polylineBuffer.Add(xAxis.ProjectPoint(inputPolyline[0]).Point);

                polylineBuffer.Add(inputPolyline[1]);

            }

            else

            {

                Direction dir = (inputPolyline[0] - inputPolyline[1]).Direction;

                // The first segment runs against the tag normal, so p0 is dropped, p1 is projected
                // to form the shoulder, and copying resumes at index 2.
                if (dir.IsOppositeTo(normal))

                {

                    polylineBuffer.Add(innerPoint0);

                    polylineBuffer.Add(xAxis.ProjectPoint(inputPolyline[1]).Point);

                    for (int i = 2; i < inputPolyline.Length; i++)

                    {

                        polylineBuffer.Add(inputPolyline[i]);

                    }

                }

                else

                {

                    polylineBuffer.Add(innerPoint0);

                    polylineBuffer.Add(xAxis.ProjectPoint(inputPolyline[0]).Point);

                    for (int i = 1; i < inputPolyline.Length; i++)

                    {

                        polylineBuffer.Add(inputPolyline[i]);

                    }

                }

            }

          

            return OblaLio.Collections.CollectionHelper.ToArray(polylineBuffer);

        }

 

        /// <summary>
        /// Applies the same three cases as BuildConnection to the leader itself. It moves the
        /// leader under the note, removes and deletes the replaced leading points, adds a parent
        /// terminal point at index 0 bound to the tag, and adds a start shoulder placed on the
        /// tag's normal line.
        /// </summary>
        private static void LinkNoteToLeader(IAnnotationConnectPointTag tag, INote note, ILeader leader)

        {

            var polyline = leader.GetPolyline();

            Point3D innerPoint2;

            note.TryEvaluateInnerPoint(tag, out innerPoint2);

            Direction normal3;

            note.TryEvaluateNormal(tag, out normal3);

            Line xAxis = new Line(innerPoint2, normal3);

            if (polyline.Length == 2)

            {

                IAnnotationLeaderPoint definition1 = leader.Points[0];

                leader.Parent = note;

                leader.Points.Remove(definition1);

                definition1.Definition.Delete();

                ParentTerminalLeaderPoint.Create(leader, 0, AttachmentDirection.Normal, LeaderTerminatorStyle.None, tag);

                IAbstractJogLeaderPoint jogLeaderPoint = StartShoulderLeaderPoint.Create(leader);

                jogLeaderPoint.TrySetPoint(xAxis.ProjectPoint(polyline[0]).Point);

            }

            else

            {

                Direction directionFound;

                Direction dir = (polyline[0] - polyline[1]).Direction;

                directionFound = dir;

                if (directionFound.IsOppositeTo(normal3))

                {

                    // Both points are read before either is removed, because removing the first
                    // would shift the second to index 0.
                    IAnnotationLeaderPoint definition = leader.Points[0];

                    IAnnotationLeaderPoint definition1 = leader.Points[1];

                    leader.Parent = note;

                    leader.Points.Remove(definition);

                    leader.Points.Remove(definition1);

                    definition.Definition.Delete();

                    definition1.Definition.Delete();

                    ParentTerminalLeaderPoint.Create(leader, 0, AttachmentDirection.Normal, LeaderTerminatorStyle.None, tag);

                    IAbstractJogLeaderPoint jogLeaderPoint = StartShoulderLeaderPoint.Create(leader);

                    jogLeaderPoint.TrySetPoint(xAxis.ProjectPoint(polyline[1]).Point);

                }

                else

                {

                    IAnnotationLeaderPoint definition = leader.Points[0];

                    leader.Parent = note;

                    leader.Points.Remove(definition);

                    definition.Definition.Delete();

                    ParentTerminalLeaderPoint.Create(leader, 0, AttachmentDirection.Normal, LeaderTerminatorStyle.None, tag);

                    IAbstractJogLeaderPoint jogLeaderPoint = StartShoulderLeaderPoint.Create(leader);

                    jogLeaderPoint.TrySetPoint(xAxis.ProjectPoint(polyline[0]).Point);

                }

 

            }

            

        }

 

        private static Point3D[] ConnectPolylineToNote(INote note, Point3D[] polyline)

        {

            // Returns an empty array instead of a path when no tag suits the first point.
            IAnnotationConnectPointTag selectTag = FindAppropriateTag(note, polyline[0]);

            if (selectTag != null)

            {

                return BuildConnection(selectTag, note, polyline);

            }

            else

            {

                return Collections.EmptyArray<Point3D>.Default;

            }

        }

 

        /// <summary>
        /// Uses the leader's first polyline point to choose the tag. If none is found, the leader
        /// is left untouched.
        /// </summary>
        public static void ConnectLeaderToNote(INote note, ILeader leader)

        {

            Point3D[] polyline = leader.GetPolyline();

            IAnnotationConnectPointTag selectTag = FindAppropriateTag(note, polyline[0]);

            if (selectTag != null)

            {

                LinkNoteToLeader(selectTag, note, leader);

            }

        }

 

        /// <summary>
        /// Returns null when no side matches, or when no tag on the left or right side fits the
        /// point.
        /// </summary>
        private static IAnnotationConnectPointTag FindAppropriateTag(INote note, Point3D pt)

        {

            TextConnectPointEdge? side = DetermineSide(note, pt);

            if (side != null)

            {

                ICollection<IAnnotationConnectPointTag> selectTags;

 

                switch (side)

                {

                    // Top and bottom always connect at their standard tag, whatever the point's
                    // position along that edge.
                    case TextConnectPointEdge.Top:

                        return TopConnectPointTag.StandardTag;

 

                    case TextConnectPointEdge.Bottom:

                        return BottomConnectPointTag.StandardTag;

                    case TextConnectPointEdge.Right:

                        selectTags = GetSideConnectTags(TextConnectPointEdge.Right, note);

                        return DeterminePointSideConnectTag(note, selectTags, pt);

                    case TextConnectPointEdge.Left:

                        selectTags = GetSideConnectTags(TextConnectPointEdge.Left, note);

                        return DeterminePointSideConnectTag(note, selectTags, pt);

                    default:

                        break;

                }

                

            }

 

            return null;

        }

    }

}
