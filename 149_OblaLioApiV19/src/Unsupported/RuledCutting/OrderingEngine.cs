using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
    /// <summary>
    /// Orders and sets start points of Contours. This process is referred to as "bookending" internally, and
    /// at times, it will reverse Contours to better orient the cut.
    /// </summary>
    /// <remarks>
    /// Use of this class is recommended only under guidance of OblaLio support.
    /// </remarks>
    public class OrderingEngine
    {
        // Controls whether incidental / unknown progress should appear during
        // parallel code execution (due to combination of Task+Parallel). By
        // setting the environment variable to "false", the progress callbacks
        // are not updated while the parallel work is running.
        //
        static bool ShowParallelProgress
        {
            // Read on every access, so a change to the environment variable applies from the next
            // parallel run on. Only a case-insensitive match with false turns polling off; a
            // missing variable or any other text, such as 0 or no, keeps it on.
            get
            {
                var envvar = Environment.GetEnvironmentVariable("FLOW_PARALLEL_PROGRESS");
                if (envvar == null)
                    return true;
                if (string.Compare(envvar, "false", true) != 0)
                    return true;
                return false;
            }
        }

        // Controls whether incidental status output should appear during conditionally-
        // compiled (in DEBUG mode) code.
        //
        [Conditional("DEBUG")]
        static void ShowParallelStatus(int[] statusBits)
        {
            // Because of the Conditional attribute, calls to this method are compiled away outside
            // DEBUG builds. The loop maps each candidate's status to one character, a star for any
            // nonzero value and a dash for zero, in candidate order.
            var sb = new System.Text.StringBuilder();
            for (var ii = 0; ii < statusBits.Length; ii++)
                sb.Append(statusBits[ii] != 0 ? "*" : "-");
        }

        /// <summary>
        /// Improvement threshold shared by the iterative loops in NearestPoints, FixPath,
        /// FixPathDML, FixPath1, FixPath2c and RefinePath: a round that shortens a length by no
        /// more than this ends the loop. SetStatics rescales it for each group as the body box
        /// diagonal times the square root of the contour count times 1e-6. For example, a diagonal
        /// of 200 with three inner contours and one outer contour gives 200 * 2 * 1e-6 = 4e-4.
        /// </summary>
        double imprEps = 1e-06;

        /// <summary>
        /// Represents the type of a "bookending" contour. This affects how the contour is ordered and
        /// is assigned a start point. Scribes will be reversed as necessary to assist in ordering.
        /// </summary>
        public enum ContourType
        {
            /// <summary>
            /// A cut contour. The cut side is assumed to be the right-hand side as traced by the outline.
            /// </summary>
            Cut,
            /// <summary>
            /// A scribe contour. This contour may be reversed when ordering.
            /// </summary>
            Scribe
        }

        /// <summary>
        /// The outline loop type.
        /// </summary>
        public enum LoopType
        {
            /// <summary>
            /// An inner loop
            /// </summary>
            Inner,
            /// <summary>
            /// An outer loop
            /// </summary>
            Outer
        }

        /// <summary>
        /// The type of an outline. For example, the vertex type affects the location of resulting lead points.
        /// </summary>
        public enum OutlineVertexType
        {
            /// <summary>
            /// Mathematically convex.
            /// </summary>
            Convex,
            /// <summary>
            /// Mathematically smooth.
            /// </summary>
            Smooth,
            /// <summary>
            /// Mathematically concave.
            /// </summary>
            Concave,
            /// <summary>
            /// An open (unclosed) outline.
            /// </summary>
            Open
        }

        /// <summary>
        /// The outline contour type. For contours with CutType, the vertex type may affect the
        /// location of resulting lead points.
        /// </summary>
        public enum CutType
        {
            /// <summary>
            /// A complete cut.
            /// </summary>
            Complete,
            /// <summary>
            /// A cut for a Top part, resulting from a bevel cut.
            /// </summary>
            Top,
            /// <summary>
            /// A cut for a Middle part, resulting from a bevel cut.
            /// </summary>
            Middle,
            /// <summary>
            /// A cut for a Bottom part, resulting from a bevel cut.
            /// </summary>
            Bottom,
        }

        /// <summary>
        /// DoOrdering uses the numeric value of this enum. Values 0 to 3 each name one ordering
        /// family that Reorder implements, and value 4 makes DoOrdering generate candidates for all
        /// four families and keep the shortest.
        /// </summary>
        public enum EngineReorderMethod
        {
            /// <summary>
            /// Value 0: GetOrdering without spiral. Rows or columns are taken from one fixed side,
            /// and the direction reverses between consecutive rows.
            /// </summary>
            Scanline,
            /// <summary>
            /// Value 1: GetOrdering with spiral. The side being taken turns by a quarter after each
            /// row, and the final list is reversed.
            /// </summary>
            SquareSpiral,
            /// <summary>
            /// Value 2: polar rings around the centre of the inner contours. ReorderFunc1 skips it
            /// unless the group has exactly one outer contour and that contour has a convex corner.
            /// </summary>
            RoundSpiral,
            /// <summary>
            /// Value 3: recursive quadrant subdivision of the contour centres, done in
            /// ReorderByQuadTreeTop.
            /// </summary>
            Quad,
            /// <summary>
            /// Value 4: not an ordering of its own. DoOrdering expands it into every family from 0
            /// to 3.
            /// </summary>
            ShortestPath,
            Unordered,
        }

        /// <summary>
        /// Represents a continuous outline that defines one of the following:
        /// <list type="bullet">
        /// <item><description>a closed region (for example, a hole in a sheet)</description></item>
        /// <item><description>a section of material (for example, a desired part)</description></item>
        /// <item><description>a scribe line (for example, a division line</description></item>
        /// </list>
        /// </summary>
        /// <remarks>
        /// A Contour may optionally have one or more associated hole contours.
        /// </remarks>
        public class Contour
        {
            /// <summary>
            /// Gets the index of the supplied contour during "bookending". All other indices
            /// used in output are in no particular order. The order of omitted contours is undefined.
            /// </summary>
            /// <remarks>
            /// This index corresponds to either the InnerContour or OuterContour
            /// list on the OrderingEngine that produced it.
            /// </remarks>
            public int Index { get; private set; }

            /// <summary>
            /// Gets or sets the <see cref="LoopType"/> of the cut region.
            /// </summary>
            public LoopType LoopType { get; set; }

            /// <summary>
            /// Gets the <see cref="ContourType"/>.
            /// </summary>
            public ContourType ContourType { get; private set; }

            /// <summary>
            /// An ordered collection of curves describing a contour.
            /// </summary>
            /// <remarks>
            /// The outline defines a continuous outline, ordered such that
            /// the material is divided on the right side, i.e. with the part inside. The outline start and end
            /// must match.
            /// </remarks>
            public IList<ITrimmedCurve> Outline { get; private set; }

            /// <summary>
            /// Gets the vertex types at each point in the associated outline. (The count is the same
            /// as Outline.Count.)
            /// </summary>
            public IList<OutlineVertexType> Vertices { get; private set; }

            /// <summary>
            /// Returns true if the contour is open, representing the arc along a bevel, for example.
            /// </summary>
            public bool IsOpen { get; private set; }

            /// <summary>
            /// Gets CutType.
            /// </summary>
            public CutType CutType { get; private set; }

            /// <summary>
            /// Gets the lead length associated with a contour.
            /// </summary>
            public double LeadLength { get; private set; }

            /// <summary>
            /// Gets the bounding box of the body that an inner contour was generated from.
            /// </summary>
            public Box? BodyBoundingBox { get; private set; }

            /// <summary>
            /// Gets the start point.
            /// </summary>
            public Point StartPoint
            {
                // For a reversed scribe the stored end is reported as the start, so callers that
                // read StartPoint and EndPoint see the direction in which the scribe will be
                // traversed. Cut contours ignore IsReversed.
                get 
                {
                    if (this.ContourType == ContourType.Scribe && this.IsReversed)
                    {
                        return this.endPoint;
                    }
                    return this.startPoint;
                }
            }

            /// <summary>
            /// Gets the end point.
            /// </summary>
            public Point EndPoint
            {
                // Mirrors StartPoint: a reversed scribe reports its stored start here.
                get
                {
                    if (this.ContourType == ContourType.Scribe && this.IsReversed)
                    {
                        return this.startPoint;
                    }
                    return this.endPoint;
                }
            }

            /// <summary>
            /// Gets or sets a value indicating whether the scribe contour is reversed.
            /// </summary>
            /// <remarks>
            /// If true, the outline will be traversed in reverse. The StartPoint and EndPoint will account for this property.
            /// The Outline property will remain untouched.
            /// </remarks>
            public bool IsReversed { get; set; }

            /// <summary>
            /// Moves the lead point of a closed cut contour to the given point and keeps start and
            /// end equal, so the contour still closes on itself. Each guard below returns without
            /// reporting anything, so a call that fails any of the three conditions leaves the
            /// contour unchanged.
            /// </summary>
            internal void OverrideStartPoint(Point point)
            {
                // Scribes keep their stored ends; their direction changes only through IsReversed.
                if (this.ContourType != ContourType.Cut)
                {
                    return;
                }
                // When comparing the two points, let's make sure they weren't set to
                // different values.  This code depends on them being the same value, but
                // in the future, we don't want to step on a change of the endPoint if this
                // code is called after that endPoint is modified.
                if (this.StartPoint != this.EndPoint)
                {
                    return;
                }
                // also, check that the contour is closed, just to be safe.
                if (IsOpen)
                {
                    return;
                }
                // assuming the start and end points of this contour are the same, we can
                // safely move both the start and end.
                this.startPoint = point;
                this.endPoint = point;
            }

            /// <summary>
            /// Creates a cut contour. The cut side is assumed to be the right-hand side as
            /// traced by the outline.
            /// </summary>
            /// <param name="index"> Sets the Index property.</param>
            /// <param name="loopType">Sets the LoopType property.</param>
            /// <param name="leadInLength">Sets the LeadLength property.</param>
            /// <param name="leadPoint">Sets the StartPoint property.</param>
            /// <param name="endCutPoint">Sets the EndPoint property.</param>
            /// <param name="outline">Sets the Outline property.</param>
            /// <param name="isOpen">Sets the IsOpen property.</param>
            /// <param name="cutType">Sets the CutType property.</param>
            /// <param name="is2D">Whether the body is 2D or 3D.</param>
            /// <param name="bodyBoundingBox">gets the bounding box of the body for the inner contour.</param>
            public static Contour CreateCut(int index, LoopType loopType, double leadInLength, Point leadPoint, Point endCutPoint, IList<ITrimmedCurve> outline,
                bool isOpen, CutType cutType, bool is2D, Box? bodyBoundingBox)
            {
                // Cut contours carry a lead length and an optional body box. Both factories go
                // through the private constructor, which also classifies each vertex.
                return new Contour(index, ContourType.Cut, loopType, leadInLength, leadPoint, endCutPoint, outline, isOpen, cutType, is2D, bodyBoundingBox);
            }

            /// <summary>
            /// Creates a scribe contour. This contour may be reversed when ordering.
            /// </summary>
            /// <param name="index">Sets the Index property.</param>
            /// <param name="loopType">Sets the LoopType property.</param>
            /// <param name="leadPoint">Sets the StartPoint property.</param>
            /// <param name="endCutPoint">Sets the EndPoint property.</param>
            /// <param name="outline">Sets the Outline property.</param>
            /// <param name="isOpen">Sets the IsOpen property.</param>
            /// <param name="is2D">Whether the body is 2D or 3D.</param>
            public static Contour CreateScribe(int index, LoopType loopType, Point leadPoint, Point endCutPoint, IList<ITrimmedCurve> outline, bool isOpen, bool is2D)
            {
                // Scribes get lead length 0, CutType.Complete and no body box, so GetContourGroups
                // and the bevel tests never treat a scribe as a bevel contour.
                return new Contour(index, ContourType.Scribe, loopType, 0, leadPoint, endCutPoint, outline, isOpen, CutType.Complete, is2D, null);
            }

            /// <summary>
            /// Besides storing the arguments, the constructor removes point curves from the
            /// outline. It then fills Vertices with one classification per remaining curve,
            /// describing the joint at that curve's start.
            /// </summary>
            Contour(int index, ContourType contourType, LoopType loopType, double leadLength, Point leadPoint, Point endCutPoint, 
                IList<ITrimmedCurve> outline, bool isOpen, CutType cutType, bool is2D, Box? bodyBoundingBox)
            {
                this.Index = index;
                this.ContourType = contourType;
                this.LoopType = loopType;
                this.LeadLength = leadLength;
                this.startPoint = leadPoint;
                this.endPoint = endCutPoint;
                this.Outline = outline;
                this.IsOpen = isOpen;
                this.CutType = cutType;
                this.BodyBoundingBox = bodyBoundingBox;
                // Kept apart from startPoint so that IsOriginalStartPoint can still compare
                // against the constructor's lead point after OverrideStartPoint moves it.
                this.originalStartPoint = leadPoint;

                // Load vertices
                this.Vertices = new List<OutlineVertexType>();
                int outlineLength = Outline.Count;
                // Point curves are dropped only when the outline has more than one curve, so an
                // outline made of a single point curve keeps it. The edit changes the list that
                // was passed in, because Outline holds that same reference. Walking from the back
                // keeps the remaining indices valid after each RemoveAt.
                if (outlineLength > 1)
                {
                    for (int ii = outlineLength - 1; ii >= 0; ii--)
                    {
                        if (Outline[ii].Geometry as PointCurve != null)
                        {
                            Outline.RemoveAt(ii);
                        }
                    }
                }
                outlineLength = Outline.Count;
                // Vertex ii is the joint between the end of curve ii-1 and the start of curve ii.
                // For ii = 0 the previous curve wraps to the last one, and this is done for open
                // outlines as well.
                for (int ii = 0; ii < outlineLength; ii++)
                {
                    ITrimmedCurve curve = Outline[ii];
                    ITrimmedCurve prevCurve = Outline[(ii + outlineLength - 1) % outlineLength];
                    Direction curveTangent = curve.EvalProportion(0).Tangent;
                    Direction prevTangent = prevCurve.EvalProportion(1).Tangent;

                    // For 2D bodies the tangents of two circles are compared with a half-degree
                    // allowance; every other case uses the exact Direction.IsParallel test.
                    bool isParallel = is2D ? 
                        IsParallel2DWithTolerance(curve, prevCurve, curveTangent, prevTangent) :
                        curveTangent.IsParallel(prevTangent);
                    // A joint that is not parallel is classified by the sign of
                    // curveTangent.X*prevTangent.Y - curveTangent.Y*prevTangent.X. For prevTangent
                    // (1,0) and curveTangent (0,1) this is 0*0 - 1*1 = -1, a left turn, which
                    // becomes Convex on an outer loop and Concave on an inner loop. A right turn
                    // gives the opposite pair.
                    if (isParallel)
                        Vertices.Add(OutlineVertexType.Smooth);
                    else if (curveTangent.X * prevTangent.Y - curveTangent.Y * prevTangent.X < 0) // z is zero
                        Vertices.Add(loopType == LoopType.Outer ? OutlineVertexType.Convex : OutlineVertexType.Concave);
                    else
                        Vertices.Add(loopType == LoopType.Outer ? OutlineVertexType.Concave : OutlineVertexType.Convex);
                }

            }

            /// <summary>
            /// Only a pair of two circular arcs gets the tolerance; a circle next to a line, or any
            /// pair without two circles, falls back to IsParallel.
            /// </summary>
            bool IsParallel2DWithTolerance(ITrimmedCurve trimmedCurveA, ITrimmedCurve trimmedCurveB, Direction tangentA, Direction tangentB)
            {

                var circleA = trimmedCurveA.GetGeometry<Circle>();
                var circleB = trimmedCurveB.GetGeometry<Circle>();

                // Circles need to have a tolerance specified for determining if they are smooth.
                // 0.5 degrees is used as the tolerance.
                if (circleA != null && circleB != null)
                {
                    var angle = tangentA.GetAngle(tangentB);
                    var halfDegreeAsRadians = OblaLio.Geometry.AngleHelper.ToRadians(0.5);

                    // A negative result from Accuracy.CompareAngles means the angle is below half
                    // a degree, so the joint is reported as smooth.
                    return Accuracy.CompareAngles(angle, halfDegreeAsRadians) < 0;
                }
                else
                {
                    return tangentA.IsParallel(tangentB);
                }

            }

            /// <summary>
            /// Returns true if StartPoint is actually the original initial point implied
            /// by the Outline in the source file, ignoring any modifications by the "bookending"
            /// process or other triggered modifications.
            /// </summary>
            /// <remarks>
            /// This accounts for the fact that the source data may be written in any order
            /// and contours may actually start and end anywhere.
            /// </remarks>
            public bool IsOriginalStartPoint
            {
                // Uses the StartPoint property. A reversed scribe therefore compares its stored
                // end with the original start and reads false unless both ends coincide.
                get { return this.StartPoint == this.originalStartPoint; }
            }

            /// <summary> For use in debugging. </summary>
            [Conditional("DEBUG")]
            public void Dump()
            {
                for (int ii = 0; ii < Outline.Count; ii++)
                {
                    Curve curve = Outline[ii].Geometry;
                    Line line = curve as Line;
                    Circle cir = curve as Circle;
                    Ellipse ell = curve as Ellipse;
                    PointCurve pt = curve as PointCurve;
                    if (line != null)
                        continue;
                    else if (cir != null)
                        continue;
                    else if (ell != null)
                        continue;
                    else if (pt != null)
                        continue;
                    else
                        continue;
                }
            }

            /// <summary>
            /// Lead point passed to the constructor; it is readonly, so OverrideStartPoint cannot
            /// change it.
            /// </summary>
            readonly Point originalStartPoint;
            /// <summary>
            /// Stored start and end, independent of IsReversed; the StartPoint and EndPoint
            /// properties swap them for reversed scribes.
            /// </summary>
            Point startPoint;
            Point endPoint;
        }

        /// <summary>
        /// Represents information about all contours, scribes, and holes.
        /// </summary>
        /// <remarks>
        /// In bookending and ordering algorithms, most scribes, inner and outer
        /// contours are traversed in the same fashion (CW or CCW) such that the cut side
        /// is maintained as defined on the right in the outline. However, instructed orders
        /// and similar scenarios imply some special circumstances.
        ///
        /// More specifically, a cutting torch often has a fluted nozzle that provides
        /// a flow direction for a gas (sometimes air). In cases where the flow direction
        /// is unconstrained (e.g. 360 degree -- most commonly with stainless steel, which
        /// also doesn't require a special gas), the nozzle geometry is either symmetric,
        /// or the nozzle can be rotated to try to match the "theoretically" perfect
        /// solution of:
        /// 1. minimizing the distance between the flute and a cut line at the start of the cut
        ///    to aid in lowering the plasma arc without it hitting the metal or striking
        ///    off slugs
        /// 2. continually making the flute alignment almost perpendicular (just slightly off
        ///    to integrate the gas coming out the flute correctly) with the cut line
        /// 3. Tries to avoid (after these conditions are met) having the "short" side
        ///    of the flute on the cut side.
        ///    
        /// Where o = part (cut side)
        ///       x = small scrap
        ///     <<  = cutting torch (last bookended cut line)
        ///     
        /// Good                 - ---  O  --- (Rotate the torch so that its flow matches the cut line)
        /// Bad                  --- )|    O    |(--- (The flute opening is too small to be effective and the
        ///                                            spacing between the fluted nozzle and cutline is too
        ///                                            small when starting to expose unprefered orientation
        ///                                            issues)
        /// Less Effective       --   X  )|  O   |(  X  ---  (Almost good, but its more unpreferable
        ///                                                   to align the short side to the cut side)
        /// !!! Best !!!         -- X)| O |(X --
        ///
        /// The opposite holds for traversing a gentle concave inner contour. For example,
        /// when trying to leave cut parts as one unit for a single cut, you would "rotate
        /// in", as illustrated below where o = part and x = scrap (where <, ^, and V represent
        /// the torch):
        /// 
        /// ooooooooooo          ---------      oooooooooooo
        /// o       o        ---   ^   ---    o    V    o
        /// o <-    o   OR   --    |    --     o    ^    o
        /// o       o        --    V    --     o    |    o
        /// ooooooooooo        -   ---   -    oooooooooooo
        /// </remarks>
        public class Info
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="Info"/> class.
            /// </summary>
            /// <param name="contours"> The collection of contours. </param>
            /// <param name="contourGroups"> A collection of contour groups. See remarks below.</param>
            public Info(ICollection<Contour> contours, ICollection<ICollection<Contour>> contourGroups)
            {
                // Contours are split by type and loop type and keep their input order. A scribe
                // goes to ScribeContours whatever its LoopType, and a cut contour goes to
                // InnerContours or OuterContours. The position in these lists is the index that
                // DoOrdering later uses.
                this.ScribeContours = new List<Contour>();
                this.InnerContours = new List<Contour>();
                this.OuterContours = new List<Contour>();

                foreach (Contour contour in contours)
                {
                    if (contour.ContourType == ContourType.Scribe)
                    {
                        this.ScribeContours.Add(contour);
                    }
                    else if (contour.ContourType == ContourType.Cut)
                    {
                        switch (contour.LoopType)
                        {
                            case LoopType.Inner:
                                this.InnerContours.Add(contour);
                                break;
                            case LoopType.Outer:
                                this.OuterContours.Add(contour);
                                break;
                        }
                    }
                }

                // Stored as given, without a copy. TryGetInnerContourGroup and FixBevelEnd read it
                // later, so it is expected to come from GetContourGroups on the same contours.
                this.contourGroups = contourGroups;
            }
            
            /// <summary>
            /// Gets the list of scribe contours.
            /// </summary>
            public IList<Contour> ScribeContours { get; private set; }

            /// <summary>
            /// Gets the list of inner contours.
            /// </summary>
            public IList<Contour> InnerContours { get; private set; }

            /// <summary>
            /// Gets the list of outer contours.
            /// </summary>
            public IList<Contour> OuterContours { get; private set; }

            /// <summary>
            /// Returns a collection of a collection of adjacent contours and maps it to contour.
            /// </summary>
            /// <remarks>
            /// This method is necessary to allow the engine to orient the bevel cut
            /// and allow the engine to work outward from the shared part material.
            /// </remarks>
            /// <param name="contoursToFaces">
            /// A dictionary mapping a contour to its associated faces.
            /// </param>
            /// <param name="contourGroups">
            /// The collection of contour groups.
            /// </param>
            public static void GetContourGroups(
                IDictionary<Contour, ICollection<DesignFace>> contoursToFaces,
                out ICollection<ICollection<Contour>> contourGroups)
            {
                // Only contours with a Top, Middle or Bottom cut type take part; complete cuts are
                // never grouped.
                var bevelCutContours = contoursToFaces.Keys.Where(contour => contour.CutType != CutType.Complete).ToList();

                if (!bevelCutContours.Any())
                {
                    // With no bevel contour the out value is EmptyCollection.Default rather than a
                    // new list.
                    contourGroups = EmptyCollection<ICollection<Contour>>.Default;
                    return;
                }

                contourGroups = new List<ICollection<Contour>>();
                // These are deferred LINQ queries over the list built above; each is enumerated
                // once, by its loop below.
                var topContours = bevelCutContours.Where(contour => contour.CutType == CutType.Top);
                var middleContours = bevelCutContours.Where(contour => contour.CutType == CutType.Middle);
                var bottomContours = bevelCutContours.Where(contour => contour.CutType == CutType.Bottom);

                // Every Top contour starts a group of its own, so two Top contours never end up
                // together.
                foreach (var topContour in topContours)
                {
                    var group = Sequence.Items(topContour).ToList();
                    contourGroups.Add(group);
                }

                // Middle contours are handled before Bottom ones, so a Bottom contour can join a
                // group that a Middle contour started or joined. For example, Top T, Middle M
                // adjacent to T, and Bottom B adjacent only to M form the single group {T, M, B}.
                foreach (var middleContour in middleContours)
                {
                    // if can be paired with another contour, add to group
                    if (!TryAddToGroup(contourGroups, middleContour, contoursToFaces))
                    {
                        // else create a new group, seeded with the contour
                        contourGroups.Add(Sequence.Items(middleContour).ToList());
                    }
                }

                foreach (var bottomContour in bottomContours)
                {
                    // if can be paired with another contour, add to group
                    if (!TryAddToGroup(contourGroups, bottomContour, contoursToFaces))
                    {
                        // else create a new group, seeded with the contour
                        contourGroups.Add(Sequence.Items(bottomContour).ToList());
                    }
                }
            }

            /// <summary>
            /// Adds newContour to the first group, in enumeration order, that contains a contour
            /// whose faces touch one of newContour's faces. A contour missing from contoursToFaces
            /// is never added, and a group member missing from it is passed over.
            /// </summary>
            static bool TryAddToGroup(ICollection<ICollection<Contour>> contourGroups, Contour newContour, 
                IDictionary<Contour, ICollection<DesignFace>> contoursToFaces)
            {
                // Check if newContour has design face.
                ICollection<DesignFace> newDesFaceAdjacents;
                if (!contoursToFaces.TryGetValue(newContour, out newDesFaceAdjacents))
                {
                    return false;
                }

                // If so, for each inner list (i.e. a "group"), for each contour in that group
                // that has a created cut body, add it to group if adjacent.
                foreach (var contourGroup in contourGroups)
                {
                    foreach (var contour in contourGroup)
                    {
                        ICollection<DesignFace> desFaceAdjacents;
                        if (contoursToFaces.TryGetValue(contour, out desFaceAdjacents))
                        {
                            if (AreAnyAdjacent(desFaceAdjacents, newDesFaceAdjacents))
                            {
                                // The method returns right after the Add, so the group is not
                                // enumerated again after it has been changed.
                                contourGroup.Add(newContour);
                                return true;
                            }
                        }
                    }
                }

                return false;
            }

            /// <summary>
            /// True as soon as any face of the first set has a neighbour in the second set.
            /// </summary>
            static bool AreAnyAdjacent(ICollection<DesignFace> desFacesA, ICollection<DesignFace> desFacesB)
            {
                foreach (var desFaceA in desFacesA)
                {
                    if (IsAdjacentToAny(desFaceA, desFacesB))
                    {
                        return true;
                    }
                }

                return false;
            }

            static bool IsAdjacentToAny(DesignFace desFace, ICollection<DesignFace> otherDesFaces)
            {
                // Adjacency is tested in one direction only: the AdjacentFaces of desFace are
                // intersected with the other set, using the default equality of DesignFace.
                return desFace.AdjacentFaces.Intersect(otherDesFaces).Any();
            }

            /// <summary>
            /// Gets a reference to a collection of source inner contours, if the specified inner contour belongs to a group.
            /// </summary>
            /// <param name="contour">
            /// The inner contour to look for.
            /// </param>
            /// <param name="foundContourGroup">
            /// The collection of inner contours that the specified inner contour belongs to.
            /// If the specified inner belongs to more than one collection only the first one found is returned.
            /// </param>
            /// <returns>True if the group is found, otherwise false.</returns>
            public bool TryGetInnerContourGroup(Contour contour, out ICollection<Contour> foundContourGroup)
            {                
                // Linear search with Contains over every group. If groups overlap, the first group
                // in enumeration order wins.
                foreach (var group in this.contourGroups)
                {
                    if (group.Contains(contour))
                    {
                        foundContourGroup = group;
                        return true;
                    }
                }

                // On a miss the out value is an empty collection, so a caller that reads Count
                // without checking the return value sees 0.
                foundContourGroup = EmptyCollection<Contour>.Default;
                return false;
            }
            public ICollection<ICollection<Contour>> contourGroups;
        }

        /// <summary>
        /// Imports and orders cut and scribe contours. Also sets cut start points.
        /// </summary>
        /// <param name="orderingInfo"> The input contour information.</param>
        /// <param name="moveLeads"> If true, lead points will be moved to
        /// ensure lead points follow each other.</param>
        /// <param name="engineMethod">
        /// Controls the shape of the contouring that occurs internally.
        /// </param>
        /// <param name="parallelProcessing"> if contour ordering should be done using more than threads. </param>
        /// <param name="progressTracker"> Tracks the progress of ordering; can be null.</param>
        /// <param name="initialProgress">
        /// The value of the inital progress to which to add progress made inside this method.
        /// Has no effect if progressTracker is null.
        /// </param>
        /// <param name="parallelSteps">
        /// The amount of steps to account for if parallelized; has no effect if parallelProcessing
        /// is false or progressTracker is null.
        /// </param>
        /// <param name="stepsToUse">
        /// The amount of steps to account in the progress. This basically tells us how many steps this
        /// method called will take up.
        /// </param>
        public int[] DoOrdering(Info orderingInfo, bool moveLeads, EngineReorderMethod engineMethod,
            bool parallelProcessing, ProgressTracker progressTracker = null, int initialProgress = 0,
            int parallelSteps = 1, int stepsToUse = 1)
        {
            // Numeric form of engineMethod. Value 4 means every family from 0 to 3 is tried; any
            // other value selects only the family with that number.
            int reorderMethodIndex = (int)engineMethod;
            IList<Contour> inner = orderingInfo.InnerContours;
            IList<Contour> outer = orderingInfo.OuterContours;

            int N;
            int index = 0;
            int scribecount = orderingInfo.ScribeContours.Count;
            int innercount = inner.Count;
            int outercount = outer.Count;
            // Global indices follow the Info lists: scribes first, then inner contours, then outer
            // contours. With 2 scribes, 3 inners and 1 outer, inner ii is 2 + ii and the outer is
            // 5. ret receives these indices in cutting order.
            int totalcount = scribecount + innercount + outercount;

            int[] ret = new int[totalcount];
            // With no contour an empty array is returned, and with one contour the array [0].
            // Neither case touches lead points or scribe directions.
            if (totalcount < 2)
            {
                if (totalcount == 1)
                {
                    ret[0] = 0;
                }
                return ret;
            }

            // One entry per group. innerLists and outerLists hold the group's contours, and outMap
            // turns a group-local index (inners first, then outers) back into a global index.
            IList<IList<Contour>> innerLists = new List<IList<Contour>>();
            IList<IList<Contour>> outerLists = new List<IList<Contour>>();
            IList<Contour> noScribes = new List<Contour>();
            IList<IList<int>> outMap = new List<IList<int>>();

            // Without outer contours everything forms one group, and noScribes serves as its empty
            // outer list.
            if (outercount == 0)
            {
                innerLists.Add(new List<Contour>());
                outMap.Add(new List<int>());
                for (int ii = 0; ii < innercount; ii++)
                {
                    innerLists[0].Add(inner[ii]);
                    outMap[0].Add(scribecount + ii);
                }
                outerLists.Add(noScribes);
            }
            else if (outercount == 1)
            {
                innerLists.Add(new List<Contour>());
                outMap.Add(new List<int>());
                for (int ii = 0; ii < innercount; ii++)
                {
                    innerLists[0].Add(inner[ii]);
                    outMap[0].Add(scribecount + ii);
                }
                outerLists.Add(new List<Contour>());
                outerLists[0].Add(outer[0]);
                outMap[0].Add(scribecount + innercount);
            }
            else if (IsBevel(inner, outer))
            {
                innerLists.Add(new List<Contour>());
                outMap.Add(new List<int>());
                for (int ii = 0; ii < innercount; ii++)
                {
                    innerLists[0].Add(inner[ii]);
                    outMap[0].Add(scribecount + ii);
                }
                outerLists.Add(new List<Contour>());
                for (int ii = 0; ii < outercount; ii++)
                {
                    outerLists[0].Add(outer[ii]);
                    outMap[0].Add(scribecount + innercount + ii);
                }
            }
            else
            {
                // Otherwise each outer contour starts its own group, and every inner contour joins
                // the outer contour closest to it.
                double dist, mindist;
                for (int ii = 0; ii < outercount; ii++)
                {
                    innerLists.Add(new List<Contour>());
                    outerLists.Add(new List<Contour>());
                    outerLists[ii].Add(outer[ii]);
                    outMap.Add(new List<int>());
                }
                for (int ii = 0; ii < innercount; ii++)
                {
                    mindist = 1e+9;
                    // The distance is measured from the start of the inner's first curve, not from
                    // its centre, to the closest projected point on each outer outline.
                    Double2 point = (Double2)inner[ii].Outline[0].StartPoint;
                    int ptr = -1;
                    for (int jj = 0; jj < outercount; jj++)
                    {
                        dist = (point - NearestPoint(point, outer[jj])).Magnitude();
                        if (dist < mindist)
                        {
                            mindist = dist;
                            ptr = jj;
                        }
                    }
                    innerLists[ptr].Add(inner[ii]);
                    outMap[ptr].Add(scribecount + ii);
                }
                // Each outer's global index goes last in its map, matching its local position
                // after the group's inners.
                for (int jj = 0; jj < outercount; jj++)
                {
                    outMap[jj].Add(scribecount + innercount + jj);
                }
            }

            IList<int> whichInnerOuter;
            // With several groups, their visiting order is chosen from one representative point
            // per group.
            if (outerLists.Count > 1)
            {
                IList<Double2> avgPts = new List<Double2>();
                for (int ii = 0; ii < outercount; ii++)
                {
                    Double2 avg = GetContourAverage(outer[ii]);
                    double sumu = avg.X;
                    double sumv = avg.Y;
                    // The last entry of outMap[ii] is the outer contour, so this loop covers only
                    // the inners. Subtracting scribecount turns their global index into a position
                    // in the inner list.
                    for (int jj = 0; jj < outMap[ii].Count - 1; jj++)
                    {
                        avg = GetContourAverage(inner[outMap[ii][jj] - scribecount]);
                        sumu += avg.X;
                        sumv += avg.Y;
                    }
                    // The divisor is Count, the number of points summed. For example, one outer
                    // and two inners give Count = 3, three averages summed, divided by 3. The
                    // group centre is only used to choose the visiting order of the groups.
                    avgPts.Add(new Double2(sumu / outMap[ii].Count, sumv / outMap[ii].Count));
                }
                // Below 10 groups every permutation is tried, up to 9! = 362880 complete paths.
                // From 10 groups on, the greedy nearest-neighbour path is used instead.
                if (outercount < 10)
                {
                    whichInnerOuter = GetShortestPath(avgPts);
                }
                else
                {
                    whichInnerOuter = GetGreedyPath(avgPts);
                }
            }
            else
            {
                // A single group needs no ordering.
                whichInnerOuter = new List<int>();
                whichInnerOuter.Add(0);
            }


            // Groups are processed in the chosen visiting order. Their results are appended to ret
            // one after another through the shared index counter.
            for (int listIndex = 0; listIndex < outerLists.Count; listIndex++)
            {
                IList<Contour> inner2 = innerLists[whichInnerOuter[listIndex]];
                IList<Contour> outer2 = outerLists[whichInnerOuter[listIndex]];
                // Scribes belong to the group stored at index 0, whatever its position in the
                // visiting order. Every other group orders its contours without scribes.
                IList<Contour> scribes = (whichInnerOuter[listIndex] == 0 ? orderingInfo.ScribeContours : noScribes);
                N = scribes.Count + inner2.Count + outer2.Count;
                // An empty group ends the call with null, and the entries already written for
                // earlier groups are discarded.
                if (N == 0)
                {
                    return null;
                }

                // The body box of the group's first inner is used only by SetStatics, to scale
                // imprEps.
                Box? boundingBoxIfInner = inner2.Any() ? inner2[0].BodyBoundingBox : null;

                // Must come before the candidate loop, because the orderings, lead points and
                // refinements all read the arrays SetStatics fills for this group.
                SetStatics(inner2, outer2, moveLeads, boundingBoxIfInner);

                var methodToIndex = new List<Tuple<EngineReorderMethod, int, bool>>();
                // Builds the candidate table. Each selected family gets eight entries, one for
                // each start side from 0 to 3 in each turning sense; permute 5, for example,
                // becomes side 1 with cw true. Choosing method 4 gives 32 candidates.
                for (int reorder = 0; reorder < 4; reorder++)
                {
                    if (reorderMethodIndex == 4 || reorder == reorderMethodIndex)
                    {
                        for (int permute = 0; permute < 8; permute++)
                        {
                            methodToIndex.Add(new Tuple<EngineReorderMethod,int ,bool>((EngineReorderMethod)reorder, permute % 4, (permute >= 4)));
                        }
                    }
                }
                int I = methodToIndex.Count;
                int[][] orders = new int[I][];
                Double2[][] LPs = new Double2[I][];
                bool[][] flips = new bool[I][];
                double[] lengths = new double[I];
                // Status codes per candidate: -1 not yet run, -2 skipped or unsupported, 0 failed
                // or still running, 1 succeeded, and 2 succeeded with a move running along a
                // straight edge. The selection below accepts only 1.
                int[] status = new int[I];
                for (int jj = 0; jj < I; jj++)
                {
                    status[jj] = -1;
                }

                // When an inner contour is open, lengths are measured from each open contour's end
                // point and to its start point, instead of to and from its lead point.
                bool acoi = AnyContoursOpen(inner2);
                // CurveData for every contour of the group, in the same local order as the lead
                // point arrays (inners, then outers). It is built once and only read by the
                // candidates.
                var curves = new List<IList<CurveData>>();
                for (int jj = 0; jj < inner2.Count; jj++)
                {
                    var curve = new List<CurveData>();
                    for (int kk = 0; kk < inner2[jj].Outline.Count; kk++)
                    {
                        curve.Add(GetCurveData(inner2[jj].Outline[kk]));
                    }
                    curves.Add(curve);
                }
                for (int jj = 0; jj < outer2.Count; jj++)
                {
                    var curve = new List<CurveData>();
                    for (int kk = 0; kk < outer2[jj].Outline.Count; kk++)
                    {
                        curve.Add(GetCurveData(outer2[jj].Outline[kk]));
                    }
                    curves.Add(curve);
                }

                // Runs one after another for every candidate: initial ordering, lead points, and a
                // length over the contour moves only, before any scribes are added.
                for (int jj = 0; jj < I; jj++)
                {
                    ReorderFunc1(jj, N, orders, LPs, flips, scribes, inner2, outer2, curves, methodToIndex, moveLeads,
                        lengths, acoi, ref status[jj]);
                }

                bool[] picked = new bool[I];
                var zip = new List<Tuple<double, int>>(); // engines chosen
                for (int jj = 0; jj < I; jj++)
                {
                    zip.Add(new Tuple<double, int>(lengths[jj], jj));
                }
                // DoubleLT compares only the lengths. The candidate number in Item2 lets picked
                // and the fallback find the candidate again after sorting.
                zip.Sort(DoubleLT); // sorts by length, in ascending order

                int N2;
                // With method 4 and more than 50 inners, only the shorter half of the initial
                // candidates is refined; with 32 candidates that is the 16 shortest. ReorderFunc2
                // marks the unpicked ones as skipped.
                if (reorderMethodIndex == 4 && inner2.Count > 50)
                {
                    for (int jj = 0; jj < I; jj++)
                    {
                        picked[jj] = false;
                    }
                    N2 = I / 2;
                    for (int jj = 0; jj < N2; jj++)
                    {
                        picked[zip[jj].Item2] = true;
                    }
                }
                else
                {
                    for (int jj = 0; jj < I; jj++)
                    {
                        picked[jj] = true;
                    }
                    N2 = I;
                }

                // Parallel.For runs inside a separate task so that this thread can wake up from
                // time to time and report progress while the candidates run.
                if (parallelProcessing)
                {
                    var parallelTask = System.Threading.Tasks.Task.Factory.StartNew(() => {
                        // Each iteration writes only slot ii of orders, LPs, flips, lengths and
                        // status. The instance fields set by SetStatics are only read during this
                        // phase, and status[ii] is passed by reference so the polling loop sees
                        // each update.
                        return Parallel.For(0, I, ii =>
                        {
                            ReorderFunc2(ii, picked, N, orders, LPs, flips, orderingInfo, scribes, inner2, outer2, curves, methodToIndex, moveLeads,
                                lengths, acoi, ref status[ii]);
                        });
                    });
                    if (ShowParallelProgress)
                    {
                        // Capture all required values so that progress can be updated in a thread-safe manner.
                        var numIter = picked.Where(pick => pick).Count();
                        // The tracker's progress is captured once here, and the parallel share is
                        // added to this base on each update.
                        var ptProgress = (progressTracker != null) ? progressTracker.Progress : 0;

                        // Use WaitTimeout to wake up and let us know of some progress occuring (so that 
                        // we can show some progress as the analysis is under way).
                        //
                        const int waitTimeout = 1000;
                        var statusChanged = -1;
                        // Wait returns false at each one-second timeout, so this loop runs once
                        // per second until all candidates are done.
                        while (!parallelTask.Wait(waitTimeout))
                        {
                            var changed = 0;
                            for (var ii = 0; ii < I; ii++)
                            {
                                // A picked candidate counts as finished once its status is
                                // nonzero. ReorderFunc1 leaves successful candidates at 0, and
                                // ReorderFunc2 keeps 0 until it stores its final status. Skipped
                                // candidates (-2) count at once, and a candidate that ends with
                                // status 0 is never counted.
                                if (picked[ii] && (status[ii] != 0))
                                    changed += 1;
                            }
                            // Progress is raised only when the finished count has grown since the
                            // previous poll.
                            if ((changed > statusChanged) && (progressTracker != null))
                            {
                                var fracDone = (double)changed / (double)numIter;
                                var parallelStepsUsed = parallelSteps * fracDone;
                                // Example: parallelSteps 10 with 6 of 16 picked candidates
                                // finished gives 10 * 0.375 = 3.75, which the + 0.5 rounds to 4.
                                progressTracker.Progress = ptProgress + (int)(parallelStepsUsed + 0.5);
                            }
                            statusChanged = changed;
                        }

                        // On task completion, make sure the full amount of progress
                        // (according to parallelSteps) is accounted for.
                        if (progressTracker != null)
                            progressTracker.Progress = initialProgress + stepsToUse;
                    }
                    else
                    {
                        parallelTask.Wait();
                    }
                    // Disposed only after the wait has seen the task complete.
                    parallelTask.Dispose();
                } 
                else
                {
                    // Without parallel processing the same refinement runs in candidate order on
                    // this thread, and progressTracker is not updated here.
                    for (int jj = 0; jj < I; jj++)
                    {
                        ReorderFunc2(jj, picked, N, orders, LPs, flips, orderingInfo, scribes, inner2, outer2, curves, methodToIndex, moveLeads,
                            lengths, acoi, ref status[jj]);
                    }
                }

                ShowParallelStatus(status);

                // Picks the shortest refined candidate among the picked ones with status 1. The
                // starting value 1e+9 equals the length given to skipped candidates, so those
                // never win.
                double minLength = 1e+9;
                int ptr = -1;
                for (int jj = 0; jj < I; jj++)
                {
                    if (picked[jj] && status[jj] == 1)
                    {
                        if (lengths[jj] < minLength)
                        {
                            minLength = lengths[jj];
                            ptr = jj;
                        }
                    }
                }

                // None of the parallel methods are valid, so the shortest initial ordering is used.
                if (ptr < 0)
                {
                    // Fallback: ReorderFunc2 has already changed the arrays of the candidate with
                    // the shortest initial length, so ReorderFunc1 rebuilds them from scratch.
                    // Only scribes are then added, without the FixPath refinements.
                    ptr = zip[0].Item2;
                    ReorderFunc1(ptr, N, orders, LPs, flips, scribes, inner2, outer2, curves, methodToIndex, moveLeads,
                            lengths, acoi, ref status[ptr]);
                    // Status is forced to 1 before AddScribes, so only a failure inside the scribe
                    // ordering can turn it back to 0.
                    status[ptr] = 1;
                    AddScribes(scribes, inner2, outer2, orders[ptr], LPs[ptr], flips[ptr], ref status[ptr]);
                    if (status[ptr] != 1)
                    {
                        return null;
                    }
                }
                // Runs on the winner only, after selection and outside the parallel phase. It
                // reads the per-group coTan, lead length and curve length arrays and changes
                // LPs[ptr] in place.
                RefinePath(inner2, outer2, curves, LPs[ptr], orders[ptr], scribes.Count);
                // Lead points and scribe directions are written back only when moveLeads is set.
                // Otherwise the contours keep their own start points and only the order is
                // returned.
                if (moveLeads)
                {
                    SetComputedLeadPoints(inner2, outer2, LPs[ptr]);
                    SetReversedScribes(scribes, flips[ptr]);
                }

                // In the scribe group the first scribecount positions already hold global scribe
                // indices. Later positions hold local contour indices offset by scribecount and
                // are mapped through outMap. For example, with 2 scribes an order entry of 4 is
                // local contour 2, whose global index is outMap[group][2].
                if (whichInnerOuter[listIndex] == 0)
                {
                    int nn = 0;
                    while (nn < scribecount)
                    {
                        ret[index] = orders[ptr][nn];
                        nn++;
                        index++;
                    }
                    while (nn < N)
                    {
                        ret[index] = outMap[whichInnerOuter[listIndex]][orders[ptr][nn] - scribecount];
                        nn++;
                        index++;
                    }
                }
                else
                {
                    // Other groups carry no scribes, so their order entries are local indices with
                    // no offset.
                    int nn = 0;
                    while (nn < N)
                    {
                        ret[index] = outMap[whichInnerOuter[listIndex]][orders[ptr][nn]];
                        nn++;
                        index++;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds candidate ii from scratch. It allocates the candidate's arrays, lets Reorder fill
        /// in the contour order and lead points, and stores a length measured over contour moves
        /// only. The first scribes.Count slots of orders[ii] stay unused until AddScribes shifts
        /// the contour order up.
        /// </summary>
        void ReorderFunc1(int ii, int N, int[][] orders, Double2[][] LPs, bool[][] flips,
             IList<Contour> scribes, IList<Contour> inner, IList<Contour> outer, IList<IList<CurveData>> curves,
             IList<Tuple<EngineReorderMethod, int, bool>> methodToIndex, bool moveLeads,
             double[] lengths, bool acoi,
             ref int status
            )
        {
            // Skip the round spiral unless there is a single outer contour with convex corners
            if (methodToIndex[ii].Item1 == EngineReorderMethod.RoundSpiral
                && !(outer.Count == 1 && anyConvexCorners))
            {
                // A length of 1e+9 keeps a skipped candidate at the end of the length sort, and -2
                // tells ReorderFunc2 to leave it alone.
                lengths[ii] = 1e+9;
                status = -2;
                return;
            }

            // orders[ii] has one slot per scribe and contour, LPs[ii] one lead point per inner and
            // outer contour in local order, and flips[ii] one reversal flag per scribe.
            orders[ii] = new int[N]; 
            LPs[ii] = new Double2[N - scribes.Count];
            flips[ii] = new bool[scribes.Count];
            status = 0;
            // Only a -2 from Reorder matters here; a 0 set by the quad-tree ordering is not
            // checked at this stage.
            int o = 1;
            Reorder(scribes.ToList(), inner.ToList(), outer.ToList(), 
                methodToIndex[ii].Item1, methodToIndex[ii].Item2, methodToIndex[ii].Item3, moveLeads,
                orders[ii], LPs[ii], ref o);
            if (o == -2)
            {
                lengths[ii] = 1e+9;
                status = -2;
                return;
            }
            if (acoi)
            {
                // Offset 0, because the order has not yet been shifted for scribes.
                lengths[ii] = GetLength(orders[ii], LPs[ii], 0, inner, outer);
            }
            else
            {
                lengths[ii] = GetLength(orders[ii], LPs[ii], 0);
            }
        }

        /// <summary>
        /// Refines candidate ii in place: path fixing for the inner contours, then scribes placed
        /// in front of the contours, then the full length including scribe moves. status ends as
        /// the outcome of these steps, with 1 meaning success.
        /// </summary>
        void ReorderFunc2(int ii, bool[] picked, int N, int[][] orders, Double2[][] LPs, bool[][] flips,
            Info orderingInfo, IList<Contour> scribes, IList<Contour> inner, IList<Contour> outer, IList<IList<CurveData>> curves,
            IList<Tuple<EngineReorderMethod, int, bool>> methodToIndex, bool moveLeads,
            double[] lengths, bool acoi, 
            ref int status)
        {
            if (!picked[ii] || status == -2) // status -2 marks an unsupported method
            {
                lengths[ii] = 1e+9;
                status = -2;
                return;
            }

            // Setting 0 first lets the polling loop in DoOrdering tell a running candidate from a
            // finished one.
            status = 0;
            int o = 1;
            // Without inner contours there is nothing to reorder, so only the scribes are added.
            if (inner.Count > 0)
            {
                // Lead points move only when moveLeads is set and every inner contour is closed.
                // Otherwise FixPathDML reorders the contours and keeps the lead points where they
                // are.
                if (moveLeads && !acoi)
                {
                    FixPath(orderingInfo, inner, outer, curves, orders[ii], LPs[ii], ref o);
                }
                else
                {
                    FixPathDML(inner, outer, orders[ii], LPs[ii], ref o);
                }
            }

            // Called even when there are no scribes; it then only shifts the order by zero.
            AddScribes(scribes, inner, outer, orders[ii], LPs[ii], flips[ii], ref o);

            if (acoi)
            {
                lengths[ii] = GetLength(scribes, orders[ii], LPs[ii], flips[ii], inner, outer);
            }
            else
            {
                lengths[ii] = GetLength(scribes, orders[ii], LPs[ii], flips[ii]);
            }
            status = o;
        }

        //
        // Private code from here
        //

        void Reorder(IList<Contour> scribes, IList<Contour> inner, IList<Contour> outer, EngineReorderMethod orderingMethod, int side, bool cw,
            bool moveLeads, int[] order, Double2[] LPs, ref int status)
        {
            // Fills the first innercount slots of order with an ordering of the inner contours,
            // then sets lead points, which also places the outer contours in the remaining slots.
            // Families 0 and 1 share GetOrdering, family 2 is polar, and any other value uses the
            // quad tree.
            int method = (int)orderingMethod;
            int N;

            int innercount = inner.Count;
            int outercount = outer.Count;

            IList<int> initial;
            if (method < 2)
            {
                // Only inner contours are swept here; SetLeadPoints places the outer contours
                // afterwards.
                initial = GetOrdering(inner, method == 1, side, cw);
            }
            else if (method == 2)
            {
                initial = GetOrderingPolar(inner, outer, side, cw);
                // null means the side selects a corner slot that SetContourPolarEnvelopes left at
                // -1.
                if (initial == null)
                {
                    status = -2;
                    return;
                }
            }
            else
            {
                // The quad-tree path may set status to 0 through DebugAssertFalse.
                initial = GetOrderingQT(inner, outer, side, cw, ref status);
            }

            for (N = 0; N < innercount; N++)
            {
                order[N] = initial[N];
            }

            SetLeadPoints(inner, outer, scribes, moveLeads, order, LPs);
        }

        /// <summary>
        /// Compares the two components separately, with the combined relative and absolute
        /// tolerance of EqualDoubles.
        /// </summary>
        static bool IsEqual(Double2 a, Double2 b)
        {
            return EqualDoubles(a.X, b.X) && EqualDoubles(a.Y, b.Y);
        }

        /// <summary>
        /// Squared distance, which avoids the square root where only comparisons are needed.
        /// </summary>
        static double MagnitudeSquared(Double2 p0, Double2 p1)
        {
            double du = p1.X - p0.X;
            double dv = p1.Y - p0.Y;
            return du * du + dv * dv;
        }

        /// <summary>
        /// Lexicographic comparison: by X first, and by Y only when the X values are equal.
        /// </summary>
        static int SortByPointUV(Tuple<Double2, int> a, Tuple<Double2, int> b)
        {
            int res = a.Item1.X.CompareTo(b.Item1.X);
            return res != 0 ? res : a.Item1.Y.CompareTo(b.Item1.Y);
        }

        /// <summary>
        /// Used as both the relative and the absolute tolerance in EqualDoubles.
        /// </summary>
        static readonly double DoubleAccuracy = 1e-13;

        static bool EqualDoubles(double a, double b)
        {
            return WithinTolerance(a, b, DoubleAccuracy, DoubleAccuracy);
        }

        /// <summary>
        /// Returns false when exactly one value is positive infinity, or exactly one is negative
        /// infinity. Otherwise two values match if their difference is below absoluteTolerance or
        /// at most relativeTolerance times their mean magnitude. For a = 1e6 and b = 1e6 + 1e-8,
        /// the difference 1e-8 is within 1e-13 * 0.5 * 2e6 = 1e-7.
        /// </summary>
        static bool WithinTolerance(double a, double b, double relativeTolerance, double absoluteTolerance)
        {
            if (double.IsPositiveInfinity(a) ^ double.IsPositiveInfinity(b)) { return false; }
            if (double.IsNegativeInfinity(a) ^ double.IsNegativeInfinity(b)) { return false; }
            double c = Math.Abs(a - b);
            return (c < absoluteTolerance) || (c <= (relativeTolerance * 0.5 * Math.Abs(a + b)));
        }

        /// <summary>
        /// Twice the signed area of the triangle P0, P1, P2; it is positive when P2 lies to the
        /// left of the directed line from P0 to P1. For P0 (0,0), P1 (1,0) and P2 (0,1) it is 1 * 1
        /// - 0 * 0 = 1.
        /// </summary>
        static double IsLeft(Double2 P0, Double2 P1, Double2 P2)
        {
            return ((P1.X - P0.X) * (P2.Y - P0.Y) - (P2.X - P0.X) * (P1.Y - P0.Y));
        }

        /// <summary>
        /// Computes the per-group state that later steps read from instance fields, and the call
        /// order matters. SetContourPolarEnvelopes reads anyConvexCorners, so SetAnyConvexCorners
        /// comes first. SetLeadsExtents reads the Uavg and Vavg centres, so SetContourEnvelopes
        /// comes before it.
        /// </summary>
        void SetStatics(IList<Contour> inner, IList<Contour> outer, bool moveLeads, Box? box)
        {
            if (inner == null)
            {
                return;
            }

            SetAnyConvexCorners(outer);
            SetContourEnvelopes(inner);
            SetContourPolarEnvelopes(inner, outer);
            SetLeadsExtents(inner);
            SetLeadLengthsEtc(inner, outer);
            // Without inner contours or a box, or with an empty box, imprEps keeps the value it
            // already has, which may come from an earlier group or an earlier call on this
            // instance.
            if (inner.Count > 0 && box.HasValue)
            {
                if (!box.Value.IsEmpty)
                {
                    imprEps = box.Value.Size.Magnitude * Math.Sqrt(inner.Count + outer.Count) * 1e-6;
                }
            }
        }

        /// <summary>
        /// Set by SetAnyConvexCorners for the current group; true when any vertex of any outer
        /// contour is convex.
        /// </summary>
        public bool anyConvexCorners;
        void SetAnyConvexCorners(IList<Contour> outer)
        {
            // Reset first so the result for an earlier group does not carry over. The scan stops
            // at the first convex vertex.
            anyConvexCorners = false;
            int outercount = outer.Count;
            for (int jj = 0; jj < outercount; jj++)
            {
                int len = outer[jj].Outline.Count;
                for (int kk = 0; kk < len; kk++)
                {
                    if (OutlineVertexType.Convex == outer[jj].Vertices[kk])
                    {
                        anyConvexCorners = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Corner indices into outer[0].Outline, sorted by distance from the polar centre with the
        /// nearest first; empty slots hold -1. GetOrderingPolar uses the side number to pick a
        /// slot.
        /// </summary>
        int[] CCs; // Convex Corners (up to 4 saved)

        /// <summary>
        /// Indexed by group-local contour, inners first and then outers, like the lead point
        /// arrays.
        /// </summary>
        double[] contourLeadLengths;
        /// <summary>
        /// coTan[c][v] is the clearance factor at vertex v of contour c, in the range 0.001 to
        /// 1000.
        /// </summary>
        double[][] coTan;
        /// <summary>
        /// curveLengths[c][v] is the length of curve v of contour c.
        /// </summary>
        double[][] curveLengths;
        /// <summary>
        /// Fills the lead length, clearance factor and curve length tables for every contour of the
        /// group. In SetLeadPoints and RefinePath, the clearance factor at a vertex times the lead
        /// length is how far along an edge a lead point sits from that vertex.
        /// </summary>
        void SetLeadLengthsEtc(IList<Contour> inner, IList<Contour> outer)
        {
            int innercount = inner.Count;
            int outercount = outer.Count;
            int contourcount = innercount + outercount;
            IList<Contour> cons = new List<Contour>();
            for (int ii = 0; ii < innercount; ii++)
            {
                cons.Add(inner[ii]);
            }
            for (int jj = 0; jj < outercount; jj++)
            {
                cons.Add(outer[jj]);
            }
            contourLeadLengths = new double[contourcount];
            coTan = new double[contourcount][];
            curveLengths = new double[contourcount][];
            for (int ii = 0; ii < contourcount; ii++)
            {
                contourLeadLengths[ii] = cons[ii].LeadLength;
                int len = cons[ii].Outline.Count;
                coTan[ii] = new double[len];
                curveLengths[ii] = new double[len];
                for (int jj = 0; jj < len; jj++)
                {
                    Direction tan0 = cons[ii].Outline[jj].EvalProportion(0).Tangent;
                    // Incoming tangent at the end of the previous curve, wrapping to the last
                    // curve for vertex 0.
                    Direction tan1 = cons[ii].Outline[(jj + len - 1) % len].EvalProportion(1).Tangent;
                    // div is minus the cosine of the turn between the incoming and outgoing
                    // tangents.
                    double div = -(tan0.X * tan1.X + tan0.Y * tan1.Y);
                    // div below 0.001 means a turn of about 90 degrees or less, including smooth
                    // joints where div is -1. These are clamped to 0.001, so
                    // CheckLeadPointVsCurves can recognise them by a value of at most 0.001.
                    if (div < 0.001)
                    {
                        coTan[ii][jj] = 0.001;
                    }
                    else
                    {
                        double sinTurn = Math.Abs(tan0.X * tan1.Y - tan0.Y * tan1.X);
                        // A sine near zero with div of at least 0.001 means the direction almost
                        // reverses, so the factor is capped at 1000 instead of dividing by almost
                        // zero.
                        if (sinTurn < 0.001)
                        {
                            coTan[ii][jj] = 1000.0;
                        }
                        else
                        {
                            // Gives cot(theta) for the turn between the tangents. For example, a
                            // 120-degree turn gives div = 0.5, sinTurn = 0.866, and a result of about
                            // 0.577. The lead length times this value is how far along the edge a
                            // lead point must sit to clear the neighbouring edge.
                            coTan[ii][jj] = div / sinTurn;
                        }
                    }
                    curveLengths[ii][jj] = cons[ii].Outline[jj].Length;
                }
            }
        }

        /// <summary>
        /// True when any inner or outer contour has a Top, Middle or Bottom cut type. DoOrdering
        /// uses it to keep all contours in one group, and FixPath uses it to run FixBevelEnd.
        /// </summary>
        static bool IsBevel(IList<Contour> inner, IList<Contour> outer)
        {
            int innercount = inner.Count;
            int outercount = outer.Count;
            for (int ii = 0; ii < innercount; ii++)
            {
                if (inner[ii].CutType != CutType.Complete)
                {
                    return true;
                }
            }
            for (int jj = 0; jj < outercount; jj++)
            {
                if (outer[jj].CutType != CutType.Complete)
                {
                    return true;
                }
            }
            return false;
        }
        static bool IsBevel(IList<Contour> inner)
        {
            int innercount = inner.Count;
            for (int ii = 0; ii < innercount; ii++)
            {
                if (inner[ii].CutType != CutType.Complete)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sweeps the inner contours into rows or columns using the envelope arrays from
        /// SetContourEnvelopes, which must match contours index for index. GetLine always includes
        /// the contour that sets the extreme on the current side, so every pass uses at least one
        /// contour and the loop ends.
        /// </summary>
        IList<int> GetOrdering(IList<Contour> contours, bool spiral, int side, bool cw)
        {
            int ii;
            int length = 0;
            int N = contours.Count;
            IList<int> order = new List<int>();
            bool[] used = new bool[N];
            for (ii = 0; ii < N; ii++)
            {
                used[ii] = false;
            }


            while (length < N)
            {
                IList<Tuple<double, int>> line = GetLine(side, cw, used);
                int count = line.Count;
                for (ii = 0; ii < count; ii++)
                {
                    order.Add(line[ii].Item2);
                    used[line[ii].Item2] = true;
                }
                length += count;
                if (spiral)
                {
                    // Spiral: the side advances clockwise (top, right, bottom, left) when cw is
                    // set and counter-clockwise otherwise, since adding 3 modulo 4 steps back by
                    // one.
                    side = cw ? (side + 1) % 4 : (side + 3) % 4;
                }
                else
                {
                    // Scanline: the side stays fixed and only the direction within a row
                    // alternates, giving a back-and-forth sweep.
                    cw = !cw;
                }
            }
            
            // The spiral is collected from the outermost ring inwards; reversing it makes the
            // sequence end with the first ring taken.
            if (spiral)
            {
                int halfN = N / 2;
                for (ii = 0; ii < halfN; ii++)
                {
                    int saveii = order[ii];
                    order[ii] = order[N - 1 - ii];
                    order[N - 1 - ii] = saveii;
                }
            }
            return order;
        }

        /// <summary>
        /// Returns the next row (sides 0 and 2) or column (sides 1 and 3) of unused contours, each
        /// with its sort key, ordered along the row. The row is every unused contour that overlaps
        /// the most extreme one in the sweep direction. For the top side, these are the contours
        /// whose top lies above the bottom of the contour with the highest top.
        /// </summary>
        List<Tuple<double, int>> GetLine(int side, bool cw, bool[] used)
        {
            List<Tuple<double, int>> ret = new List<Tuple<double, int>>();
            // Small allowance so that a contour whose edge exactly meets the limit still joins the
            // row.
            double teeny = 1e-9;

            int ii;
            int N = used.Count();

            // Example for side 0: unused contours A spanning V 8 to 10, B spanning 7 to 9 and C
            // spanning 2 to 5. A has the highest top, so maxLo becomes 8 minus teeny. B joins
            // because its top, 9, is above that, and C waits for a later row.
            if (side == 0) // top
            {
                double max = -1e9;
                double maxLo = 0.0;
                for (ii = 0; ii < N; ii++)
                {
                    if (!used[ii])
                    {
                        if (VHi[ii] > max)
                        {
                            max = VHi[ii];
                            maxLo = VLo[ii];
                        }
                    }
                }
                maxLo -= teeny;
                for (ii = 0; ii < N; ii++)
                {
                    if (!used[ii])
                    {
                        if (VHi[ii] > maxLo)
                        {
                            // Rows are keyed by the U centre and columns by the V centre.
                            ret.Add(new Tuple<double, int>(Uavg[ii], ii));
                        }
                    }
                }
            }
            else if (side == 1) // right
            {
                double max = -1e9;
                double maxLo = 0.0;
                for (ii = 0; ii < N; ii++)
                {
                    if (!used[ii])
                    {
                        if (UHi[ii] > max)
                        {
                            max = UHi[ii];
                            maxLo = ULo[ii];
                        }
                    }
                }
                maxLo -= teeny;
                for (ii = 0; ii < N; ii++)
                {
                    if (!used[ii])
                    {
                        if (UHi[ii] > maxLo)
                        {
                            ret.Add(new Tuple<double, int>(Vavg[ii], ii));
                        }
                    }
                }
            }
            else if (side == 2) // bottom
            {
                double min = 1e9;
                double minHi = 0.0;
                for (ii = 0; ii < N; ii++)
                {
                    if (!used[ii])
                    {
                        if (VLo[ii] < min)
                        {
                            min = VLo[ii];
                            minHi = VHi[ii];
                        }
                    }
                }
                minHi += teeny;
                for (ii = 0; ii < N; ii++)
                {
                    if (!used[ii])
                    {
                        if (VLo[ii] < minHi)
                        {
                            ret.Add(new Tuple<double, int>(Uavg[ii], ii));
                        }
                    }
                }
            }
            else if (side == 3) // left
            {
                double min = 1e9;
                double minHi = 0.0;
                for (ii = 0; ii < N; ii++)
                {
                    if (!used[ii])
                    {
                        if (ULo[ii] < min)
                        {
                            min = ULo[ii];
                            minHi = UHi[ii];
                        }
                    }
                }
                minHi += teeny;
                for (ii = 0; ii < N; ii++)
                {
                    if (!used[ii])
                    {
                        if (ULo[ii] < minHi)
                        {
                            ret.Add(new Tuple<double, int>(Vavg[ii], ii));
                        }
                    }
                }
            }

            // The order is ascending when (side is top or left) equals cw. For example, side 0
            // with cw runs left to right along the top, and side 1 with cw runs top to bottom down
            // the right, both clockwise around the region.
            if ((side == 0 || side == 3) == cw)
            {
                ret.Sort(DoubleLT);
            }
            else
            {
                ret.Sort(DoubleGT);
            }
            return ret;
        }

        /// <summary>
        /// Orders the inner contours in rings of decreasing radius around the polar centre,
        /// starting each ring at the angle of the convex corner in slot corner of CCs. It then
        /// reverses the whole list so that the ring nearest the centre comes first.
        /// </summary>
        IList<int> GetOrderingPolar(IList<Contour> inner, IList<Contour> outer, int corner, bool cw)
        {
            // The side number selects a slot of CCs; from here on, corner is an index into the
            // outline of the single outer contour.
            corner = CCs[corner];
            if (corner < 0)
            {
                return null;
            }
            int ii;
            int length = 0;
            int N = inner.Count;
            int M = outer.Count;
            double Tmax;
            IList<int> order = new List<int>();
            bool[] used = new bool[N];
            for (ii = 0; ii < N; ii++)
            {
                used[ii] = false;
            }
            if (M == 1 && anyConvexCorners)
            {
                // Angle of that corner as seen from the polar centre; each ring starts nearest
                // this angle.
                Double2 pt = (Double2)outer[0].Outline[corner].StartPoint - center;
                Tmax = Math.Atan2(pt.Y, pt.X);
            }
            else
            {
                Tmax = Math.PI * (corner * .5 + 0.25);
            }
            while (length < N)
            {
                IList<Tuple<double, int>> ring = GetRing(Tmax, cw, used);
                int count = ring.Count;
                for (ii = 0; ii < count; ii++)
                {
                    order.Add(ring[ii].Item2);
                    used[ring[ii].Item2] = true;
                }
                length += count;
            }
            int halfN = N / 2;
            for (ii = 0; ii < halfN; ii++)
            {
                int saveii = order[ii];
                order[ii] = order[N - 1 - ii];
                order[N - 1 - ii] = saveii;
            }
            return order;
        }

        /// <summary>
        /// Takes the outermost ring of unused contours and sorts it by angle, starting next to
        /// Tmax. The ring holds the contours whose largest squared radius exceeds the smallest
        /// squared radius of the contour that reaches farthest out. RLo and RHi are squared radii,
        /// which keeps the comparisons valid without square roots.
        /// </summary>
        List<Tuple<double, int>> GetRing(double Tmax, bool cw, bool[] used)
        {
            List<Tuple<double, int>> ret = new List<Tuple<double, int>>();
            int ii;
            int N = used.Count();

            double max = -1e9;
            double maxLo = 0.0;
            for (ii = 0; ii < N; ii++)
            {
                if (!used[ii])
                {
                    if (RHi[ii] > max)
                    {
                        max = RHi[ii];
                        maxLo = RLo[ii];
                    }
                }
            }
            for (ii = 0; ii < N; ii++)
            {
                if (!used[ii])
                {
                    if (RHi[ii] > maxLo)
                    {
                        ret.Add(new Tuple<double, int>(TLo[ii], ii));
                    }
                }
            }
            int size = ret.Count;
            List<Tuple<double, int>> posRet = new List<Tuple<double, int>>();
            for (ii = 0; ii < size; ii++)
            {
                double Tlo = ret[ii].Item1;
                // Angles above Tmax are moved down by 2 pi, so every angle lies between Tmax - 2
                // pi and Tmax and a descending sort walks clockwise from Tmax.
                if (Tlo > Tmax)
                {
                    Tlo -= 2 * Math.PI;
                }
                posRet.Add(new Tuple<double, int>(Tlo, ret[ii].Item2));
            }
            posRet.Sort(DoubleGT);
            // The last contour is reached by going the other way round, just above Tmax - 2 pi. If
            // it is closer to Tmax than the first contour, it moves to the front. Example: Tmax
            // 1.0 with shifted angles 0.2, -1.5 and -5.0 gives gaps of 0.8 and -5.0 - (1.0 -
            // 6.283) = 0.283, so -5.0 starts the ring.
            if (Tmax - posRet[0].Item1 > posRet[size - 1].Item1 - (Tmax - 2 * Math.PI))
            {
                posRet.Insert(0, posRet[size - 1]);
                posRet.RemoveAt(size);
            }
            if (cw)
            {
                return posRet;
            }
            else
            {
                // Counter-clockwise keeps the starting contour and runs through the rest in
                // reverse, by increasing angle.
                List<Tuple<double, int>> ccRet = new List<Tuple<double, int>>();
                ccRet.Add(posRet[0]);
                for (ii = 1; ii < size; ii++)
                {
                    ccRet.Add(posRet[size - ii]);
                }
                return ccRet;
            }
        }

        /// <summary>
        /// Quad-tree order for the given start side; with cw set, the order is reversed.
        /// </summary>
        IList<int> GetOrderingQT(IList<Contour> inner, IList<Contour> outer, int side, bool cw, ref int status)
        {
            int ii;
            int innercount = inner.Count;
            int outercount = outer.Count;
            int halfcount = innercount / 2;
            int t;
            IList<int> order = ReorderByQuadTreeTop(inner, side, ref status);
            if (cw)
            {
                for (ii = 0; ii < halfcount; ii++)
                {
                    t = order[ii];
                    order[ii] = order[innercount - 1 - ii];
                    order[innercount - 1 - ii] = t;
                }
            }
            return order;
        }

        /// <summary>
        /// Sets intervalU and intervalV to the range of the contour centres (Uavg, Vavg), not of
        /// the full contour extents, so the most extreme centres lie on the edges of the quad-tree
        /// root box.
        /// </summary>
        void SetLeadsExtents(IList<Contour> contours)
        {
            int ii;
            int N = contours.Count;
            intervalU = new Interval();
            intervalV = new Interval();
            IList<Double2> leads = new List<Double2>();
            double u0 = 1e+6;
            double v0 = 1e+6;
            double u1 = -u0;
            double v1 = -v0;
            for (ii = 0; ii < N; ii++)
            {
                if (Uavg[ii] < u0) { u0 = Uavg[ii]; }
                if (Uavg[ii] > u1) { u1 = Uavg[ii]; }
                if (Vavg[ii] < v0) { v0 = Vavg[ii]; }
                if (Vavg[ii] > v1) { v1 = Vavg[ii]; }
            }
            intervalU = Interval.Create(u0, u1);
            intervalV = Interval.Create(v0, v1);
        }

        /// <summary>
        /// Splits a box at its midpoints into quadrants numbered clockwise from the top left: 0
        /// top-left, 1 top-right, 2 bottom-right and 3 bottom-left.
        /// </summary>
        static BoxUV[] QuadSubdivide(BoxUV uvBox)
        {
            Interval intervalU_0 = Interval.Create(uvBox.RangeU.Start, uvBox.RangeU.Start + (uvBox.RangeU.End - uvBox.RangeU.Start) / 2.0);
            Interval intervalU_1 = Interval.Create(uvBox.RangeU.Start + (uvBox.RangeU.End - uvBox.RangeU.Start) / 2.0, uvBox.RangeU.End);
            Interval intervalV_0 = Interval.Create(uvBox.RangeV.Start, uvBox.RangeV.Start + (uvBox.RangeV.End - uvBox.RangeV.Start) / 2.0);
            Interval intervalV_1 = Interval.Create(uvBox.RangeV.Start + (uvBox.RangeV.End - uvBox.RangeV.Start) / 2.0, uvBox.RangeV.End);
            BoxUV quad0 = BoxUV.Create(intervalU_0, intervalV_1);
            BoxUV quad1 = BoxUV.Create(intervalU_1, intervalV_1);
            BoxUV quad2 = BoxUV.Create(intervalU_1, intervalV_0);
            BoxUV quad3 = BoxUV.Create(intervalU_0, intervalV_0);
            return new BoxUV[] { quad0, quad1, quad2, quad3 };
        }

        /// <summary>
        /// Assigns each contour to a quadrant by its centre. The quadrants are tried in order from
        /// 0 to 3, so a centre on a shared edge goes to the first quadrant whose ContainsParam
        /// accepts it. A centre in none of them sets status to 0 and is placed in no list.
        /// </summary>
        void SortLeadsByBoxes(BoxUV box0, BoxUV box1, BoxUV box2, BoxUV box3,
            IList<Contour> contours, IList<int> order, IList<int> leads0, IList<int> leads1, IList<int> leads2, IList<int> leads3,
            ref int status)
        {
            int N = order.Count;
            for (int ii = 0; ii < N; ii++)
            {
                int orderii = order[ii];
                PointUV point = PointUV.Create(Uavg[orderii], Vavg[orderii]);
                if (box0.ContainsParam(point))
                {
                    leads0.Add(orderii);
                }
                else if (box1.ContainsParam(point))
                {
                    leads1.Add(orderii);
                }
                else if (box2.ContainsParam(point))
                {
                    leads2.Add(orderii);
                }
                else if (box3.ContainsParam(point))
                {
                    leads3.Add(orderii);
                }
                else
                {
                    DebugAssertFalse(ref status);
                }
            }
        }

        /// <summary>
        /// Recursively splits the box and joins the orders of the four children in the visiting
        /// order o. Each child receives its own quadrant order, derived from o, for the next level:
        /// the first child gets o0, o3, o2, o1, the middle two keep o, and the last gets o2, o1,
        /// o0, o3.
        /// </summary>
        int[] ReorderByQuadTree(BoxUV boxUV, int[] o, IList<Contour> contours, IList<int> order, int side, int level,
            ref int status)
        {
            // Stops when fewer than two contours remain or after ten levels, and returns the
            // contours in their incoming order.
            if (order.Count < 2 || level > 10)
                return order.ToArray();

            BoxUV[] sub = QuadSubdivide(boxUV);
            IList<int>[] sorted = new IList<int>[4];
            for (int ii = 0; ii < 4; ii++)
            {
                sorted[ii] = new List<int>();
            }
            SortLeadsByBoxes(sub[0], sub[1], sub[2], sub[3], contours, order, sorted[0], sorted[1], sorted[2], sorted[3], ref status);
            // The quadrant order "o" is rotated per recursive call
            int[][] lists = new int[4][];
            // Example for o = {0, 3, 2, 1}: the quadrants are visited top-left, bottom-left,
            // bottom-right, top-right. The first child's next order is {0, 1, 2, 3} and the last
            // child's is {2, 3, 0, 1}.
            lists[0] = ReorderByQuadTree(sub[o[0]], new int[] { o[0], o[3], o[2], o[1] }, contours, sorted[o[0]], side, level + 1, ref status);
            lists[1] = ReorderByQuadTree(sub[o[1]], new int[] { o[0], o[1], o[2], o[3] }, contours, sorted[o[1]], side, level + 1, ref status);
            lists[2] = ReorderByQuadTree(sub[o[2]], new int[] { o[0], o[1], o[2], o[3] }, contours, sorted[o[2]], side, level + 1, ref status);
            lists[3] = ReorderByQuadTree(sub[o[3]], new int[] { o[2], o[1], o[0], o[3] }, contours, sorted[o[3]], side, level + 1, ref status);

            IList<int> ret = new List<int>();
            for (int ii = 0; ii < 4; ii++)
            {
                foreach (int ll in lists[ii])
                {
                    ret.Add(ll);
                }
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Used when all centres share one coordinate, so quadrant splitting cannot separate them.
        /// It sorts by the X (horizontal true) or the Y of the first curve's start point. List.Sort
        /// is not stable, so contours with equal keys may come in any order.
        /// </summary>
        private static int[] ReorderLinear(IList<Contour> contours, bool horizontal)
        {
            // Create tuple representing the contour index with the appropriate start point coordinate
            var contourSorter = new List<Tuple<int, double>>();
            var contourCount = contours.Count;
            for (var index = 0; index < contourCount; index++)
            {
                contourSorter.Add(
                    new Tuple<int, double>(
                        index,
                        horizontal
                            ? contours[index].Outline[0].StartPoint.X
                            : contours[index].Outline[0].StartPoint.Y));
            }

            // Sort the list by the start point coordinate
            contourSorter.Sort(delegate(Tuple<int, double> a, Tuple<int, double> b) { return a.Item2.CompareTo(b.Item2); });

            // Convert the sort to an ordered array of indexes for return
            var newOrder = new List<int>();
            foreach (var contourOrder in contourSorter)
            {
                newOrder.Add(contourOrder.Item1);
            }

            return newOrder.ToArray();
        }

        /// <summary>
        /// Entry point of the quad-tree family. It keeps the input order for fewer than two
        /// contours or when all centres coincide, uses a linear sort when the centres spread along
        /// one axis only, and otherwise recurses from a start order chosen by side.
        /// </summary>
        int[] ReorderByQuadTreeTop(IList<Contour> contours, int side, ref int status)
        {
            int ii;
            int N = contours.Count;

            IList<int> order = new List<int>();
            for (ii = 0; ii < N; ii++)
                order.Add(ii);

            // Quick exit cases
            if (contours.Count < 2) { return order.ToArray(); }
            // Both spans being zero means every centre is the same point, so the input order is
            // kept.
            if (this.intervalU.Span == 0.0 && this.intervalV.Span == 0.0) { return order.ToArray(); }

            // Use a horizontal (left to right) sort
            if (this.intervalU.Span == 0.0) { return ReorderLinear(contours, false); }

            // Use vertical (bottom to top) sort
            if (this.intervalV.Span == 0.0) { return ReorderLinear(contours, true); }

            // Use the QuadTree algorithm to sort
            var uvBox = BoxUV.Create(intervalU, intervalV);
            const int o0 = 0;
            const int o1 = 1;
            const int o2 = 2;
            const int o3 = 3;
            // Side 0 starts at the top-left and goes down the left side first; side 1 starts at
            // the top-right, side 2 at the bottom-left going up, and side 3 at the top-left going
            // right.
            if (0 == side)
            {
                return ReorderByQuadTree(uvBox, new int[] { o0, o3, o2, o1 }, contours, order, side, 0, ref status);
            }
            if (1 == side)
            {
                return ReorderByQuadTree(uvBox, new int[] { o1, o0, o3, o2 }, contours, order, side, 0, ref status);
            }
            if (2 == side)
            {
                return ReorderByQuadTree(uvBox, new int[] { o3, o0, o1, o2 }, contours, order, side, 0, ref status);
            }
            if (3 == side)
            {
                return ReorderByQuadTree(uvBox, new int[] { o0, o1, o2, o3 }, contours, order, side, 0, ref status);
            }
            // A side outside 0 to 3 sets status to 0 and returns null.
            DebugAssertFalse(ref status);
            return null;
        }

        /// <summary>
        /// Chooses lead points for the inner contours in the order held in the first innercount
        /// slots, and fills the remaining slots of order with the outer contours. The inner lead
        /// points are chained backwards from the first outer contour, or from the last pair of
        /// inners when there is no outer. Each inner therefore starts at the point of its outline
        /// nearest the next contour's lead point.
        /// </summary>
        void SetLeadPoints(IList<Contour> inner, IList<Contour> outer, IList<Contour> scribes, bool moveLeads,
            int[] order, // in/out param
            Double2[] LPs)
        {
            int ii;
            int innercount = inner.Count;
            int outercount = outer.Count;
            int contourcount = innercount + outercount;
            int finalcontour = -1;
            int finalscribe = -1;
            // Fixed lead points: every contour keeps its own start point, and the outer contours
            // follow in index order.
            if (!moveLeads)
            {
                for (ii = 0; ii < innercount; ii++)
                {
                    SetLP(LPs, ii, (Double2)inner[ii].StartPoint);
                }
                for (ii = innercount; ii < contourcount; ii++)
                {
                    SetLP(LPs, ii, (Double2)outer[ii - innercount].StartPoint);
                    order[ii] = ii;
                }
                return;
            }
            double dist, mindist = 1e+9;
            Double2 LP1;
            Double2 LP01 = new Double2();
            Double2 point01 = new Double2();
            Double2 point10 = new Double2();
            // Case 1 first collects candidate lead points on the outer contours: the start of an
            // open outer, every convex corner, and, when no outer has any convex corner, two
            // points near each vertex.
            if (outercount > 0) // Case 1: there are outer contours
            {
                var points = new List<Tuple<Double2, int>>();
                for (ii = 0; ii < outercount; ii++)
                {
                    if (outer[ii].IsOpen)
                    {
                        points.Add(new Tuple<Double2, int>((Double2)outer[ii].Outline[0].StartPoint, ii));
                        continue;
                    }
                    int len = outer[ii].Outline.Count;
                    for (int jj = 0; jj < len; jj++)
                    {
                        if (outer[ii].Vertices[jj] == OutlineVertexType.Convex)
                        {
                            points.Add(new Tuple<Double2, int>((Double2)outer[ii].Outline[jj].StartPoint, ii));
                        }
                        else if (!anyConvexCorners)
                        {
                            int ll = (jj + len - 1) % len;
                            // The distance along the edges, lead length times clearance factor, is
                            // turned into a proportion of the curve. For lead length 2, factor
                            // 0.577 and a curve 10 long, this is 0.1154 from the start of the
                            // curve after the vertex. The same distance is measured back from the
                            // end of the curve before it.
                            points.Add(new Tuple<Double2, int>(
                                (Double2)outer[ii].Outline[jj].EvalProportion(contourLeadLengths[innercount + ii] * coTan[innercount + ii][jj] / outer[ii].Outline[jj].Length).Point, ii));
                            points.Add(new Tuple<Double2, int>((Double2)outer[ii].Outline[ll].EvalProportion(
                                1.0 - contourLeadLengths[innercount + ii] * coTan[innercount + ii][jj] / outer[ii].Outline[ll].Length).Point, ii));
                        }
                    }
                }
                // Each candidate is compared with the point of the last inner contour nearest to
                // it or, without inners, the nearest scribe end. The closest pair decides which
                // outer contour is cut first, and where.
                for (ii = 0; ii < points.Count; ii++)
                {
                    if (innercount > 0)
                    {
                        // An open inner ends its cut at its end point, so that point is used
                        // instead of a projection.
                        if (inner[order[innercount - 1]].IsOpen)
                        {
                            LP1 = (Double2)inner[order[innercount - 1]].EndPoint;
                        }
                        else
                        {
                            LP1 = NearestPoint(points[ii].Item1, inner[order[innercount - 1]]);
                        }
                    }
                    else if (scribes.Count > 0)
                    {
                        LP1 = NearestPoint(points[ii].Item1, scribes);
                    }
                    else
                    {
                        // With neither inners nor scribes the distance is 0, so the first
                        // candidate is taken.
                        LP1 = points[ii].Item1;
                    }

                    dist = (LP1 - points[ii].Item1).Magnitude();
                    if (dist < mindist)
                    {
                        mindist = dist;
                        finalcontour = ii;
                        point01 = LP1; // lead point of the last inner contour
                        point10 = points[ii].Item1; // lead point on the closest outer contour
                    }
                }
                // finalcontour is still -1 only if no candidate came closer than 1e+9. In that
                // case the closest point pairs between whole outlines are searched instead.
                if (finalcontour != -1)
                {
                    if (innercount > 0)
                    {
                        SetLP(LPs, order[innercount - 1], point01);
                    }
                    // From here on, finalcontour holds an outer contour index, not a candidate
                    // index.
                    finalcontour = points[finalcontour].Item2;
                    // The local index of an outer contour is innercount plus its position in
                    // outer.
                    order[innercount] = innercount + finalcontour;
                    SetLP(LPs, order[innercount], point10);
                }
                else
                {
                    for (ii = 0; ii < outercount; ii++)
                    {
                        Tuple<Double2, Double2> ptTup;
                        if (innercount > 0)
                        {
                            ptTup = NearestPoints(outer[ii], inner[order[innercount - 1]]);
                        }
                        else
                        {
                            ptTup = NearestPoints(outer[ii], scribes);
                        }
                        dist = (ptTup.Item1 - ptTup.Item2).Magnitude();
                        if (dist < mindist)
                        {
                            mindist = dist;
                            finalcontour = ii;
                            point01 = ptTup.Item2;
                            point10 = ptTup.Item1;
                        }
                    }

                    if (innercount > 0)
                    {
                        SetLP(LPs, order[innercount - 1], point01);
                    }
                    order[innercount] = innercount + finalcontour;
                    SetLP(LPs, order[innercount], point10);
                }
                // The remaining inners are walked from the second-to-last to the first. Each takes
                // the point nearest the lead point of the contour cut after it.
                if (innercount > 0)
                {
                    for (ii = innercount - 2; ii >= 0; ii--)
                    {
                        if (inner[order[ii]].IsOpen)
                        {
                            LP1 = (Double2)inner[order[ii]].EndPoint;
                        }
                        else
                        {
                            // Take the nearest point to the lead point of the next contour
                            LP1 = NearestPoint(LPs[order[ii + 1]], inner[order[ii]]);
                        }
                        SetLP(LPs, order[ii], LP1);
                    }
                }

                // Track which outer contours have been used
                bool[] used = new bool[outercount];
                for (ii = 0; ii < outercount; ii++)
                {
                    used[ii] = false;
                }
                // The first outer contour chosen above is excluded from the greedy pass.
                used[finalcontour] = true;


                // The other outer contours follow greedily, each taking its convex corner nearest
                // the previous lead point.
                for (ii = innercount + 1; ii < contourcount; ii++)
                {
                    finalscribe = -1;
                    mindist = 1e+9;
                    for (int jj = 0; jj < outercount; jj++)
                    {
                        if (!used[jj])
                        {
                            LP1 = NearestCorner(LPs[order[ii - 1]], outer[jj]);
                            dist = (LPs[order[ii - 1]] - LP1).Magnitude();
                            if (dist < mindist)
                            {
                                mindist = dist;
                                finalscribe = jj;
                                LP01 = LP1;
                            }
                        }
                    }
                    order[ii] = innercount + finalscribe;
                    SetLP(LPs, order[ii], LP01);
                    used[finalscribe] = true;
                }

                return;
            } // if (outercount > 0)

            // Case 2: without outer contours, the last two inners get the closest pair of points
            // between them, and earlier inners are chained backwards from there.
            if (innercount > 1) // Case 2: two or more inner contours and no outer contour
            {
                Tuple<Double2, Double2> lps0 = NearestPoints(inner[order[innercount - 1]], inner[order[innercount - 2]]);
                SetLP(LPs, order[innercount - 1], lps0.Item1);
                SetLP(LPs, order[innercount - 2], lps0.Item2);
                for (ii = innercount - 3; ii >= 0; ii--)
                {
                    if (inner[order[ii]].IsOpen)
                    {
                        LP1 = (Double2)inner[order[ii]].EndPoint;
                    }
                    else
                    {
                        LP1 = NearestPoint(LPs[order[ii + 1]], inner[order[ii]]);
                    }
                    SetLP(LPs, order[ii], LP1);
                }
                return;
            } // if(innercount > 1)

            // Case 3: only one inner contour and no outer contour
            if (innercount == 1)
            {
                // Case 3: a single inner keeps its start when it is open or there are no scribes.
                // Otherwise it starts at its point nearest a scribe end.
                if (inner[0].IsOpen || scribes.Count == 0)
                {
                    LP1 = (Double2)inner[0].StartPoint;
                }
                else
                {
                    LP1 = NearestPoints(inner[0], scribes).Item1;
                }
                SetLP(LPs, order[0], LP1);
            }
        } // void SetLeadPoints()

        /// <summary>
        /// Returns the convex corner of the contour nearest p. If no convex corner lies within
        /// 1e+6, it returns the nearest projected point instead. An open contour returns the start
        /// of its first curve.
        /// </summary>
        static Double2 NearestCorner(Double2 p, Contour contour)
        {
            if (contour.IsOpen)
            {
                return (Double2)contour.Outline[0].StartPoint;
            }
            int ii;
            int len = contour.Outline.Count;
            int ptr = -1;
            Double2[] points = new Double2[len];
            double dist, mindist = 1e+6;
            for (ii = 0; ii < len; ii++)
            {
                if (contour.Vertices[ii] == OutlineVertexType.Convex)
                {
                    points[ii] = (Double2)contour.Outline[ii].StartPoint;
                    dist = (points[ii] - p).Magnitude();
                    if (dist < mindist)
                    {
                        mindist = dist;
                        ptr = ii;
                    }
                }
            }
            if (ptr != -1)
            {
                return points[ptr];
            }
            else
            {
                return NearestPoint(p, contour);
            }
        }

        /// <summary>
        /// Projects p onto every curve of a closed contour and returns the closest projection. For
        /// an open contour it returns the start of its first curve without projecting.
        /// </summary>
        static Double2 NearestPoint(Double2 p, Contour contour)
        {
            if (contour.IsOpen)
            {
                return (Double2)contour.Outline[0].StartPoint;
            }
            int ii;
            int len = contour.Outline.Count;
            int ptr = -1;
            Double2[] points = new Double2[len];
            double dist, mindist = 1e+6;
            for (ii = 0; ii < len; ii++)
            {
                Tuple<Double2, double> ptTup = ProjectOnTrimmedCurve(p, contour.Outline[ii]);
                points[ii] = ptTup.Item1;
                dist = (points[ii] - p).Magnitude();
                if (dist < mindist)
                {
                    mindist = dist;
                    ptr = ii;
                }
            }
            return points[ptr];
        }

        /// <summary>
        /// Nearest end among all scribes, read through StartPoint and EndPoint so that reversal is
        /// honoured. On equal distances the earlier scribe, and its start, win.
        /// </summary>
        static Double2 NearestPoint(Double2 p, IList<Contour> scribes)
        {
            int ii;
            int N = scribes.Count;
            int ptr = -1;
            double dist, mindist = 1e+9;
            bool start = true;
            
            for (ii = 0; ii < N; ii++)
            {
                dist = (p - (Double2)scribes[ii].StartPoint).Magnitude();
                if (dist < mindist)
                {
                    mindist = dist;
                    ptr = ii;
                    start = true;
                }
                dist = (p - (Double2)scribes[ii].EndPoint).Magnitude();
                if (dist < mindist)
                {
                    mindist = dist;
                    ptr = ii;
                    start = false;
                }
            }
           
            if (start)
            {
                return (Double2)scribes[ptr].StartPoint;
            }
            else
            {
                return (Double2)scribes[ptr].EndPoint;
            }
            
        }

        /// <summary>
        /// Closest pair between two contours by alternating projection: starting from the start of
        /// contour1's first curve, each point is projected onto the other contour in turn. It stops
        /// after 100 rounds, or when a round shortens the gap by no more than imprEps, so the
        /// result depends on that starting point. Item1 lies on contour1 and Item2 on contour2.
        /// </summary>
        Tuple<Double2, Double2> NearestPoints(Contour contour1, Contour contour2)
        {
            int ii;
            int limit = 100;

            double previous_dist = 1e+6;
            Double2 point1 = (Double2)contour1.Outline[0].StartPoint;
            Double2 point2 = new Double2();

            for (ii = 0; ii < limit; ii++)
            {
                point2 = NearestPoint(point1, contour2);
                point1 = NearestPoint(point2, contour1);
                double dist = (point1 - point2).Magnitude();
                if (dist >= previous_dist - imprEps)
                {
                    break;
                }
                previous_dist = dist;
            }

            return new Tuple<Double2, Double2>(point1, point2);
        }

        /// <summary>
        /// Tries both ends of every scribe, projects each onto the contour and keeps the closest.
        /// Item1 is the point on the contour and Item2 the scribe end.
        /// </summary>
        static Tuple<Double2, Double2> NearestPoints(Contour contour, IList<Contour> scribes)
        {
            int ii;
            int N = scribes.Count;
            int ptr = -1;
            double dist, mindist = 1e+9;
            bool start = true;
            Double2 point;
            Double2 nearest = new Double2();
            for (ii = 0; ii < N; ii++)
            {
                point = NearestPoint((Double2)scribes[ii].StartPoint, contour);
                dist = (point - (Double2)scribes[ii].StartPoint).Magnitude();
                if (dist < mindist)
                {
                    mindist = dist;
                    ptr = ii;
                    start = true;
                    nearest = point;
                }
                point = NearestPoint((Double2)scribes[ii].EndPoint, contour);
                dist = (point - (Double2)scribes[ii].EndPoint).Magnitude();
                if (dist < mindist)
                {
                    mindist = dist;
                    ptr = ii;
                    start = false;
                    nearest = point;
                }
            }
            if (start)
            {
                return new Tuple<Double2, Double2>(nearest, (Double2)scribes[ptr].StartPoint);
            }
            return new Tuple<Double2, Double2>(nearest, (Double2)scribes[ptr].EndPoint);
        }

        static IList<Double2> GetContourPoints(Contour contour, int m)
        {
            // Sampling without trimming at corners.
            return GetContourPoints(contour, m, false);
        }

        /// <summary>
        /// Samples a contour at roughly equal spacing. The spacing is the total length divided by
        /// m. Each curve gets floor(length / spacing) + 1 intervals sampled at both ends, so joints
        /// appear twice and more than m points come back. Example: total length 10 with m = 4 gives
        /// spacing 2.5, and a curve 6 long gets 3 intervals, sampled at proportions 0, 1/3, 2/3 and
        /// 1.
        /// </summary>
        static IList<Double2> GetContourPoints(Contour contour, int m, bool avoidCorners)
        {
            IList<Double2> points = new List<Double2>();
            int ii, jj;
            double length = 0.0;
            int curveCount = contour.Outline.Count;
            ITrimmedCurve curve;

            for (ii = 0; ii < curveCount; ii++)
            {
                curve = contour.Outline.ElementAt(ii);
                length += curve.Length;
            }
            double m_eps = length / m;
            double n_calcs;
            double par0;
            double par1;
            double delta;
            for (ii = 0; ii < curveCount; ii++)
            {
                curve = contour.Outline.ElementAt(ii);
                n_calcs = Math.Floor(curve.Length / m_eps) + 1;
                // With avoidCorners set, a curve whose start meets the previous curve at an angle
                // is sampled only from the lead length onwards. Its end is trimmed in the same way
                // at an angled joint with the next curve.
                if (avoidCorners && !curve.EvalProportion(0).Tangent.IsParallel(contour.Outline[(ii + curveCount - 1) % curveCount].EvalProportion(1).Tangent))
                {
                    par0 = contour.LeadLength / curve.Length;
                }
                else
                {
                    par0 = 0.0;
                }
                if (avoidCorners && !curve.EvalProportion(1).Tangent.IsParallel(contour.Outline[(ii + 1) % curveCount].EvalProportion(0).Tangent))
                {
                    par1 = (1.0 - contour.LeadLength / curve.Length);
                }
                else
                {
                    par1 = 1.0;
                }
                delta = (par1 - par0) / n_calcs;
                for (jj = 0; jj <= n_calcs; jj++)
                {
                    points.Add((Double2)curve.EvalProportion(par0 + delta * jj).Point);
                }
            }
            return points;
        }

        /// <summary>
        /// Start point of every curve, one per vertex.
        /// </summary>
        static IList<Double2> GetCornerPoints(Contour contour)
        {
            IList<Double2> points = new List<Double2>();
            {
                int ii;
                int limit = contour.Outline.Count;
                for (ii = 0; ii < limit; ii++)
                {
                    points.Add((Double2)contour.Outline[ii].StartPoint);
                }
            }
            return points;
        }

        /// <summary>
        /// Axis-aligned bounds of 100-point samples of each inner contour, stored by inner index.
        /// Uavg and Vavg are the centres of those boxes, not of the outlines themselves.
        /// </summary>
        void SetContourEnvelopes(IList<Contour> contours)
        {
            int ii;
            int N = contours.Count;
            ULo = new double[N];
            UHi = new double[N];
            VLo = new double[N];
            VHi = new double[N];
            Uavg = new double[N];
            Vavg = new double[N];
            for (ii = 0; ii < N; ii++)
            {
                IList<Double2> points = GetContourPoints(contours[ii], 100);
                int jj;
                int points_count = points.Count;
                double minX, minY, maxX, maxY;
                minX = minY = 1e+9;
                maxX = maxY = -1e+9;
                for (jj = 0; jj < points_count; jj++)
                {
                    if (points[jj].X < minX)
                    {
                        minX = points[jj].X;
                    }
                    if (points[jj].X > maxX)
                    {
                        maxX = points[jj].X;
                    }
                    if (points[jj].Y < minY)
                    {
                        minY = points[jj].Y;
                    }
                    if (points[jj].Y > maxY)
                    {
                        maxY = points[jj].Y;
                    }
                }
                ULo[ii] = minX;
                UHi[ii] = maxX;
                VLo[ii] = minY;
                VHi[ii] = maxY;
                Uavg[ii] = (minX + maxX) / 2.0;
                Vavg[ii] = (minY + maxY) / 2.0;
            }
        }

        /// <summary>
        /// Mean of the first 100 samples. GetContourPoints returns more than m points, so every
        /// index used here is in range.
        /// </summary>
        static Double2 GetContourAverage(Contour contour)
        {
            int ii;
            int limit = 100;
            IList<Double2> points = GetContourPoints(contour, limit);
            double sumu = 0.0;
            double sumv = 0.0;
            for (ii = 0; ii < limit; ii++)
            {
                sumu += points[ii].X;
                sumv += points[ii].Y;
            }
            return new Double2(sumu / limit, sumv / limit);
        }

        /// <summary>
        /// Exhaustive search for the shortest open path that visits every point once, with free
        /// start and end. The pairwise distance table is filled symmetrically once and shared by
        /// every branch of LoopOverPerms.
        /// </summary>
        static int[] GetShortestPath(IList<Double2> points)
        {
            int N = points.Count;
            if (N == 1)
            {
                int[] retOne = new int[1];
                retOne[0] = 0;
                return retOne;
            }

            double[,] distances = new double[N, N];
            int[] path = new int[N];
            for (int ii = 0; ii < N; ii++)
            {
                for (int jj = ii + 1; jj < N; jj++)
                {
                    distances[jj, ii] = distances[ii, jj] = (points[ii] - points[jj]).Magnitude();
                }
            }
            double minS = 1e+9;

            IList<int> doneFirst = new List<int>();
            IList<int> leftoverFirst = new List<int>();
            for (int ii = 0; ii < N; ++ii)
            {
                leftoverFirst.Add(ii);
            }
            LoopOverPerms(doneFirst, leftoverFirst, distances, path, ref minS);
            return path;
        }

        /// <summary>
        /// Runs a nearest-neighbour path from every point in turn and keeps the shortest, which
        /// takes about N cubed distance lookups.
        /// </summary>
        static int[] GetGreedyPath(IList<Double2> points)
        {
            int N = points.Count;
            double dist;
            int ptr = -1;
            double[,] distances = new double[N, N];
            int[] path = new int[N];
            for (int ii = 0; ii < N; ii++)
            {
                int jj = ii + 1;
                for (; jj < N; jj++)
                {
                    distances[jj, ii] = distances[ii, jj] = (points[ii] - points[jj]).Magnitude();
                }
            }

            int[] minPath = new int[N];
            double minLength = 1e+9;
            for (int ii = 0; ii < N; ii++) // try each point as the start of a nearest-neighbour path
            {
                double length = 0.0;
                IList<int> done = new List<int>();
                IList<int> next = new List<int>();
                int jj;
                for (jj = 0; jj < N; jj++)
                {
                    if (jj != ii)
                    {
                        next.Add(jj);
                    }
                }
                done.Add(ii);
                while (next.Count > 0)
                {
                    double minDist = 1e+9;
                    for (int kk = 0; kk < next.Count; kk++)
                    {
                        dist = distances[done[done.Count - 1], next[kk]];
                        if (dist < minDist)
                        {
                            minDist = dist;
                            ptr = kk;
                        }
                    }
                    length += minDist;
                    done.Add(next[ptr]);
                    next.RemoveAt(ptr);
                }
                if (length < minLength)
                {
                    minLength = length;
                    for (jj = 0; jj < N; jj++)
                    {
                        minPath[jj] = done[jj];
                    }
                }
            }
            return minPath;
        }

        /// <summary>
        /// Recursively extends done with each point of left. When a single point remains, it adds
        /// the final leg and records the permutation if its total is below the best so far. There
        /// is no pruning, so all N! orders are evaluated.
        /// </summary>
        static void LoopOverPerms(IList<int> done, IList<int> left, double[,] distances, int[] minPerm, ref double minLength)
        {
            // done: the points already placed on the path
            // left: the points still to be placed

            int ii, jj;
            int donecount = done.Count;
            int leftcount = left.Count;

            if (leftcount == 1)
            {
                double length = 0.0;
                for (ii = 1; ii < donecount; ii++)
                {
                    length += distances[done[ii - 1], done[ii]];
                }
                length += distances[done[donecount - 1], left[0]];
                if (length < minLength)
                {
                    minLength = length;
                    for (ii = 0; ii < donecount; ii++)
                    {
                        minPerm[ii] = done[ii];
                    }
                    minPerm[donecount] = left[0];
                }
                return;
            }

            IList<int> doneNew = new List<int>();
            IList<int> leftNew = new List<int>();

            for (ii = 0; ii < leftcount; ii++)
            {
                doneNew.Clear();
                leftNew.Clear();
                for (jj = 0; jj < donecount; jj++)
                {
                    doneNew.Add(done[jj]);
                }
                doneNew.Add(left[ii]);
                for (jj = 0; jj < leftcount; jj++)
                {
                    if (jj != ii)
                    {
                        leftNew.Add(left[jj]);
                    }
                }
                LoopOverPerms(doneNew, leftNew, distances, minPerm, ref minLength);
            }
        }

        /// <summary>
        /// Ascending by Item1; used for candidate lengths and for row sort keys.
        /// </summary>
        static int DoubleLT(Tuple<double, int> a, Tuple<double, int> b)
        {
            return a.Item1.CompareTo(b.Item1);
        }
        /// <summary>
        /// Descending by Item1.
        /// </summary>
        static int DoubleGT(Tuple<double, int> a, Tuple<double, int> b)
        {
            return b.Item1.CompareTo(a.Item1);
        }
        static int IntLT(int a, int b)
        {
            return a.CompareTo(b);
        }
        /// <summary>
        /// Ascending by Item2, the projection along the segment, for the collinear case in
        /// IntersectCurveAndSegment.
        /// </summary>
        static int DoubleLT(Tuple<Double2, double, int> a, Tuple<Double2, double, int> b)
        {
            return a.Item2.CompareTo(b.Item2);
        }

        /// <summary>
        /// Range of the inner contour centres, set by SetLeadsExtents and used as the quad-tree
        /// root box.
        /// </summary>
        Interval intervalU;
        Interval intervalV;

        /// <summary>
        /// Bounds and centres of each inner contour, set by SetContourEnvelopes and read by
        /// GetLine, SetLeadsExtents and SortLeadsByBoxes.
        /// </summary>
        double[] ULo;
        double[] UHi;
        double[] VLo;
        double[] VHi;
        double[] Uavg;
        double[] Vavg;

        /// <summary>
        /// Polar centre of the group's inner contours, set by SetContourPolarEnvelopes.
        /// </summary>
        Double2 center;
        /// <summary>
        /// Smallest and largest squared distance from center for each inner contour.
        /// </summary>
        double[] RLo;
        double[] RHi;
        /// <summary>
        /// Angular range of each inner contour in radians; TLo is the sort key for rings.
        /// </summary>
        double[] TLo;
        double[] THi;

        /// <summary>
        /// Computes the polar data for the round spiral. It first finds the centre of the bounding
        /// box of coarse samples of all inner contours, then each inner's squared radius range and
        /// angle range. Finally it finds up to four convex corners of a single outer contour that
        /// lie nearest that centre.
        /// </summary>
        void SetContourPolarEnvelopes(IList<Contour> inner, IList<Contour> outer)
        {
            IList<IList<Double2>> points = new List<IList<Double2>>();
            int ii, jj, kk;
            int innercount = inner.Count;

            RLo = new double[innercount];
            RHi = new double[innercount];
            TLo = new double[innercount];
            THi = new double[innercount];
            double xmin, ymin, xmax, ymax;
            xmin = ymin = 1e+9;
            xmax = ymax = -1e+9;
            for (ii = 0; ii < innercount; ++ii)
            {
                // m = 4 gives a coarse sample with only a few points per curve.
                IList<Double2> ctrPts = GetContourPoints(inner[ii], 4);
                points.Add(ctrPts);
                int pscount = ctrPts.Count;
                for (jj = 0; jj < pscount; ++jj)
                {
                    if (ctrPts[jj].X < xmin)
                    {
                        xmin = ctrPts[jj].X;
                    }
                    if (ctrPts[jj].X > xmax)
                    {
                        xmax = ctrPts[jj].X;
                    }
                    if (ctrPts[jj].Y < ymin)
                    {
                        ymin = ctrPts[jj].Y;
                    }
                    if (ctrPts[jj].Y > ymax)
                    {
                        ymax = ctrPts[jj].Y;
                    }
                }
            }
            center = new Double2((xmin + xmax) / 2.0, (ymin + ymax) / 2.0);

            for (ii = 0; ii < innercount; ++ii)
            {
                int ct = points[ii].Count;
                double rmin = 1e+9;
                double rmax = 0.0;
                double lomin = -4.0;
                double start, amost, apost;
                start = 4.0;
                amost = -4.0;
                apost = 4.0;
                for (jj = 0; jj < ct; ++jj)
                {
                    Double2 pt = points[ii][jj] - center;
                    double rr = pt.X * pt.X + pt.Y * pt.Y;
                    double theta = Math.Atan2(pt.Y, pt.X);
                    if (rr < rmin)
                    {
                        rmin = rr;
                    }
                    if (rr > rmax)
                    {
                        rmax = rr;
                    }
                    if (theta < start)
                    {
                        start = theta;
                    }
                    if (theta > amost)
                    {
                        amost = theta;
                    }
                    // apost tracks the smallest positive angle and lomin the largest negative one;
                    // together they form the range used when a contour straddles the negative
                    // x-axis.
                    if (theta > 0 && theta < apost)
                    {
                        apost = theta;
                    }
                    if (theta < 0 && theta > lomin)
                    {
                        lomin = theta;
                    }
                }
                RLo[ii] = rmin;
                RHi[ii] = rmax;

                // If the angular sweep is small enough, use it directly; otherwise the contour
                // straddles the +/- pi boundary and the complementary angles are used.
                if (amost - start < 1.75 * Math.PI)
                {
                    // Example: samples at 3.0 and -3.0 radians spread over 6.0, which is more than
                    // 1.75 pi (about 5.50), so TLo becomes 3.0 and THi becomes -3.0.
                    TLo[ii] = start;
                    THi[ii] = amost;
                }
                else
                {
                    TLo[ii] = apost;
                    THi[ii] = lomin;
                }
            }

            // Empty slots stay -1. They are filled only for a single outer contour with a convex
            // corner, which is also the only case in which ReorderFunc1 lets the polar family run.
            CCs = new int[4];
            CCs[0] = CCs[1] = CCs[2] = CCs[3] = -1;
            double[] mincc = new double[4];
            mincc[0] = mincc[1] = mincc[2] = mincc[3] = 1e+9;
            if (outer.Count == 1 && anyConvexCorners)
            {
                jj = 0;
                int len = outer[jj].Outline.Count;
                for (kk = 0; kk < len; kk++)
                {
                    if (outer[jj].Vertices[kk] == OutlineVertexType.Convex)
                    {
                        double dist = ((Double2)outer[jj].Outline[kk].StartPoint - center).Magnitude();
                        ii = 0;
                        // Inserts into a list kept sorted by distance and drops the farthest entry
                        // when all four slots are full. Distances 5, 3 and 4 arrive as [5], then
                        // [3, 5], then [3, 4, 5].
                        for (; ii < 4; ii++)
                        {
                            if (dist < mincc[ii])
                            {
                                break;
                            }
                        }
                        if (ii < 4)
                        {
                            for (int ll = 3; ll > ii; ll--)
                            {
                                mincc[ll] = mincc[ll - 1];
                                CCs[ll] = CCs[ll - 1];
                            }
                            mincc[ii] = dist;
                            CCs[ii] = kk;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unit vectors from each point to the next, with the last one pointing back to the first;
        /// a step of zero length stays the zero vector.
        /// </summary>
        static Double2[] UnitDifferences(IList<Double2> points)
        {
            int ii;
            int jj;
            int len = points.Count;
            double magnitude;
            Double2[] unit = new Double2[len];
            jj = 0;
            for (ii = 1; ii < len; ii++)
            {
                unit[jj] = new Double2(points[ii].X - points[jj].X, points[ii].Y - points[jj].Y);
                magnitude = unit[jj].Magnitude();
                if (magnitude > 0)
                {
                    unit[jj] /= magnitude;
                }
                jj++;
            }
            unit[len - 1] = new Double2(points[0].X - points[len - 1].X, points[0].Y - points[len - 1].Y);
            magnitude = unit[len - 1].Magnitude();
            if (magnitude > 0)
            {
                unit[len - 1] /= magnitude;
            }
            return unit;
        }

        static void PrintContours(IList<Contour> inner, IList<Contour> outer, int[] order)
        {
            int innercount = inner.Count;
            int outercount = outer.Count;
            int contourcount = innercount + outercount;
            int ii;
            int jj;
            for (ii = 0; ii < contourcount; ii++)
            {
                jj = order[ii];
                if (jj >= innercount)
                {
                    Contour contour = outer[jj - innercount];          
                }
                else
                {
                    Contour contour = inner[jj];
                }
            }
        }

        /// <summary>
        /// Refinement used when lead points may move. It runs up to ten rounds of FixPath1,
        /// FixPath2a, FixPath2b and FixPath2c, stopping once a whole round shortens the path by no
        /// more than imprEps. It then runs FixPath3, FixPath4 and, for bevel layouts, FixBevelEnd.
        /// This happens before AddScribes, so order holds unshifted local indices and GetLength
        /// without an offset fits.
        /// </summary>
        void FixPath(Info orderingInfo, IList<Contour> inner, IList<Contour> outer, IList<IList<CurveData>> curves, int[] order, Double2[] LPs, ref int status)
        {
            int ii;
            int maxIter = 10;
            double current;
            double last;
            double previous = 1e+6;
            double teeny = Accuracy.LinearResolution;
            previous = GetLength(order, LPs);
            for (ii = 0; ii < maxIter; ii++)
            {                
                FixPath1(inner, outer, curves, order, LPs, ref status);
                current = GetLength(order, LPs);
                // A step that lengthens the path by more than LinearResolution marks the candidate
                // as failed through status, but the refinement goes on.
                if (current > previous + teeny)
                {
                    DebugAssertFalse(ref status);
                }
                FixPath2a(inner, outer, order, LPs);
                last = current;
                current = GetLength(order, LPs);
                if (current > last + teeny)
                {
                    DebugAssertFalse(ref status);
                }
                FixPath2b(inner, outer, order, LPs);
                last = current;
                current = GetLength(order, LPs);
                if (current > last + teeny)
                {
                    DebugAssertFalse(ref status);
                }
                FixPath2c(inner, outer, curves, order, LPs);
                last = current;
                current = GetLength(order, LPs);
                if (current > last + teeny)
                {
                    DebugAssertFalse(ref status);
                }
                if (current >= previous - imprEps) // stop when there is no further improvement
                {
                    break;
                }
                previous = current;
            }

            FixPath3(inner, outer, curves, order, LPs, ref status);
            FixPath4(inner, outer, curves, order, LPs, ref status);
            if (IsBevel(inner,outer))
            {
                FixBevelEnd(orderingInfo, inner, outer, curves, order, LPs, ref status);
            }
        }

        /// <summary>
        /// Refinement with fixed lead points: it alternates the uncrossing of FixPath2a with the
        /// permutation and swap tests of FixPath2bDML for at most ten rounds.
        /// </summary>
        void FixPathDML(IList<Contour> inner, IList<Contour> outer, int[] order, Double2[] LPs, ref int status)
        {
            if (order.Count() < 2)
            {
                return;
            }

            int ii;
            int maxIter = 10;
            double current;
            double last;
            double previous = 1e+6;
            double teeny = Accuracy.LinearResolution;
            previous = GetLength(order, LPs);
            for (ii = 0; ii < maxIter; ii++)
            {               
                FixPath2a(inner, outer, order, LPs);
                current = GetLength(order, LPs);
                if (current > previous + teeny)
                {
                    DebugAssertFalse(ref status);
                }
                FixPath2bDML(inner, outer, order, LPs);
                last = current;
                current = GetLength(order, LPs);
                if (current > last + teeny)
                {
                    DebugAssertFalse(ref status);
                }
                if (current >= previous - imprEps)
                {
                    break;
                }
                previous = current;
            }
        }

        // Rebuilds the order of the inner contours by following the hits of the
        // current path against the inner contours.
        void FixPath1(IList<Contour> inner, IList<Contour> outer, IList<IList<CurveData>> curves, int[] order, Double2[] LPs, ref int status)
        {
            int ii;
            int jj;
            int kk;
            int innercount = inner.Count;
            int outercount = outer.Count;
            int cc;
            int rr;
            int szz;
            int by;
            double u;
            double v;
            double fv;
            double gv;
            double length = 1e+6;
            double s;
            double t;
            double teeny = 1e-8;
            // dlist is reused by every IntersectCurveAndSegment call, which clears it first, so
            // hits are copied out before the next call.
            IList<Tuple<Double2, double, double>> dlist = new List<Tuple<Double2, double, double>>();
            Double2 dir;
            IList<Contour> contours = new List<Contour>();
            for (ii = 0; ii < innercount; ii++)
            {
                contours.Add(inner[ii]);
            }
            for (ii = 0; ii < outercount; ii++)
            {
                contours.Add(outer[ii]);
            }

            // path holds pairs of contour index and lead point in cutting order, for every contour
            // of the group.
            IList<Tuple<int, Double2>> path = new List<Tuple<int, Double2>>();
            cc = innercount + outercount;
            for (ii = 0; ii < cc; ii++)
            {
                path.Add(new Tuple<int, Double2>(order[ii], LPs[order[ii]])); // Gets path of all points in order of traversal
            }
            // cc counts the positions being refined: all inners, plus the first outer contour when
            // there is one.
            cc = outercount > 0 ? innercount + 1 : innercount;
            t = GetLength(path);
            IList<Tuple<int, int, Double2, double, double>> triadList;
            rr = 0;
            while (true)
            {
                rr++;
                triadList = new List<Tuple<int, int, Double2, double, double>>();
                // For each move between consecutive path points, every crossing with an inner
                // contour is collected and sorted along the move. triadList thus becomes the
                // sequence of inner contours that the path passes over.
                for (ii = 0; ii < cc - 1; ii++)
                {
                    u = path[ii].Item2.X;
                    v = path[ii].Item2.Y;
                    fv = path[ii + 1].Item2.X;
                    gv = path[ii + 1].Item2.Y;
                    dir = new Double2(fv - u, gv - v);
                    length = dir.Magnitude();
                    if (length < teeny) // same point, nothing to intersect
                    {
                        continue;
                    }
                    dir /= length;
                    IList<Tuple<int, int, Double2, double, double>> tempList = new List<Tuple<int, int, Double2, double, double>>();

                    for (jj = 0; jj < innercount; jj++)
                    {
                        szz = contours[jj].Outline.Count;
                        for (kk = 0; kk < szz; kk++)
                        {
                            IntersectCurveAndSegment(curves[jj][kk], path[ii].Item2, path[ii + 1].Item2, dlist);
                            foreach (Tuple<Double2, double, double> point in dlist)
                            {
                                // Tuple fields: inner index, curve index, hit point, position of
                                // the hit projected on the move direction (the sort key), and
                                // proportional distance along the move.
                                tempList.Add(new Tuple<int, int, Double2, double, double>(jj, kk, point.Item1, point.Item1.X * dir.X + point.Item1.Y * dir.Y, point.Item3));
                            }
                        }
                    }
                    szz = tempList.Count;
                    if (szz < 1)
                    {
                        // Lead points lie on their contours, so each move is expected to touch at
                        // least one inner curve; no hit at all marks the candidate as failed.
                        DebugAssertFalse(ref status);
                    }

                    // Sort the hits along the segment direction
                    tempList = SortHitPoints(tempList);
                    for (jj = 0; jj < szz; ++jj)
                    {
                        triadList.Add(tempList[jj]); 
                    }
                }
                by = triadList.Count;
                // Drops the earlier of two consecutive hits on the same contour at the same point,
                // which occurs where one move starts at the point where the previous one ended.
                for (jj = 1; jj < by; jj++)
                {
                    if (triadList[jj].Item1 == triadList[jj - 1].Item1)
                    {
                        if ((triadList[jj].Item3 - triadList[jj - 1].Item3).Magnitude() < 1e-9)
                        {
                            triadList.RemoveAt(jj - 1);
                            by--;
                        }
                    }
                }
                by = triadList.Count;
                if (by < 2)
                {
                    break;
                }

                IList<Tuple<double, int>>[] which = new IList<Tuple<double, int>>[innercount];
                for (ii = 0; ii < innercount; ii++)
                {
                    which[ii] = new List<Tuple<double, int>>();
                }

                // A cost of keeping each hit is collected for its contour. The first hit costs its
                // distance to the second hit.
                which[triadList[0].Item1].Add(new Tuple<double, int>((triadList[0].Item3 - triadList[1].Item3).Magnitude(), 0));
                szz = outercount > 0 ? by - 1 : by - 2;
                for (jj = 1; jj < szz; jj++)
                {
                    // An interior hit costs the detour a + b - c through it. For hits at (0,0),
                    // (1,1) and (2,0) that is 1.414 + 1.414 - 2 = 0.828.
                    which[triadList[jj].Item1].Add(new Tuple<double, int>((triadList[jj - 1].Item3 - triadList[jj].Item3).Magnitude() +
                (triadList[jj].Item3 - triadList[jj + 1].Item3).Magnitude() -
                (triadList[jj - 1].Item3 - triadList[jj + 1].Item3).Magnitude(), jj));
                }
                // With an outer contour, the last hit compares going through it to the outer's
                // path point against going straight to the outer's corner nearest the hit before
                // it. Without an outer, the second-to-last hit is measured against the nearest
                // point of the last contour.
                if (by >= 3)
                {
                    if (outercount > 0)
                    {
                        Double2 pt = NearestCorner(triadList[by - 2].Item3, contours[order[innercount]]);
                        which[triadList[by - 1].Item1].Add(new Tuple<double, int>((triadList[by - 2].Item3 - triadList[by - 1].Item3).Magnitude() +
                    (triadList[by - 1].Item3 - path[innercount].Item2).Magnitude() -
                    (triadList[by - 2].Item3 - pt).Magnitude(), by - 1));
                    }
                    else
                    {
                        Double2 pt = NearestPoint(triadList[by - 3].Item3, contours[order[innercount - 1]]);
                        which[triadList[by - 2].Item1].Add(new Tuple<double, int>((triadList[by - 3].Item3 - triadList[by - 2].Item3).Magnitude() +
                    (triadList[by - 2].Item3 - triadList[by - 1].Item3).Magnitude() -
                    (triadList[by - 3].Item3 - pt).Magnitude(), by - 2));
                    }
                }
                // Without outer contours the final hit costs its distance to the hit before it.
                if (outercount == 0)
                {
                    which[triadList[by - 1].Item1].Add(new Tuple<double, int>((triadList[by - 1].Item3 - triadList[by - 2].Item3).Magnitude(), by - 1));
                }
                // Each inner contour keeps its cheapest hit. A contour without any cost entry
                // falls back to its first hit, and a contour that was never hit marks failure.
                List<int> whichUsed = new List<int>();
                for (ii = 0; ii < innercount; ii++)
                {
                    szz = which[ii].Count;
                    double minMoveSave = 1e+9;
                    kk = -1;
                    for (jj = 0; jj < szz; jj++)
                    {
                        if (which[ii][jj].Item1 < minMoveSave)
                        {
                            minMoveSave = which[ii][jj].Item1;
                            kk = jj;
                        }
                    }
                    if (kk >= 0)
                    {
                        whichUsed.Add(which[ii][kk].Item2);
                    }
                    else
                    {
                        for (jj = 0; jj < by; jj++)
                        {
                            if (triadList[jj].Item1 == ii)
                            {
                                whichUsed.Add(jj);
                                break;
                            }
                        }
                        if (jj == by)
                        {
                            DebugAssertFalse(ref status);
                        }
                    }
                }
                // Sorting the kept hit positions restores their order along the path, which gives
                // the new visiting order.
                whichUsed.Sort(IntLT);
                path = new List<Tuple<int, Double2>>();
                for (ii = 0; ii < cc - 1; ii++)
                {
                    path.Add(new Tuple<int, Double2>(triadList[whichUsed[ii]].Item1, triadList[whichUsed[ii]].Item3));
                }
                // The path ends at the first outer contour's nearest corner or, without outers, at
                // the last kept inner's nearest point.
                int te = outercount > 0 ? order[cc - 1] : triadList[whichUsed[cc - 1]].Item1;
                path.Add(new Tuple<int, Double2>(
                    te,
                    outercount > 0 ? NearestCorner(path[cc - 2].Item2, contours[te]) : NearestPoint(path[cc - 2].Item2, contours[te])));
                s = GetLength(path);
                // Stops when the rebuilt path is not shorter by more than imprEps, or after 1000
                // rounds.
                if (rr > 1000 || s >= t - imprEps)
                {
                    break;
                }
                t = s;
            }
            by = triadList.Count;
            bool[] tf = new bool[cc];
            for (ii = 0; ii < cc; ii++)
            {
                tf[ii] = false;
            }
            IList<int> ordUsed = new List<int>();
            IList<Double2> ptUsed = new List<Double2>();
            // The final order comes from the last triadList. Scanning it from the end, each
            // contour's last hit becomes its lead point, and reversing the scan gives the forward
            // order.
            for (jj = by - 1; jj >= 0; jj--)
            {
                ii = triadList[jj].Item1;
                if (!tf[ii])
                {
                    tf[ii] = true;
                    ordUsed.Add(ii);
                    ptUsed.Add(triadList[jj].Item3);
                }
            }
            for (ii = 0; ii < innercount; ii++)
            {
                if (!tf[ii])
                {
                    DebugAssertFalse(ref status);
                }
                order[ii] = ordUsed[innercount - 1 - ii];
                SetLP(LPs, order[ii], ptUsed[innercount - 1 - ii]);
            }
            // Without outer contours, the last lead point moves to the point of its contour
            // nearest the previous lead point.
            if (outercount == 0)
            {
                SetLP(LPs, order[cc - 1], NearestPoint(LPs[order[cc - 2]], contours[order[cc - 1]]));
            }
            else if (outercount == 1)
            {
                for (ii = Math.Max(0, 2 - cc); ii < outercount; ii++)
                {
                    SetLP(LPs, order[cc - 1 + ii], NearestCorner(LPs[order[cc - 2 + ii]], contours[order[cc - 1 + ii]]));
                }
            }
        }


        // Removes crossings between moves by reversing the part of the order between them.
        static void FixPath2a(IList<Contour> inner, IList<Contour> outer, int[] order, Double2[] LPs)
        {
            // Uncrossing step: when the move from position ii to ii+1 strictly crosses a later
            // move from jj to jj+1, positions ii+1 to jj are reversed. This replaces the two
            // crossing moves with ii to jj and ii+1 to jj+1, which by the triangle inequality are
            // no longer than before. Lead points are not moved.
            int ii, jj, kk, half;
            int innercount = inner.Count;
            int outercount = outer.Count;
            int cc = outercount > 0 ? innercount + 1 : innercount;
            int temp;
            double u1, v1, u2, v2, u3, v3, u4, v4, v12mag, v34mag;
            double startval = 0.0, endval = 0.0;
            double teeny = 1e-09;
            Double2 vector, diffvector;
            IList<Contour> contours = new List<Contour>();
            for (ii = 0; ii < innercount; ii++)
            {
                contours.Add(inner[ii]);
            }
            for (ii = 0; ii < outercount; ii++)
            {
                contours.Add(outer[ii]);
            }
            for (ii = 0; ii < cc - 1; ii++)
            {
                // Moves into an outer contour are excluded, so the inner part of the order is
                // uncrossed separately from the outer contour.
                if (order[ii + 1] >= innercount) // moves to an outer contour are left alone
                {
                    continue;
                }
                u1 = LPs[order[ii]].X;
                v1 = LPs[order[ii]].Y;
                u2 = LPs[order[ii + 1]].X;
                v2 = LPs[order[ii + 1]].Y;
                vector = new Double2(u2 - u1, v2 - v1);
                v12mag = vector.Magnitude();
                if (v12mag < teeny)
                {
                    continue;
                }
                vector /= v12mag;
                for (jj = ii + 2; jj < cc - 1; jj++)
                {
                    // Reaching an outer contour ends the search for this ii, and the outer loop
                    // continues past it.
                    if (order[jj] >= innercount)
                    {
                        ii = jj;
                        break;
                    }
                    u3 = LPs[order[jj]].X;
                    v3 = LPs[order[jj]].Y;
                    u4 = LPs[order[jj + 1]].X;
                    v4 = LPs[order[jj + 1]].Y;
                    diffvector = new Double2(u4 - u3, v4 - v3);
                    v34mag = diffvector.Magnitude();
                    if (v34mag < teeny)
                    {
                        continue;
                    }
                    diffvector /= v34mag;

                    if (SegXSegInside(u1, v1, u2, v2, vector, u3, v3, u4, v4, diffvector, teeny, ref startval, ref endval))
                    {
                        // Example: ii = 1 and jj = 5 give half = 2, which swaps positions 2 and 5
                        // and positions 3 and 4.
                        half = (jj - ii) / 2;
                        for (kk = 0; kk < half; kk++)
                        {
                            temp = order[ii + 1 + kk];
                            order[ii + 1 + kk] = order[jj - kk];
                            order[jj - kk] = temp;
                        }
                        // Decrementing ii makes the outer loop retry the same position, whose move
                        // has changed after the reversal.
                        ii--;
                        break;
                    }
                }
            }
        }

        // Tries the permutations of the first three (and, without outer contours, the last three)
        // contours and swaps neighbouring pairs where that shortens the path.
        static void FixPath2b(IList<Contour> inner, IList<Contour> outer, int[] order, Double2[] LPs)
        {
            // cc counts the inners plus the first outer; cci counts all contours.
            int ii;
            int innercount = inner.Count;
            int outercount = outer.Count;
            int cc = outercount > 0 ? innercount + 1 : innercount;
            int cci = innercount + outercount;

            int best0 = -1;
            int best1 = -1;
            if(innercount < 2) { return; }
            IList<Contour> contours = new List<Contour>();
            for (ii = 0; ii < innercount; ii++)
            {
                contours.Add(inner[ii]);
            }
            for (ii = 0; ii < outercount; ii++)
            {
                contours.Add(outer[ii]);
            }
            double magnitude;
            Double2 p;
            Double2 bestP = new Double2();

            double length;
            // teeny holds the best length found so far, starting at 1e+6.
            double teeny = 1e+6;
            int i;
            int j;
            int k;
            int m;
            // First block: all six orders of positions 0 to 2 are tried, with position 3 as a
            // fixed target. When position 3 is the last one refined, its lead point is recomputed
            // from the contour placed third instead.
            if (cc > 3)
            {
                for (i = 0; i < 3; i++)
                {
                    for (j = 0; j < 3; j++)
                    {
                        if (j == i)
                        {
                            continue;
                        }
                        // k is the position left over by i and j; for i = 0 and j = 2 it is 1.
                        k = 3 - i - j;
                        if (cc == 4 && outercount > 0)
                        {
                            p = NearestCorner(LPs[order[k]], contours[order[3]]);
                        }
                        else if (cc == 4 && outercount == 0)
                        {
                            p = NearestPoint(LPs[order[k]], contours[order[3]]);
                        }
                        else
                        {
                            p = LPs[order[3]];
                        }
                        magnitude = (LPs[order[i]] - LPs[order[j]]).Magnitude() + (LPs[order[j]] - LPs[order[k]]).Magnitude() + (LPs[order[k]] - p).Magnitude();
                        if (magnitude < teeny)
                        {
                            teeny = magnitude;
                            best0 = i;
                            best1 = j;
                            bestP = p;
                        }
                    }
                }
                m = order[best0];
                i = order[best1];
                k = order[3 - best0 - best1];
                order[0] = m;
                order[1] = i;
                order[2] = k;
                
                // Only when position 3 was recomputed for each trial is its best lead point kept.
                if(cc == 4){
                    SetLP(LPs,order[3],bestP);
                }
                
            }
            else if (cc == 3 && outercount > 0)
            {
                // With two inners and an outer, both orders of the inners are tried, and the
                // outer's lead point follows the better one.
                for (i = 0; i < 2; i++)
                {
                    j = 1 - i;
                    if (outercount > 0)
                    {
                        p = NearestCorner(LPs[order[j]], contours[order[2]]);
                    }
                    else
                    {
                        p = NearestPoint(LPs[order[j]], contours[order[2]]);
                    }
                    magnitude = (LPs[order[i]] - LPs[order[j]]).Magnitude() + (LPs[order[j]] - p).Magnitude();
                    if (magnitude < teeny)
                    {
                        teeny = magnitude;
                        best0 = i;
                        bestP = p;
                    }
                }
                m = order[best0];
                i = order[1 - best0];
                order[0] = m;
                order[1] = i;
                SetLP(LPs, order[2], bestP);
            }
            // No move leads into the first contour, so its lead point is free to move to the point
            // nearest the second lead point.
            p = NearestPoint(LPs[order[1]], contours[order[0]]);
            SetLP(LPs, order[0], p);

            if (outercount == 0 && cc > 3)
            {
                teeny = 1e+6;
                for (i = 0; i < 3; i++)
                {
                    for (j = 0; j < 3; j++)
                    {
                        if (j == i)
                        {
                            continue;
                        }
                        k = 3 - i - j;
                        if (cc == 4)
                        {
                            p = NearestPoint(LPs[order[cc - 1 - k]], contours[order[cc - 4]]);
                        }
                        else
                        {
                            p = LPs[order[cc - 4]];
                        }
                        magnitude = (LPs[order[cc - 1 - i]] - LPs[order[cc - 1 - j]]).Magnitude() + (LPs[order[cc - 1 - j]] - LPs[order[cc - 1 - k]]).Magnitude() + (LPs[order[cc - 1 - k]] - p).Magnitude();
                        if (magnitude < teeny)
                        {
                            teeny = magnitude;
                            best0 = i;
                            best1 = j;
                            bestP = p;
                        }
                    }
                }
                m = order[cc - 1 - best0];
                i = order[cc - 1 - best1];
                k = order[cc - 4 + best0 + best1];
                order[cc - 1] = m;
                order[cc - 2] = i;
                order[cc - 3] = k;
                if (cc == 4)
                {
                    SetLP(LPs, order[cc - 4], bestP);
                }
                p = NearestPoint(LPs[order[cc - 2]], contours[order[cc - 1]]);
                SetLP(LPs, order[cc - 1], p);
            }

            for (ii = 0; ii < cc - 3; ii++)
            {
                p = ii < (cci - 4) ? LPs[order[ii + 3]] : (outercount == 1 ? NearestCorner(LPs[order[cc - 2]], contours[order[cc - 1]])
                    : NearestPoint(LPs[order[cc - 2]], contours[order[cc - 1]]));
                if ((LPs[order[ii]] - LPs[order[ii + 2]]).Magnitude() + (LPs[order[ii + 1]] - p).Magnitude() < (LPs[order[ii]] - LPs[order[ii + 1]]).Magnitude() + (LPs[order[ii + 2]] - LPs[order[ii + 3]]).Magnitude())
                {
                    length = order[ii + 1];
                    order[ii + 1] = order[ii + 2];
                    order[ii + 2] = (int)length;
                    if (ii == cci - 4 && outercount == 1)
                    {
                        SetLP(LPs, order[cc - 1], p);
                    }
                }
            }
        }

        // Reorders without moving the lead points
        static void FixPath2bDML(IList<Contour> inner, IList<Contour> outer, int[] order, Double2[] LPs)
        {            
            int ii;
            int innercount = inner.Count;
            int outercount = outer.Count;
            int cc = innercount + outercount;

            int best0 = -1;
            int best1 = -1;
            if (innercount < 2) { return; }
            IList<Contour> contours = new List<Contour>();
            for (ii = 0; ii < innercount; ii++)
            {
                contours.Add(inner[ii]);
            }
            for (ii = 0; ii < outercount; ii++)
            {
                contours.Add(outer[ii]);
            }
            double magnitude;

            double length;
            double teeny = 1e+6;
            int i;
            int j;
            int k;
            int m;
            if (cc > 3)
            {
                for (i = 0; i < 3; i++)
                {
                    for (j = 0; j < 3; j++)
                    {
                        if (j == i)
                        {
                            continue;
                        }
                        k = 3 - i - j;
                        magnitude = (LPs[order[i]] - LPs[order[j]]).Magnitude() + (LPs[order[j]] - LPs[order[k]]).Magnitude() + (LPs[order[k]] - LPs[order[3]]).Magnitude();
                        if (magnitude < teeny)
                        {
                            teeny = magnitude;
                            best0 = i;
                            best1 = j;
                        }
                    }
                }
                m = order[best0];
                i = order[best1];
                k = order[3 - best0 - best1];
                order[0] = m;
                order[1] = i;
                order[2] = k;
            
            }
            else if (cc == 3)
            {
                for (i = 0; i < 2; i++)
                {
                    j = 1 - i;
                    magnitude = (LPs[order[i]] - LPs[order[j]]).Magnitude() + (LPs[order[j]] - LPs[order[2]]).Magnitude();
                    if (magnitude < teeny)
                    {
                        teeny = magnitude;
                        best0 = i;
                    }
                }
                m = order[best0];
                i = order[1 - best0];
                order[0] = m;
                order[1] = i;
            }
            if (cc > 3)
            {
                teeny = 1e+6;
                for (i = 0; i < 3; i++)
                {
                    for (j = 0; j < 3; j++)
                    {
                        if (j == i)
                        {
                            continue;
                        }
                        k = 3 - i - j;
                        magnitude = (LPs[order[cc - 1 - i]] - LPs[order[cc - 1 - j]]).Magnitude() + (LPs[order[cc - 1 - j]] - LPs[order[cc - 1 - k]]).Magnitude() + (LPs[order[cc - 1 - k]] - LPs[order[cc - 4]]).Magnitude();
                        if (magnitude < teeny)
                        {
                            teeny = magnitude;
                            best0 = i;
                            best1 = j;
                        }
                    }
                }
                m = order[cc - 1 - best0];
                i = order[cc - 1 - best1];
                k = order[cc - 4 + best0 + best1];
                order[cc - 1] = m;
                order[cc - 2] = i;
                order[cc - 3] = k;
            }

            for (ii = 0; ii < cc - 3; ii++)
            {
                if ((LPs[order[ii]] - LPs[order[ii + 2]]).Magnitude() + (LPs[order[ii + 1]] - LPs[order[ii + 3]]).Magnitude() < (LPs[order[ii]] - LPs[order[ii + 1]]).Magnitude() + (LPs[order[ii + 2]] - LPs[order[ii + 3]]).Magnitude())
                {
                    length = order[ii + 1];
                    order[ii + 1] = order[ii + 2];
                    order[ii + 2] = (int) length;
                }
            }
        }

        void FixPath2c(IList<Contour> inner, IList<Contour> outer, IList<IList<CurveData>> curves, int[] order, Double2[] LPs)
        {
            int ii, kk, szz;
            int innercount = inner.Count;
            int outercount = outer.Count;
            int cc = outercount > 0 ? innercount + 1 : innercount;

            double u1, v1, u2, v2, v12mag;
            double eps = 1e-08;
            IList<Tuple<Double2, double, double>> dlist = new List<Tuple<Double2, double, double>>(); // hit list
            Double2 vector;
            IList<Contour> contours = new List<Contour>();
            for (ii = 0; ii < innercount; ii++)
            {
                contours.Add(inner[ii]);
            }
            for (ii = 0; ii < outercount; ii++)
            {
                contours.Add(outer[ii]);
            }

            for (ii = 0; ii < cc - 2; ii++)
            {
                if (order[ii + 1] < innercount)
                {
                    if ((LPs[order[ii]] - LPs[order[ii + 2]]).Magnitude() + imprEps < (LPs[order[ii]] - LPs[order[ii + 1]]).Magnitude() + (LPs[order[ii + 1]] - LPs[order[ii + 2]]).Magnitude())
                    {
                        u1 = LPs[order[ii]].X;
                        v1 = LPs[order[ii]].Y;
                        u2 = LPs[order[ii + 2]].X;
                        v2 = LPs[order[ii + 2]].Y;
                        vector = new Double2(u2 - u1, v2 - v1);
                        v12mag = vector.Magnitude();
                        if (v12mag < eps)
                        {
                            continue;
                        }
                        vector /= v12mag;
                        IList<Tuple<Double2, double, double>> temp_dlist = new List<Tuple<Double2, double, double>>();
                        szz = contours[order[ii + 1]].Outline.Count;
                        for (kk = 0; kk < szz; kk++)
                        {
                            IntersectCurveAndSegment(curves[order[ii + 1]][kk], LPs[order[ii]], LPs[order[ii + 2]], dlist);

                            foreach (Tuple<Double2, double, double> point in dlist)
                            {
                                temp_dlist.Add(new Tuple<Double2, double, double>(point.Item1, point.Item1.X * vector.X + point.Item1.Y * vector.Y, point.Item3));
                            }
                        }
                        szz = temp_dlist.Count;
                        if (szz >= 1)
                        {
                            // Move the lead point to the last hit along the direct move
                            dlist = SortHitPoints(temp_dlist);
                            SetLP(LPs, order[ii + 1], dlist[szz - 1].Item1);
                            ii = ii == 0 ? -1 : ii - 2;
                        }
                    }
                }
            }
        }

        // Walks the path backwards and rebuilds the order from the first contour hit by each move.
        static void FixPath3(IList<Contour> inner, IList<Contour> outer, IList<IList<CurveData>> curves, int[] order, Double2[] LPs, ref int status)
        {
            int ii, jj, kk, ll, mm, len;
            int innercount = inner.Count;
            int outercount = outer.Count;
            int cc = outercount > 0 ? innercount + 1 : innercount;
            int hitCount;
            int usedCount = 0;
            int contourIndex;
            double u1, v1, u2, v2, mag;
            double teeny = 1e-08;
            IList<Tuple<Double2, double, double>> dlist = new List<Tuple<Double2, double, double>>();
            IList<Tuple<int, int, Double2, double, double>> hits = new List<Tuple<int, int, Double2, double, double>>();
            Double2 dir;
            IList<Contour> contours = new List<Contour>();
            for (ii = 0; ii < innercount; ii++)
            {
                contours.Add(inner[ii]);
            }
            for (ii = 0; ii < outercount; ii++)
            {
                contours.Add(outer[ii]);
            }
            bool[] used = new bool[cc];
            for (ii = 0; ii < cc; ii++)
            {
                used[ii] = false;
            }
            IList<Tuple<int, Double2>> path = new List<Tuple<int, Double2>>();
            for (ii = 0; ii < cc; ii++)
            {
                path.Add(new Tuple<int, Double2>(order[ii], LPs[order[ii]]));
            }
            IList<int> ordUsed = new List<int>();
            IList<Double2> ptUsed = new List<Double2>();
            int iterations = 0;
            for (ii = path.Count - 1; ii > 0; ii--)
            {
                if (iterations > 6 * cc)
                {
                    DebugAssertFalse(ref status);
                }
                iterations++;
                u1 = path[ii].Item2.X;
                v1 = path[ii].Item2.Y;
                u2 = path[ii - 1].Item2.X;
                v2 = path[ii - 1].Item2.Y;
                dir = new Double2(u2 - u1, v2 - v1);
                mag = dir.Magnitude();
                if (mag < teeny)
                {
                    continue;
                }
                dir /= mag;
                hits = new List<Tuple<int, int, Double2, double, double>>();
                for (jj = 0; jj < cc; jj++)
                {
                    if (used[jj])
                    {
                        continue;
                    }
                    len = contours[order[jj]].Outline.Count;
                    for (kk = 0; kk < len; kk++)
                    {
                        IntersectCurveAndSegment(curves[order[jj]][kk], path[ii].Item2, path[ii - 1].Item2, dlist);
                        foreach (Tuple<Double2, double, double> point in dlist)
                        {
                            hits.Add(new Tuple<int, int, Double2, double, double>(jj, kk, point.Item1, point.Item1.X * dir.X + point.Item1.Y * dir.Y, point.Item2));
                        }
                    }
                }
                int target = path[ii - 1].Item1;
                hitCount = hits.Count;
                if (hitCount < 1)
                {
                    DebugAssertFalse(ref status);
                }
                hits = SortHitPoints(hits);
                bool found = false;
                for (ll = 0; ll < hitCount; ll++)
                {
                    if (!used[hits[ll].Item1])
                    {
                        contourIndex = order[hits[ll].Item1];
                        used[hits[ll].Item1] = true;
                        usedCount++;
                        ordUsed.Add(contourIndex);
                        ptUsed.Add(hits[ll].Item3);
                        if (contourIndex == target)
                        {
                            found = true;
                            path.RemoveAt(ii - 1);
                            path.Insert(ii - 1, new Tuple<int, Double2>(contourIndex, hits[ll].Item3));
                        }
                        for (mm = ii - 2; mm >= 0; mm--)
                        {
                            if (path[mm].Item1 == contourIndex)
                            {
                                path.RemoveAt(mm);
                                ii--;
                                break;
                            }
                        }
                    }
                }
                if (!found)
                {
                    DebugAssertFalse(ref status);
                }
                if (usedCount == cc)
                {
                    break;
                }
                if (usedCount > cc)
                {
                    DebugAssertFalse(ref status);
                }
            }
            if (usedCount != cc)
            {
                DebugAssertFalse(ref status);
            }
            for (ii = 0; ii < cc; ii++)
            {
                if (!used[ii])
                {
                    DebugAssertFalse(ref status);
                }
                order[ii] = ordUsed[cc - 1 - ii];
                SetLP(LPs, order[ii], ptUsed[cc - 1 - ii]);
            }
            if (outercount < 2)
            {
                Double2 last = outercount > 0 ? NearestCorner(LPs[order[cc - 2]], contours[order[cc - 1]]) : NearestPoint(LPs[order[cc - 2]], contours[order[cc - 1]]);
                hits = new List<Tuple<int, int, Double2, double, double>>();
                for (jj = 0; jj < cc; jj++)
                {
                    len = contours[order[jj]].Outline.Count;
                    for (kk = 0; kk < len; kk++)
                    {
                        IntersectCurveAndSegment(curves[order[jj]][kk], LPs[order[cc - 2]], last, dlist);
                        foreach (Tuple<Double2, double, double> point in dlist)
                        {
                            hits.Add(new Tuple<int, int, Double2, double, double>(jj, kk, point.Item1, -1.0, -1.0));
                        }
                    }
                }
                hitCount = hits.Count;
                if (hitCount < 1)
                {
                    DebugAssertFalse(ref status);
                }
                for (mm = 0; mm < hitCount; mm++)
                {
                    if (!Double2.Equal(hits[mm].Item3, LPs[order[cc - 2]]) && !Double2.Equal(hits[mm].Item3, last))
                    {
                        break;
                    }
                }
                if (mm == hitCount)
                {
                    SetLP(LPs, order[cc - 1], last);
                }
            }
            CheckPath(cc, contours, curves, order, LPs, ref status);
        }

        // Moves the middle lead point of three consecutive contours onto the direct move
        // between its neighbours when that move crosses the same contours.
        static void FixPath4(IList<Contour> inner, IList<Contour> outer, IList<IList<CurveData>> curves, int[] order, Double2[] LPs, ref int status)
        {
            int ii, jj, kk, ll, len;
            int innercount = inner.Count;
            int outercount = outer.Count;
            double u1, v1, u2, v2, u3, v3, mag12, mag23, mag13;
            double teeny = 1e-08;
            Double2 dir12, dir23, dir13;
            IList<Tuple<Double2, double, double>> dlist = new List<Tuple<Double2, double, double>>();
            IList<Contour> contours = new List<Contour>();
            for (ii = 0; ii < innercount; ii++)
            {
                contours.Add(inner[ii]);
            }
            for (ii = 0; ii < outercount; ii++)
            {
                contours.Add(outer[ii]);
            }
            ii = 0;
            while (ii < (outercount > 0 ? innercount - 1 : innercount - 2))
            {
                u1 = LPs[order[ii]].X;
                v1 = LPs[order[ii]].Y;
                u2 = LPs[order[ii + 1]].X;
                v2 = LPs[order[ii + 1]].Y;
                u3 = LPs[order[ii + 2]].X;
                v3 = LPs[order[ii + 2]].Y;
                dir12 = new Double2(u2 - u1, v2 - v1);
                dir23 = new Double2(u3 - u2, v3 - v2);
                dir13 = new Double2(u3 - u1, v3 - v1);
                mag12 = dir12.Magnitude();
                mag23 = dir23.Magnitude();
                if (mag12 >= teeny && mag23 >= teeny)
                {
                    dir12 /= mag12;
                    dir23 /= mag23;
                    if (Math.Abs(dir12.X * dir23.Y - dir12.Y * dir23.X) >= 1e-06)
                    {
                        mag13 = dir13.Magnitude();
                        if (mag13 >= teeny)
                        {
                            dir13 /= mag13;
                            IList<Tuple<int, int, Double2, double, double>> directHits = new List<Tuple<int, int, Double2, double, double>>();
                            for (jj = 0; jj < innercount; jj++)
                            {
                                len = contours[jj].Outline.Count;
                                for (kk = 0; kk < len; kk++)
                                {
                                    IntersectCurveAndSegment(curves[jj][kk], LPs[order[ii]], LPs[order[ii + 2]], dlist);
                                    foreach (Tuple<Double2, double, double> point in dlist)
                                    {
                                        directHits.Add(new Tuple<int, int, Double2, double, double>(jj, kk, point.Item1, point.Item1.X * dir13.X + point.Item1.Y * dir13.Y, point.Item2));
                                    }
                                }
                            }
                            IList<Tuple<int, int, Double2, double, double>> viaHits = new List<Tuple<int, int, Double2, double, double>>();
                            for (jj = 0; jj < innercount; jj++)
                            {
                                len = contours[jj].Outline.Count;
                                for (kk = 0; kk < len; kk++)
                                {
                                    IntersectCurveAndSegment(curves[jj][kk], LPs[order[ii]], LPs[order[ii + 1]], dlist);
                                    foreach (Tuple<Double2, double, double> point in dlist)
                                    {
                                        viaHits.Add(new Tuple<int, int, Double2, double, double>(jj, kk, point.Item1, point.Item1.X * dir12.X + point.Item1.Y * dir12.Y, point.Item2));
                                    }
                                }
                            }
                            for (jj = 0; jj < innercount; jj++)
                            {
                                len = contours[jj].Outline.Count;
                                for (kk = 0; kk < len; kk++)
                                {
                                    IntersectCurveAndSegment(curves[jj][kk], LPs[order[ii + 1]], LPs[order[ii + 2]], dlist);
                                    foreach (Tuple<Double2, double, double> point in dlist)
                                    {
                                        viaHits.Add(new Tuple<int, int, Double2, double, double>(jj, kk, point.Item1, point.Item1.X * dir23.X + point.Item1.Y * dir23.Y, point.Item2));
                                    }
                                }
                            }
                            directHits = SortHitPoints(directHits);
                            viaHits = SortHitPoints(viaHits);
                            IList<Tuple<int, int, Double2, double, double>> directContours = new List<Tuple<int, int, Double2, double, double>>();
                            len = directHits.Count;
                            for (ll = len - 1; ll >= 0; ll--)
                            {
                                if (ll == len - 1 || directHits[ll].Item1 != directContours[directContours.Count - 1].Item1)
                                {
                                    directContours.Add(directHits[ll]);
                                }
                            }
                            IList<Tuple<int, int, Double2, double, double>> viaContours = new List<Tuple<int, int, Double2, double, double>>();
                            len = viaHits.Count;
                            for (ll = len - 1; ll >= 0; ll--)
                            {
                                if (ll == len - 1 || viaHits[ll].Item1 != viaContours[viaContours.Count - 1].Item1)
                                {
                                    viaContours.Add(viaHits[ll]);
                                }
                            }
                            if (directContours.Count == viaContours.Count)
                            {
                                len = directContours.Count;
                                if (len == 0)
                                {
                                    DebugAssertFalse(ref status);
                                }
                                for (ll = 0; ll < len; ll++)
                                {
                                    if (directContours[ll].Item1 != viaContours[ll].Item1)
                                    {
                                        break;
                                    }
                                }
                                if (ll >= len)
                                {
                                    for (ll = len - 1; ll >= 0; ll--)
                                    {
                                        if (directContours[ll].Item1 == order[ii + 1])
                                        {
                                            break;
                                        }
                                    }
                                    if (ll >= 0)
                                    {
                                        SetLP(LPs, order[ii + 1], directContours[ll].Item3);
                                    }
                                }
                            }
                        }
                    }
                }
                ii++;
            }
        }

        // Orders the contours of the last bevel group so that the cut ends on the shared material.
        static void FixBevelEnd(Info orderingInfo, IList<Contour> inner, IList<Contour> outer, IList<IList<CurveData>> curves, int[] order, Double2[] LPs, ref int status)
        {
            int ii, jj, kk, ll, groupCount, len;
            int innercount = inner.Count;
            int outercount = outer.Count;
            int contourcount = innercount + outercount;
            int hitCount = 0;
            int temp;
            ICollection<Contour> group;
            if (outercount == 0)
            {
                IList<Tuple<Double2, double, double>> dlist = new List<Tuple<Double2, double, double>>();
                orderingInfo.TryGetInnerContourGroup(inner[innercount - 1], out group);
                groupCount = group.Count;
                Double2 start = LPs[order[innercount - 1]];
                Double2 dir = start - LPs[order[innercount - groupCount]];
                double mag = dir.Magnitude();
                double teeny = 1e-08;
                if (mag < teeny)
                {
                    return;
                }
                dir /= mag;
                Double2 end = LPs[order[innercount - 1]] + 1e+06 * dir;
                IList<Tuple<int, int, Double2, double, double>> hits = new List<Tuple<int, int, Double2, double, double>>();
                for (ii = 0; ii < groupCount; ii++)
                {
                    jj = order[innercount - groupCount + ii];
                    len = inner[jj].Outline.Count;
                    for (kk = 0; kk < len; kk++)
                    {
                        IntersectCurveAndSegment(curves[jj][kk], start, end, dlist);
                        foreach (Tuple<Double2, double, double> point in dlist)
                        {
                            hits.Add(new Tuple<int, int, Double2, double, double>(ii, kk, point.Item1, point.Item1.X * dir.X + point.Item1.Y * dir.Y, point.Item3));
                        }
                    }
                }
                hitCount = hits.Count;
                hits = SortHitPoints(hits);
                for (ll = 1; ll < hitCount; ll++)
                {
                    if ((hits[ll].Item3 - hits[ll - 1].Item3).Magnitude() < 1e-09)
                    {
                        hits.RemoveAt(ll - 1);
                        hitCount--;
                    }
                }
                hitCount = hits.Count;
                ii = 0;
                for (jj = hitCount - 1; jj >= 0; jj--)
                {
                    if (hits[jj].Item1 == ii)
                    {
                        LPs[order[innercount - groupCount + ii]] = hits[jj].Item3;
                        ii++;
                    }
                }
                if (ii < groupCount)
                {
                    DebugAssertFalse(ref status);
                }
                len = groupCount / 2;
                for (ii = 0; ii < len; ii++)
                {
                    temp = order[innercount - groupCount + ii];
                    order[innercount - groupCount + ii] = order[innercount - 1 - ii];
                    order[innercount - 1 - ii] = temp;
                }
                return;
            }
            orderingInfo.TryGetInnerContourGroup(outer[outercount - 1], out group);
            groupCount = group.Count;
            len = groupCount / 2;
            for (ii = 0; ii < len; ii++)
            {
                temp = order[contourcount - groupCount + ii];
                order[contourcount - groupCount + ii] = order[contourcount - 1 - ii];
                order[contourcount - 1 - ii] = temp;
            }
            for (ii = contourcount - groupCount + 1; ii < contourcount; ii++)
            {
                Double2 corner = NearestCorner(LPs[order[ii - 1]], outer[order[ii] - innercount]);
                SetLP(LPs, order[ii], corner);
            }
        }

        // Sort points by their fourth item (the distance along the move)
        static IList<Tuple<int, int, Double2, double, double>> SortHitPoints(IList<Tuple<int, int, Double2, double, double>> list)
        {
            return list.OrderBy(z => z.Item4).ToList<Tuple<int, int, Double2, double, double>>();
        }

        // Sort points by their second item (the distance along the move)
        static IList<Tuple<Double2, double, double>> SortHitPoints(IList<Tuple<Double2, double, double>> list)
        {
            return list.OrderBy(z => z.Item2).ToList<Tuple<Double2, double, double>>();
        }

        static bool CheckLeadPointVsCurves(Double2 p0, Double2 p1, IList<CurveData> curves, int ii, double cot0, double cot1)
        {
            int i;
            int cc = curves.Count;
            int limbo = 0;

            IList<Tuple<Double2, double, double>> dlist = new List<Tuple<Double2, double, double>>();
            for (i = 0; i < cc; i++)
            {
                IntersectCurveAndSegment(curves[i], p0, p1, dlist);
                limbo += dlist.Count;
            }
            if (limbo == 1)
            {
                return true;
            }
            if (limbo == 2)
            {
                Double2 p;
                Double2 disp;
                Double2 accel;

                // A second hit is allowed when p0 lies on a sharp corner of the curve
                if ((cot0 <= 0.001 && EvalCurve(curves[ii], curves[ii].par0, out p, out disp, out accel)
                        && Double2.Equal(p, p0))
                        ||
                        (cot1 <= 0.001 && EvalCurve(curves[ii], curves[ii].par1, out p, out disp, out accel)
                        && Double2.Equal(p, p0)))
                {
                    return true;
                }
            }

            return false;
        }

        void RefinePath(IList<Contour> inner, IList<Contour> outer, IList<IList<CurveData>> curves, Double2[] LPs, int[] order, int n_scribes)
        {
            double par = 0.0;
            double teeny = 1e-6;
            double cot_limit = 1e-3;
            double length;
            double candidate;
            double ratio;
            double frac;
            double length0;
            double length1;
            double length2;
            double length3;
            Double2 o_pt;
            Double2 best_pt;
            Double2 disp;
            Double2 accel;
            Double2 unset = new Double2(-1.0e+9, 1.0e+9);
            Double2 next_pt = unset;
            Double2 next_lead = unset;
            Double2 prev_pt = unset;
            Double2 prev_lead = unset;
            int m;

            int cur_limit = 100;
            int final_lpsearch_limit = 110;
            int loops = 100;
            int iter;
            int ii;
            int jj;
            int kk;
            int aa;
            int blah;
            int j_limit;
            int jcount;
            int param_count;
            int jnext = -1;
            int jprev = -1;
            int status = 1;

            bool a_eq_s;
            bool b_eq_q;

            int s_i = -1;
            int t_i = -1;
            length = GetLength(order, LPs);
            for (iter = 0; iter < loops; iter++)
            {
                for (ii = inner.Count - 1; ii >= 0; ii--) // backwards iteration through the inner contours
                {
                    m = order[ii + n_scribes] - n_scribes;
                    if (inner[m].IsOpen)
                    {
                        continue;
                    }

                    Double2 lp = LPs[m];
                    j_limit = curves[m].Count;
                    if (!PointOnContour(curves[m], lp, teeny, out s_i, out par))
                    {
                        continue;
                    }

                    b_eq_q = ii - 1 + n_scribes >= 0 && order[ii - 1 + n_scribes] >= n_scribes;
                    a_eq_s = ii + 1 + n_scribes < order.Length && order[ii + 1 + n_scribes] >= n_scribes;

                    if (b_eq_q)
                    {
                        jnext = order[ii - 1 + n_scribes] - n_scribes;
                        next_pt = LPs[jnext];
                    }

                    if (a_eq_s)
                    {
                        jprev = order[ii + 1 + n_scribes] - n_scribes;
                        prev_pt = LPs[jprev];
                    }

                    bool moved = false;
                    for (kk = cur_limit; kk < final_lpsearch_limit && !moved; kk++)
                    {
                        IList<Tuple<Double2, Double2, int, double>> arg = new List<Tuple<Double2, Double2, int, double>>();
                        IList<Tuple<Double2, Double2, int, double>> bar = new List<Tuple<Double2, Double2, int, double>>();
                        for (aa = 0; aa < j_limit; aa++)
                        {
                            IList<double> potential_params = new List<double>();
                            // Parameters just after and before the vertices of the curve
                            ratio = (curves[m][aa].par1 - curves[m][aa].par0) / curveLengths[m][aa];
                            par = curves[m][aa].par0 + coTan[m][aa] * contourLeadLengths[m] * (1.0 + 0.1 / kk) * ratio;
                            if (par >= curves[m][aa].par0 + cot_limit && par <= curves[m][aa].par1 - cot_limit)
                            {
                                potential_params.Add(par);
                            }
                            par = curves[m][aa].par1 - coTan[m][(aa + 1) % j_limit] * contourLeadLengths[m] * (1.0 + 0.1 / kk) * ratio;
                            if (par >= curves[m][aa].par0 + cot_limit && par <= curves[m][aa].par1 - cot_limit)
                            {
                                potential_params.Add(par);
                            }
                            param_count = Math.Max((int)Math.Ceiling(curveLengths[m][aa] / cot_limit), 1);
                            param_count = Math.Min(param_count, kk);
                            for (jj = 0; jj < param_count; jj++)
                            {
                                frac = (2 * jj + 1.0) / (2 * param_count);
                                potential_params.Add((1.0 - frac) * curves[m][aa].par0 + frac * curves[m][aa].par1);
                            }
                            jcount = potential_params.Count;
                            for (jj = 0; jj < jcount; jj++)
                            {
                                if (EvalCurve(curves[m][aa], potential_params[jj], out o_pt, out disp, out accel))
                                {
                                    best_pt = o_pt + contourLeadLengths[m] * accel;
                                    if (CheckLeadPointVsCurves(o_pt, best_pt, curves[m], s_i, coTan[m][s_i], coTan[m][(s_i + 1) % j_limit]))
                                    {
                                        if (a_eq_s)
                                        {
                                            if (CheckLeadPointVsCurves(o_pt, prev_pt, curves[m], s_i, coTan[m][s_i], coTan[m][(s_i + 1) % j_limit]))
                                            {
                                                arg.Add(new Tuple<Double2, Double2, int, double>(o_pt, best_pt, aa, potential_params[jj]));
                                            }
                                            else
                                            {
                                                bar.Add(new Tuple<Double2, Double2, int, double>(o_pt, best_pt, aa, potential_params[jj]));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        for (blah = 0; blah < 2; blah++)
                        {
                            IList<Tuple<Double2, Double2, int, double>> candidate_lead_points = blah == 0 ? arg : bar;
                            jcount = candidate_lead_points.Count;
                            IList<Tuple<int, double, int, double>> final_order = new List<Tuple<int, double, int, double>>();
                            if (b_eq_q)
                            {
                                if (!PointOnContour(curves[jnext], next_pt, teeny, out t_i, out par))
                                {
                                    DebugAssertFalse(ref status);
                                    continue;
                                }
                                if (!EvalCurve(curves[jnext][t_i], par, out next_pt, out disp, out accel))
                                {
                                    DebugAssertFalse(ref status);
                                    continue;
                                }
                                next_lead = next_pt + contourLeadLengths[jnext] * accel;
                            }

                            if (a_eq_s)
                            {
                                if (!PointOnContour(curves[jprev], prev_pt, teeny, out t_i, out par))
                                {
                                    DebugAssertFalse(ref status);
                                    continue;
                                }
                                if (!EvalCurve(curves[jprev][t_i], par, out prev_pt, out disp, out accel))
                                {
                                    DebugAssertFalse(ref status);
                                    continue;
                                }
                                prev_lead = prev_pt + contourLeadLengths[jprev] * accel;
                            }

                            if (a_eq_s && b_eq_q)
                            {
                                for (jj = 0; jj < jcount; ++jj)
                                {
                                    length0 = next_lead.X - candidate_lead_points[jj].Item2.X;
                                    length1 = next_lead.Y - candidate_lead_points[jj].Item2.Y;
                                    length2 = prev_lead.X - candidate_lead_points[jj].Item2.X;
                                    length3 = prev_lead.Y - candidate_lead_points[jj].Item2.Y;
                                    candidate = length0 * length0 + length1 * length1 + length2 * length2 + length3 * length3 + 2.0 * Math.Sqrt((length0 * length0 + length1 * length1) * (length2 * length2 + length3 * length3));
                                    final_order.Add(new Tuple<int, double, int, double>(jj, candidate, candidate_lead_points[jj].Item3, candidate_lead_points[jj].Item4));
                                }
                            }
                            else if (b_eq_q)
                            {
                                for (jj = 0; jj < jcount; ++jj)
                                {
                                    length0 = next_lead.X - candidate_lead_points[jj].Item2.X;
                                    length1 = next_lead.Y - candidate_lead_points[jj].Item2.Y;
                                    candidate = length0 * length0 + length1 * length1;
                                    final_order.Add(new Tuple<int, double, int, double>(jj, candidate, candidate_lead_points[jj].Item3, candidate_lead_points[jj].Item4));
                                }
                            }
                            else if (a_eq_s)
                            {
                                for (jj = 0; jj < jcount; ++jj)
                                {
                                    length2 = prev_lead.X - candidate_lead_points[jj].Item2.X;
                                    length3 = prev_lead.Y - candidate_lead_points[jj].Item2.Y;
                                    candidate = length2 * length2 + length3 * length3;
                                    final_order.Add(new Tuple<int, double, int, double>(jj, candidate, candidate_lead_points[jj].Item3, candidate_lead_points[jj].Item4));
                                }
                            }

                            int count = final_order.Count;
                            int best = -1;
                            double dimin = 1e+8;
                            for (jj = 0; jj < count; ++jj)
                            {
                                if (final_order[jj].Item2 < dimin)
                                {
                                    best = final_order[jj].Item1;
                                    dimin = final_order[jj].Item2;
                                }
                            }
                            if (best >= 0) // sets a new lead point
                            {
                                LPs[m] = candidate_lead_points[final_order[best].Item1].Item1;
                                moved = true;
                                break;
                            }
                        }
                    }
            
                }
                candidate = GetLength(order, LPs);
                if (iter != 0 && candidate >= length - imprEps)
                {
                    break;
                }
                length = candidate;
            }
        }

        static void CheckPath(int N, IList<Contour> contours, IList<IList<CurveData>> curves, int[] order, Double2[] LPs, ref int status)
        {
            int ii;
            int jj;
            int kk;
            int ll;
            int cii;
            int ct;
            int count;
            int curveIndex;
            double length;
            double eps = 1e-9;
            double oneMinus = 1.0 - eps;
            IList<Tuple<Double2, double, double>> dlist = new List<Tuple<Double2, double, double>>();

            Double2 first;
            Double2 second;
            for (ii = 1; ii < N; ii++)
            {
                if (contours[order[ii - 1]].IsOpen)
                {
                    first = (Double2)contours[order[ii - 1]].EndPoint;
                }
                else
                {
                    first = LPs[order[ii - 1]];
                }
                if (contours[order[ii]].IsOpen)
                {
                    second = (Double2)contours[order[ii]].StartPoint;
                }
                else
                {
                    second = LPs[order[ii]];
                }
                length = (second - first).Magnitude();
                if (length < eps)
                {
                    continue;
                }
                for (jj = 0; jj < ii; jj++)
                {
                    cii = order[jj];
                    if (contours[cii].IsOpen)
                    {
                        continue;
                    }
                    ct = contours[cii].Outline.Count;
                    for (kk = 0; kk < ct; ++kk)
                    {
                        IntersectCurveAndSegment(curves[cii][kk], first, second, dlist);
                        count = dlist.Count;
                        for (ll = 0; ll < count; ll++)
                        {
                            if (length * dlist[ll].Item3 > eps && length * (1.0 - dlist[ll].Item3) > eps)
                            {
                                if (dlist[ll].Item2 < eps)
                                {
                                    curveIndex = (kk + ct - 1) % ct;
                                }
                                else if (dlist[ll].Item2 > oneMinus)
                                {
                                    curveIndex = (kk + 1) % ct;
                                }
                                else
                                {
                                    curveIndex = kk;
                                }
                                Line line = contours[cii].Outline[curveIndex].GetGeometry<Line>();
                                if (line != null)
                                {
                                    Direction direction = Vector.Create(second.X - first.X, second.Y - first.Y, 0).Direction;
                                    if (line.Direction.IsParallel(direction))
                                    {
                                        if (status == 1)
                                        {
                                            status = 2; // the move runs along a straight edge
                                        }
                                        continue;
                                    }
                                }
                                DebugAssertFalse(ref status);
                                return;
                            }
                        }
                    }
                }
            }
        }

        static bool CheckPath(IList<Contour> contours, IList<IList<CurveData>> curves, int[] order, Double2[] LPs)
        {
            int ii;
            int jj;
            int kk;
            int ll;
            int cii;
            int ct;
            int curveIndex;
            double length;
            double eps = 1e-9;
            double oneMinus = 1.0 - eps;

            IList<Tuple<Double2, double, double>> dlist = new List<Tuple<Double2, double, double>>();

            int N = contours.Count;
            Double2 first;
            Double2 second;
            for (ii = 1; ii < N; ii++)
            {
                if (contours[order[ii - 1]].IsOpen)
                {
                    first = (Double2)contours[order[ii - 1]].EndPoint;
                }
                else
                {
                    first = LPs[order[ii - 1]];
                }
                if (contours[order[ii]].IsOpen)
                {
                    second = (Double2)contours[order[ii]].StartPoint;
                }
                else
                {
                    second = LPs[order[ii]];
                }
                length = (second - first).Magnitude();
                if (length < eps)
                {
                    continue;
                }
                for (jj = 0; jj < ii; jj++)
                {
                    cii = order[jj];
                    if (contours[cii].IsOpen)
                    {
                        continue;
                    }

                    ct = contours[cii].Outline.Count;
                    for (kk = 0; kk < ct; ++kk)
                    {
                        IntersectCurveAndSegment(curves[cii][kk], first, second, dlist);
                        int count = dlist.Count;
                        for (ll = 0; ll < count; ll++)
                        {
                            if (length * dlist[ll].Item3 > eps && length * (1.0 - dlist[ll].Item3) > eps)
                            {
                                if (dlist[ll].Item2 < eps)
                                {
                                    curveIndex = (kk + ct - 1) % ct;
                                }
                                else if (dlist[ll].Item2 > oneMinus)
                                {
                                    curveIndex = (kk + 1) % ct;
                                }
                                else
                                {
                                    curveIndex = kk;
                                }
                                Line line = contours[cii].Outline[curveIndex].GetGeometry<Line>();
                                if (line != null)
                                {
                                    Direction direction = Vector.Create(second.X - first.X, second.Y - first.Y, 0).Direction;
                                    if (line.Direction.IsParallel(direction))
                                    {
                                        continue;
                                    }
                                }
                                LPs[cii] = dlist[ll].Item1;

                                int temp;
                                for (temp = jj; temp < ii - 1; temp++)
                                {
                                    order[temp] = order[temp +  1];
                                }
                                order[ii - 1] = cii;
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        static void AddScribes(IList<Contour> scribes, IList<Contour> inner, IList<Contour> outer, int[] order, Double2[] LPs, bool[] flips, ref int status)
        {
            int ii;
            int jj;
            int kk;
            int index = -1;
            int scribecount = scribes.Count;
            int contourcount = inner.Count + outer.Count;

            int[][] cand_order = new int[2 * scribecount][];
            bool[][] cand_flip = new bool[2 * scribecount][];
            double length;
            double mindist = 1e+9;

            for (ii = contourcount - 1; ii >= 0; ii--) // offset the contour order by the scribe count
            {
                order[ii + scribecount] = order[ii] + scribecount;
            }
            for (ii = 0; ii < scribecount; ++ii)
            {
                for (jj = 0; jj < 2; ++jj)
                {
                    kk = 2 * ii + jj;
                    cand_order[kk] = new int[scribecount];
                    cand_order[kk][scribecount - 1] = ii;
                    cand_flip[kk] = new bool[scribecount];
                    cand_flip[kk][cand_order[kk][scribecount - 1]] = jj == 1;
                    length = SetScribeLeadPoints(scribes, cand_order[kk], cand_flip[kk]);
                    length -= FixScribes2a(scribes, cand_order[kk], cand_flip[kk], ref status);
                    length -= FixScribes2b(scribes, cand_order[kk], cand_flip[kk]);
                    if (contourcount > 0)
                    {
                        length += ((Double2)(cand_flip[kk][cand_order[kk][scribecount - 1]] ? scribes[cand_order[kk][scribecount - 1]].StartPoint : scribes[cand_order[kk][scribecount - 1]].EndPoint) - LPs[order[0]]).Magnitude();
                    }
                    if (length < mindist)
                    {
                        mindist = length;
                        index = kk;
                    }
                }
            }
            for (ii = 0; ii < scribecount; ++ii)
            {
                order[ii] = cand_order[index][ii];
                flips[ii] = cand_flip[index][ii];
            }
        }

        // Orders the scribes backwards from the last one by nearest end point and returns the total move length.
        static double SetScribeLeadPoints(IList<Contour> scribes, int[] order, bool[] flips)
        {
            int ii;
            int jj;
            int N = scribes.Count;
            int compare;
            double sum = 0.0;
            double lo;
            double hi;
            double thi;
            bool ifstart;
            bool bestStart;

            bool[] picked = new bool[N];
            for (ii = 0; ii < N; ii++)
            {
                picked[ii] = false;
            }
            picked[order[N - 1]] = true;
            for (ii = N - 1; ii > 0; ii--)
            {
                Double2 flipPoint = (Double2)(flips[order[ii]] ? scribes[order[ii]].EndPoint : scribes[order[ii]].StartPoint);
                thi = 1e+9;
                compare = -1;
                bestStart = false;

                for (jj = 0; jj < N; jj++)
                {
                    if (!picked[jj])
                    {
                        lo = (flipPoint - (Double2)scribes[jj].StartPoint).Magnitude();
                        hi = (flipPoint - (Double2)scribes[jj].EndPoint).Magnitude();
                        ifstart = lo < hi;
                        double tlo = ifstart ? lo : hi;
                        if (tlo < thi)
                        {
                            thi = tlo;
                            compare = jj;
                            bestStart = ifstart;
                        }
                    }
                }
                order[ii - 1] = compare;
                flips[compare] = bestStart;
                sum += thi;
                picked[compare] = true;
            }
            return sum;
        }

        // Removes crossings between the moves from one scribe to the next.
        static double FixScribes2a(IList<Contour> scribes, int[] order, bool[] flips, ref int status)
        {
            int ii;
            int jj;
            int kk;
            int temp;
            int N = scribes.Count;
            double u1, v1, u2, v2, u3, v3, u4, v4, mag12, mag34, inter_val;
            double startval = 0.0;
            double endval = 0.0;
            double ret = 0.0;
            double teeny = 1e-9;

            for (ii = 0; ii < N - 1; ii++)
            {
                u1 = flips[order[ii]] ? scribes[order[ii]].StartPoint.X : scribes[order[ii]].EndPoint.X;
                v1 = flips[order[ii]] ? scribes[order[ii]].StartPoint.Y : scribes[order[ii]].EndPoint.Y;
                u2 = flips[order[ii + 1]] ? scribes[order[ii + 1]].EndPoint.X : scribes[order[ii + 1]].StartPoint.X;
                v2 = flips[order[ii + 1]] ? scribes[order[ii + 1]].EndPoint.Y : scribes[order[ii + 1]].StartPoint.Y;
                Double2 vector = new Double2(u2 - u1, v2 - v1);
                mag12 = vector.Magnitude();
                if (mag12 < teeny)
                {
                    continue;
                }
                vector /= mag12;
                for (jj = ii + 2; jj < N - 1; ++jj)
                {
                    u3 = flips[order[jj]] ? scribes[order[jj]].StartPoint.X : scribes[order[jj]].EndPoint.X;
                    v3 = flips[order[jj]] ? scribes[order[jj]].StartPoint.Y : scribes[order[jj]].EndPoint.Y;
                    u4 = flips[order[jj + 1]] ? scribes[order[jj + 1]].EndPoint.X : scribes[order[jj + 1]].StartPoint.X;
                    v4 = flips[order[jj + 1]] ? scribes[order[jj + 1]].EndPoint.Y : scribes[order[jj + 1]].StartPoint.Y;
                    Double2 diff = new Double2(u4 - u3, v4 - v3);
                    mag34 = diff.Magnitude();
                    if (mag34 < teeny)
                    {
                        continue;
                    }
                    diff /= mag34;

                    if (SegXSegInside(u1, v1, u2, v2, vector, u3, v3, u4, v4, diff, teeny, ref startval, ref endval))
                    {
                        inter_val = Math.Sqrt((u1 - u2) * (u1 - u2) + (v1 - v2) * (v1 - v2)) + Math.Sqrt((u3 - u4) * (u3 - u4) + (v3 - v4) * (v3 - v4)) -
                            Math.Sqrt((u1 - u3) * (u1 - u3) + (v1 - v3) * (v1 - v3)) - Math.Sqrt((u2 - u4) * (u2 - u4) + (v2 - v4) * (v2 - v4));
                        if (inter_val < teeny)
                        {
                            if (inter_val < -teeny)
                            {
                                DebugAssertFalse(ref status);
                            }
                        }
                        else
                        {
                            ret += inter_val;
                            // reverse order
                            int NN = jj - ii;
                            int half = NN / 2;
                            for (kk = 0; kk < half; ++kk)
                            {
                                temp = order[ii + 1 + kk];
                                order[ii + 1 + kk] = order[jj - kk];
                                order[jj - kk] = temp;
                            }
                            NN = ii + 1;
                            for ( ; NN <= jj; ++NN)
                            {
                                flips[order[NN]] = !flips[order[NN]];
                            }
                            --ii;
                            break;
                        }
                    }
                }          
            }
            return ret;
        }

        // Flips single scribes where that shortens the moves to and from their neighbours.
        static double FixScribes2b(IList<Contour> scribes, int[] order, bool[] flips)
        {
            int ii;
            int N = scribes.Count;
            double diff;
            double ret = 0.0;
            if(N < 2) { return ret; }

            diff = ((flips[order[0]] ? scribes[order[0]].StartPoint : scribes[order[0]].EndPoint) - (flips[order[1]] ? scribes[order[1]].EndPoint : scribes[order[1]].StartPoint)).Magnitude -
                ((flips[order[0]] ? scribes[order[0]].EndPoint : scribes[order[0]].StartPoint) - (flips[order[1]] ? scribes[order[1]].EndPoint : scribes[order[1]].StartPoint)).Magnitude;
            if (diff > 0)
            {
                flips[order[0]] = !flips[order[0]];
                ret += diff;
            }
            for (ii = 1; ii < N - 1; ii++)
            {
                diff = ((flips[order[ii - 1]] ? scribes[order[ii - 1]].StartPoint : scribes[order[ii - 1]].EndPoint) - (flips[order[ii]] ? scribes[order[ii]].EndPoint : scribes[order[ii]].StartPoint)).Magnitude +
                    ((flips[order[ii]] ? scribes[order[ii]].StartPoint : scribes[order[ii]].EndPoint) - (flips[order[ii + 1]] ? scribes[order[ii + 1]].EndPoint : scribes[order[ii + 1]].StartPoint)).Magnitude -
                    ((flips[order[ii - 1]] ? scribes[order[ii - 1]].StartPoint : scribes[order[ii - 1]].EndPoint) - (flips[order[ii]] ? scribes[order[ii]].StartPoint : scribes[order[ii]].EndPoint)).Magnitude -
                    ((flips[order[ii]] ? scribes[order[ii]].EndPoint : scribes[order[ii]].StartPoint) - (flips[order[ii + 1]] ? scribes[order[ii + 1]].EndPoint : scribes[order[ii + 1]].StartPoint)).Magnitude;
                if (diff > 0)
                {
                    flips[order[ii]] = !flips[order[ii]];
                    ret += diff;
                }
            }
            return ret;
        }

        // Returns true if the two segments cross strictly inside both of them.
        static bool SegXSegInside(double x1, double y1, double x2, double y2, Double2 v12, double x3, double y3, double x4, double y4, Double2 v34, double eps, ref double inter_x, ref double inter_y)
        {
            double A1 = v12.Y * x1 - v12.X * y1;
            double A2 = v34.Y * x3 - v34.X * y3;
            double A1not = -v12.Y * v34.X + v34.Y * v12.X;
            if(Math.Abs(A1not) < 1e-12)
            {
                return false;
            }
            inter_x = (-A1 * v34.X + A2 * v12.X) / A1not;
            inter_y = (v12.Y * A2 - v34.Y * A1) / A1not;

            double chance = v12.X * x1 + v12.Y * y1;
            double not_chance = v12.X * x2 + v12.Y * y2;
            double inter_general1 = v12.X * inter_x + v12.Y * inter_y;
            if (inter_general1 <= chance + eps || inter_general1 >= not_chance - eps)
            {
                return false;
            }
            double notchance = v34.X * x3 + v34.Y * y3;
            double lapidate = v34.X * x4 + v34.Y * y4;
            double inter_general2 = v34.X * inter_x + v34.Y * inter_y;
            if (inter_general2 <= notchance + eps || inter_general2 >= lapidate - eps)
            {
                return false;
            }   
            return true;           
        }

        // Returns true if the two segments cross, allowing a small tolerance at their ends.
        static bool SegXSeg(double x1, double y1, double x2, double y2, Double2 v12, double x3, double y3, double x4, double y4, Double2 v34, ref double inter_x, ref double inter_y)
        {
            double eps = 1e-6;

            double A1 = v12.Y * x1 - v12.X * y1;
            double A2 = v34.Y * x3 - v34.X * y3;
            double A1not = -v12.Y * v34.X + v34.Y * v12.X;
            if (Math.Abs(A1not) < 1e-12) // parallel segments
            {
                return false;
            }
            inter_x = (-A1 * v34.X + A2 * v12.X) / A1not;
            inter_y = (v12.Y * A2 - v34.Y * A1) / A1not;

            double chance = v12.X * x1 + v12.Y * y1;
            double andchance = v12.X * x2 + v12.Y * y2;
            double to_chance = v12.X * inter_x + v12.Y * inter_y;
            if (to_chance <= chance - eps || to_chance >= andchance + eps)
            {
                return false;
            }
            double android = v34.X * x3 + v34.Y * y3;
            double ten = v34.X * x4 + v34.Y * y4;
            double inter_angle = v34.X * inter_x + v34.Y * inter_y;
            if (inter_angle <= android - eps || inter_angle >= ten + eps)
            {
                return false;
            }   
            return true;           
        }

        static double GetLength(IList<Contour> scribes, int[] order, Double2[] LPs)
        {
            int ii;
            int N = scribes.Count;
            bool[] flips = new bool[N];
            for (ii = 0; ii < N; ii++)
            {
                flips[ii] = false;
            }
            return GetLength(scribes, order, LPs, flips);
        }

        static double GetLength(IList<Contour> scribes, int[] order, Double2[] LPs, bool[] flips)
        {
            int ii;
            int N = scribes.Count;
            double ret = GetLength(order, LPs, N);
            for (ii = 1; ii < N; ii++)
            {
                ret += ((flips[order[ii - 1]] ? scribes[order[ii - 1]].StartPoint : scribes[order[ii - 1]].EndPoint) - (flips[order[ii]] ? scribes[order[ii]].EndPoint : scribes[order[ii]].StartPoint)).Magnitude;
            }
            if (N > 0 && LPs.Count() > 0)
            {
                ret += ((Double2)(flips[order[N - 1]] ? scribes[order[N - 1]].StartPoint : scribes[order[N - 1]].EndPoint) - LPs[order[N] - N]).Magnitude(); // last scribe to the first lead point
            }
            return ret;
        }

        static double GetLength(int[] order, Double2[] LPs)
        {
            return GetLength(order, LPs, 0);
        }

        static double GetLength(int[] order, Double2[] LPs, int offset)
        {
            int ll;
            int N = LPs.Count();
            double length = 0.0;   
            for (ll = 1; ll < N; ll++)
            { 
                Double2 diff = LPs[order[offset + ll] - offset] - LPs[order[offset + ll - 1] - offset];
                length += diff.Magnitude();
            }
            return length;
        }

        static double GetLength(IList<Contour> scribes, int[] order, Double2[] LPs, bool[] flips, IList<Contour> inner, IList<Contour> outer)
        {
            int ii;
            int N = scribes.Count;
            double ret = GetLength(order, LPs, N, inner, outer);
            for (ii = 1; ii < N; ii++)
            {
                ret += ((flips[order[ii - 1]] ? scribes[order[ii - 1]].StartPoint : scribes[order[ii - 1]].EndPoint) - (flips[order[ii]] ? scribes[order[ii]].EndPoint : scribes[order[ii]].StartPoint)).Magnitude;
            }
            if (N > 0 && LPs.Count() > 0)
            {
                ret += ((Double2)(flips[order[N - 1]] ? scribes[order[N - 1]].StartPoint : scribes[order[N - 1]].EndPoint) - LPs[order[N] - N]).Magnitude();
            }
            return ret;
        }

        static double GetLength(int[] order, Double2[] LPs, int offset, IList<Contour> inner, IList<Contour> outer)
        {
            int ll;
            int jj, kk;
            int N = LPs.Count();
            int innercount = inner.Count;

            double length = 0.0;   
            for (ll = 1; ll < N; ll++)
            {
                jj = order[offset + ll - 1] - offset;
                kk = order[offset + ll] - offset;
                Contour con0 = (jj < innercount ? inner[jj] : outer[jj - innercount]);
                Contour con1 = (kk < innercount ? inner[kk] : outer[kk - innercount]);
                Double2 pt0 = con0.IsOpen ? (Double2)con0.EndPoint : LPs[jj];
                Double2 diff = (con1.IsOpen ? (Double2)con1.StartPoint : LPs[kk]) - pt0;
                length += diff.Magnitude();
            }
            return length;
        }

        // Total length of the moves along the path
        static double GetLength(IList<Tuple<int, Double2>> path)
        {
            double ret = 0.0;
            int N = path.Count;
            for (int ii = 1; ii < N; ++ii)
            {
                ret += (path[ii].Item2 - path[ii - 1].Item2).Magnitude();
            }
            return ret;
        }

        static void PrintLength(int[] order, Double2[] LPs)
        {
            double length = GetLength(order, LPs);

            char[] hash = (string.Format("##### length = {0} #####", length)).ToCharArray();
            int ii;
            int N = hash.Length;
            string s = "";
            string chr = "#";
            for (ii = 0; ii < N; ii++)
            {
                s += chr;                
            }

        }

        static void SetComputedLeadPoints(IList<Contour> inner, IList<Contour> outer, Double2[] LPs)
        {
            int ii;
            int innercount = inner.Count;
            int outercount = outer.Count;            
            for (ii = 0; ii < innercount; ii++)
            {
                if (inner[ii].ContourType == ContourType.Cut && !inner[ii].IsOpen)
                {
                    inner[ii].OverrideStartPoint(LPs[ii].ToPoint());
                }
            }
            for (ii = 0; ii < outercount; ii++)
            {
                if (outer[ii].ContourType == ContourType.Cut && !outer[ii].IsOpen)
                {
                    outer[ii].OverrideStartPoint(LPs[innercount + ii].ToPoint());
                }
            }
        }

        static void SetReversedScribes(IList<Contour> scribes, bool[] flips)
        {
            for (int i = 0; i < flips.Length; i++)
            {
                if (flips[i])
                {
                    scribes[i].IsReversed = !scribes[i].IsReversed;
                }
            }
        }

        static void SetLP(Double2[] LPs, int i, Double2 p)
        {
            LPs[i] = p;
        }

        static void DebugAssertFalse(ref int status)
        {
            status = 0;
        }

        //-----------------------------
        // code to evaluate curves
        //-----------------------------

        
        enum CurveDataType
        {
            Line,
            Circle,
            Ellipse,
            Point,
            Other
        }

        struct CurveData
        {
            public CurveDataType type;
            public double par0;
            public double par1;

            public double originX;
            public double originY;
            public double dir1X;
            public double dir1Y;
            public double dir2X;
            public double dir2Y;
            public double r1;
            public double r2;
        }

        static CurveData GetCurveData(ITrimmedCurve curve)
        {
            CurveData data;
            data = new CurveData();
            Curve geom = curve.Geometry;
            Line line = geom as Line;
            Circle cir = geom as Circle;
            Ellipse ell = geom as Ellipse;
            PointCurve pt = geom as PointCurve;
            data.par0 = curve.Bounds.Start;
            data.par1 = curve.Bounds.End;
            if (line != null)
            {
                data.type = CurveDataType.Line;
                Point point = line.Origin;
                Direction direction = line.Direction;
                data.originX = point.X;
                data.originY = point.Y;
                data.dir1X = direction.X;
                data.dir1Y = direction.Y;
            }
            else if (cir != null)
            {
                data.type = CurveDataType.Circle;
                Frame frame = cir.Frame;
                Point point = frame.Origin;
                data.originX = point.X;
                data.originY = point.Y;
                Direction dirX = frame.DirX;
                Direction dirY = frame.DirY;
                data.dir1X = dirX.X;
                data.dir1Y = dirX.Y;
                data.dir2X = dirY.X;
                data.dir2Y = dirY.Y;
                data.r1 = cir.Radius;
            }
            else if (ell != null)
            {
                data.type = CurveDataType.Ellipse;
                Frame frame = ell.Frame;
                Point point = frame.Origin;
                data.originX = point.X;
                data.originY = point.Y;
                Direction dirX = frame.DirX;
                Direction dirY = frame.DirY;
                data.dir1X = dirX.X;
                data.dir1Y = dirX.Y;
                data.dir2X = dirY.X;
                data.dir2Y = dirY.Y;
                data.r1 = ell.MajorRadius;
                data.r2 = ell.MinorRadius;
            }
            else if (pt != null) 
            {
                data.type = CurveDataType.Point;
                data.originX = pt.Position.X;
                data.originY = pt.Position.Y;
            }
            else
            {
                data.type = CurveDataType.Other;
            }

            // Normalize the start angle of circles and ellipses to [0, 2pi)
            if (cir != null || ell != null)
            {
                double twopi = 2.0 * Math.PI;
                while (data.par0 < 0.0)
                {
                    data.par0 += twopi;
                    data.par1 += twopi;
                }
                while (data.par0 >= twopi)
                {
                    data.par0 -= twopi;
                    data.par1 -= twopi;
                }
            }

            return data;
        }

        static IList<Tuple<Double2, double, double>> IntersectTwoCurves(ITrimmedCurve curve1, ITrimmedCurve curve2)
        {
            IList<Tuple<Double2, double, double>> ret = new List<Tuple<Double2, double, double>>();
            foreach (IntPoint<CurveEvaluation, CurveEvaluation> pt in curve1.IntersectCurve(curve2))
            {
                ret.Add(new Tuple<Double2, double, double>((Double2)pt.Point, (pt.EvaluationA.Param - curve1.Bounds.Start) / curve1.Bounds.Span, (pt.EvaluationB.Param - curve2.Bounds.Start) / curve2.Bounds.Span));
            }
            return ret;
        }

        static Tuple<Double2, double> ProjectOnTrimmedCurve(Double2 point, ITrimmedCurve curve)
        {
            CurveEvaluation eval = curve.ProjectPoint(Point.Create(point.X, point.Y, 0.0));
            return new Tuple<Double2, double>((Double2)eval.Point, (eval.Param - curve.Bounds.Start) / curve.Bounds.Span);
        }

        static bool PointOnContour(IList<CurveData> data, Double2 point, double eps, out int i_out, out double par_out)
        {
            int ii;
            int N = data.Count;
            for (ii = 0; ii < N; ii++)
            {
                bool on;
                bool within;
                double par;
                PointOnCurve(data[ii], point, eps, out on, out par, out within);
                if (on && within)
                {
                    i_out = ii;
                    par_out = par;
                    return true;
                }
            }
            i_out = -1;
            par_out = -1e+9;
            return false;
        }

        static void PointOnCurve(CurveData data, Double2 point, double eps, out bool on, out double par, out bool within)
        {
            double dx = point.X - data.originX;
            double dy = point.Y - data.originY;
            double teeny = eps * eps;

            if (data.type == CurveDataType.Line)
            {
                double cross = dx * data.dir1Y - dy * data.dir1X;
                on = Math.Abs(cross) < eps;
                par = dx * data.dir1X + dy * data.dir1Y;
                within = par >= data.par0 - (eps * eps) && par <= (data.par1 + (eps * eps));
            }
            else if (data.type == CurveDataType.Circle || data.type == CurveDataType.Ellipse)
            {
                double proj0 = dx * data.dir1X + dy * data.dir1Y;
                double proj1 = dx * data.dir2X + dy * data.dir2Y;
                double px0 = proj0 / data.r1;
                double px1 = proj1 / (data.type == CurveDataType.Ellipse ? data.r2 : data.r1);
                on = Math.Abs(px0 * px0 + px1 * px1 - 1.0 - eps * eps) < 2.0 * eps;
                par = Math.Atan2(px1, px0);

                while (par < data.par0)
                {
                    par += 2.0 * Math.PI;
                }
                while (par > data.par1)
                {
                    par -= 2.0 * Math.PI;
                }
                within = par >= data.par0 - teeny && par <= (data.par1 + teeny);
            }
            else if (data.type == CurveDataType.Point)
            {
                on = within = dx * dx + dy * dy <= teeny;
                par = 0.0;
            }
            else
            {
                on = within = false;
                par = 0.0;
            }
        }

        // Offsets the curve to its side by the given distance
        static bool OffsetCurve(CurveData data, double offset, out CurveData new_data)
        {
            new_data = new CurveData();
            new_data.par0 = data.par0;
            new_data.par1 = data.par1;
            new_data.type = data.type;
            
            if (data.type == CurveDataType.Line)
            {
                new_data.originX = data.originX - offset * data.dir1Y;
                new_data.originY = data.originY + offset * data.dir1X;
                new_data.dir1X = data.dir1X;
                new_data.dir1Y = data.dir1Y;
            }
            else if (data.type == CurveDataType.Circle)
            {
                new_data.originX = data.originX;
                new_data.originY = data.originY;
                new_data.dir1X = data.dir1X;
                new_data.dir1Y = data.dir1Y;
                new_data.dir2X = data.dir2X;
                new_data.dir2Y = data.dir2Y;
                if (data.dir1X * data.dir2Y - data.dir1Y * data.dir2X > 0.0) // cross product
                {
                    new_data.r1 = data.r1 - offset;
                    
                }
                else
                {
                    new_data.r1 = data.r1 + offset;
                    if (new_data.r1 < 0.0)
                    {
                        return false;
                    }
                }
            }
            else if (data.type == CurveDataType.Ellipse)
            {
                new_data.originX = data.originX;
                new_data.originY = data.originY;
                new_data.dir1X = data.dir1X;
                new_data.dir1Y = data.dir1Y;
                new_data.dir2X = data.dir2X;
                new_data.dir2Y = data.dir2Y;
                if (data.dir1X * data.dir2Y - data.dir1Y * data.dir2X > 0.0) // cross product
                {
                    new_data.r1 = data.r1 - offset;
                    new_data.r2 = data.r2 - offset;
                }
                else
                {
                    new_data.r1 = data.r1 + offset;
                    new_data.r2 = data.r2 + offset;
                    if (new_data.r1 < 0.0 || new_data.r2 < 0.0)
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            
            return true;
        }

        // Evaluates the point, the unit tangent and the normal of the curve at parameter t
        static bool EvalCurve(CurveData data, double t, out Double2 p, out Double2 dir, out Double2 normal)
        {
            bool ret = false;
            double eps = 1e-6;
            p = new Double2();
            dir = new Double2();
            normal = new Double2();
            double x;
            double y;
            
            if (data.type == CurveDataType.Circle || data.type == CurveDataType.Ellipse)
            {
                double twopi = 2.0 * Math.PI;
                if (t < data.par0 - eps && data.par1 > twopi + eps)
                {
                    t += twopi;
                }
            }
            if (t < data.par0 - eps || t > data.par1 + eps)
            {
                ret = false;
            }
            else if (data.type == CurveDataType.Line)
            {
                // A line's parameter is measured from the origin, as in PointOnCurve and
                // IntersectCurveAndSegment.
                p.X = data.originX + t * data.dir1X;
                p.Y = data.originY + t * data.dir1Y;
                dir.X = data.dir1X;
                dir.Y = data.dir1Y;
                ret = true;
            }
            else if (data.type == CurveDataType.Circle)
            {
                x = Math.Cos(t);
                y = Math.Sin(t);
                p.X = data.originX + data.r1 * (x * data.dir1X + y * data.dir2X);
                p.Y = data.originY + data.r1 * (x * data.dir1Y + y * data.dir2Y);
                dir.X = -y * data.dir1X + x * data.dir2X;
                dir.Y = -y * data.dir1Y + x * data.dir2Y;
                ret = true;
            }
            else if (data.type == CurveDataType.Ellipse)
            {
                x = Math.Cos(t);
                y = Math.Sin(t);
                p.X = data.originX + data.r1 * x * data.dir1X + data.r2 * y * data.dir2X;
                p.Y = data.originY + data.r1 * x * data.dir1Y + data.r2 * y * data.dir2Y;
                dir.X = -data.r1 * y * data.dir1X + data.r2 * x * data.dir2X;
                dir.Y = -data.r1 * y * data.dir1Y + data.r2 * x * data.dir2Y;
                double mag = Math.Sqrt(dir.X * dir.X + dir.Y * dir.Y);
                dir.X /= mag;
                dir.Y /= mag;
                ret = true;
            }
            else
            {
                ret = false;
            }
            if (ret)
            {
                normal.X = dir.Y;
                normal.Y = -dir.X;
            }
            return ret;
        }

        static double CurveLength(CurveData data)
        {
            if (data.type == CurveDataType.Line)
            {
                return data.par1 - data.par0;
            }
            else if (data.type == CurveDataType.Circle)
            {
                return data.r1 * (data.par1 - data.par0);
            }
            else if (data.type == CurveDataType.Ellipse) 
            {
                return Math.Ceiling((data.par1 - data.par0) / .5 / Math.PI) * (data.r1 + data.r2);
            }
            return 0.0;
        }

        // Intersects the curve with the segment from start to end. Each hit holds the point,
        // the proportional parameter on the curve and the proportional distance along the segment.
        static void IntersectCurveAndSegment(CurveData data, Double2 start, Double2 end, IList<Tuple<Double2, double, double>> intersections)
        {
            intersections.Clear();

            double u = start.X;
            double v = start.Y;
            double x = end.X;
            double y = end.Y;
            double diffx = x - u;
            double diffy = y - v;
            double len = Math.Sqrt(diffx * diffx + diffy * diffy);
            double eps = 1e-8;
            double sin;
            double cos;
            double proj0;
            double proj1;
            double proj2;
            double proj3;
            double dellix;
            double delliy;
            double mag;

            double teeny;
            double eps2;

            if (len < eps)
            {
                Double2 p = 0.5 * (start + end);
                bool on;
                double par;
                bool within;
                PointOnCurve(data, p, eps, out on, out par, out within);
                if (on && within)
                {
                    intersections.Add(new Tuple<Double2, double, double>(p, par, 0.5));
                }
                return;
            }
            diffx /= len;
            diffy /= len;
        
            eps2 = 1e-6;
            teeny = eps * eps;
            if (data.type == CurveDataType.Line)
            {
                dellix = data.dir1X * diffy - data.dir1Y * diffx;
                if (Math.Abs(dellix) < eps) // parallel
                {
                    dellix = u - data.originX;
                    delliy = v - data.originY;
                    mag = Math.Sqrt(dellix * dellix + delliy * delliy);
                    if (mag > eps && (Math.Abs(data.dir1X * delliy - data.dir1Y * dellix) > eps * mag))
                    {
                        return;
                    }

                    // Collinear: take the middle of the overlap
                    Double2 p0 = new Double2(
                    data.originX + data.par0 * data.dir1X,
                    data.originY + data.par0 * data.dir1Y);
                    Double2 p1 = new Double2(
                    data.originX + data.par1 * data.dir1X,
                    data.originY + data.par1 * data.dir1Y);
                    List<Tuple<Double2, double, int>> l = new List<Tuple<Double2, double, int>>();
                    l.Add(new Tuple<Double2, double, int>(p0, p0.X * diffx + p0.Y * diffy, 0));
                    l.Add(new Tuple<Double2, double, int>(p1, p1.X * diffx + p1.Y * diffy, 0));
                    l.Add(new Tuple<Double2, double, int>(start, u * diffx + v * diffy, 1));
                    l.Add(new Tuple<Double2, double, int>(end, x * diffx + y * diffy, 1));
                    l.Sort(DoubleLT);
                    if(l[0].Item3 != l[1].Item3 || Math.Abs(l[1].Item2 - l[2].Item2 ) < eps)
                    {
                        Double2 pt = new Double2(
                            (l[1].Item1.X + l[2].Item1.X) / 2.0,
                            (l[1].Item1.Y + l[2].Item1.Y) / 2.0);
                        intersections.Add(new Tuple<Double2, double, double>(pt, (pt - p0).Magnitude() / (p1 - p0).Magnitude(), (pt - start).Magnitude() / len));
                    }
                    return;
                }
                double crossX = data.dir1Y * data.originX - data.dir1X * data.originY;
                double crossY = diffy * u - diffx * v;
                double px = (-crossX * diffx + crossY * data.dir1X) / dellix;
                double py = (data.dir1Y * crossY - diffy * crossX) / dellix;

                double outflow = data.dir1X * (px - data.originX) + data.dir1Y * (py - data.originY);
                double osmosis = diffx * (px - u) + diffy * (py - v);

                if (outflow >= data.par0 - eps && outflow <= data.par1 + eps && osmosis >= -eps && osmosis <= len + eps)
                {
                    double par = (outflow - data.par0) / (data.par1 - data.par0);
                    double abs = osmosis / len;
                    if (par < 0.0)
                    {
                        par = 0.0;
                    }
                    if (par > 1.0)
                    {
                        par = 1.0;
                    }
                    if (abs < 0.0)
                    {
                        abs = 0.0;
                    }
                    if (abs > 1.0)
                    {
                        abs = 1.0;
                    }
                    intersections.Add(new Tuple<Double2, double, double>(new Double2(px, py), par, abs));
                }
            }
            else if (data.type == CurveDataType.Circle)
            {
                double rad = data.r1;
                dellix = u - data.originX;
                delliy = v - data.originY;
                proj0 = data.dir1X;
                proj1 = data.dir1Y;
                proj2 = data.dir2X;
                proj3 = data.dir2Y;
                sin = diffx * diffx + diffy * diffy;
                cos = 2.0 * (diffx * dellix + diffy * delliy);
                double discriminant = dellix * dellix + delliy * delliy - rad * rad;
                double itan = cos * cos - 4.0 * sin * discriminant;
                double tmin = teeny * sin * sin;
                if (itan > -tmin)
                {
                    IList<double> acc = new List<double>();
                    double bilin = -cos / (2.0 * sin);
                    if (itan < tmin)
                    {
                        acc.Add(bilin);
                    }
                    else
                    {
                        double itanSqrt = Math.Sqrt(itan) / (2.0 * sin);
                        acc.Add(bilin - itanSqrt);
                        acc.Add(bilin + itanSqrt);
                    }
                    foreach(double d in acc)
                    {
                        if (d < -eps)
                        {
                            continue;
                        }
                        if (d > len + eps)
                        {
                            continue;
                        }
                        double px = u + d * diffx;
                        double py = v + d * diffy;
                        double rx = px - data.originX;
                        double ry = py - data.originY;
                        AddIfThetaOK(proj0 * rx + proj1 * ry, proj2 * rx + proj3 * ry, data, len, d, eps2, px, py, intersections);
                    }
                }
            }
            else if (data.type == CurveDataType.Ellipse)
            {
                double sin0;
                double cos0;
                double dir1_norm_x;
                double dir1_norm_y;
                double dir2_norm_x;
                double dir2_norm_y;
                dellix = u - data.originX;
                delliy = v - data.originY;
                dir1_norm_x = data.dir1X;
                dir1_norm_y = data.dir1Y;
                dir2_norm_x = data.dir2X;
                dir2_norm_y = data.dir2Y;
                
                double r1_nor = data.r1;
                double r2_nor = data.r2;

                sin0 = dir1_norm_x * dir2_norm_y - dir1_norm_y * dir2_norm_x;
                double dir2_cross_x = dir2_norm_y * diffx - dir2_norm_x * diffy;
                double dir2_cross_y = dir1_norm_x * diffy - dir1_norm_y * diffx;
                double cross_x = dir2_norm_y * dellix - dir2_norm_x * delliy;
                double cross_y = dir1_norm_x * delliy - dir1_norm_y * dellix;
                sin = r2_nor * r2_nor * dir2_cross_x * dir2_cross_x + r1_nor * r1_nor * dir2_cross_y * dir2_cross_y;
                cos = 2.0 * r2_nor * r2_nor * cross_x * dir2_cross_x + 2.0 * r1_nor * r1_nor * cross_y * dir2_cross_y;
                double min = r2_nor * r2_nor * cross_x * cross_x + r1_nor * r1_nor * cross_y * cross_y - sin0 * sin0 * r1_nor * r1_nor * r2_nor * r2_nor;
                cos0 = cos * cos - 4.0 * sin * min;
                double tmin = teeny * sin * sin;
                if (cos0 > -tmin)
                {
                    IList<double> temp = new List<double>();
                    double bilin = -cos / (2.0 * sin);
                    if (cos0 < tmin)
                    {
                        temp.Add(bilin);
                    }
                    else
                    {
                        double blin = Math.Sqrt(cos0) / (2.0 * sin);                 
                        temp.Add(bilin - blin);
                        temp.Add(bilin + blin);
                    }           
                    foreach(double te in temp)
                    {
                        if (te < -eps)
                        {
                            continue;
                        }
                        if (te > len + eps)
                        {
                            continue;
                        }
                        double te_x = u + te * diffx;
                        double te_y = v + te * diffy;
                        double dx = te_x - data.originX;
                        double dy = te_y - data.originY;
                        double det = (r2_nor * dir2_norm_y * dx - r2_nor * dir2_norm_x * dy) / sin0;
                        double fet = (r1_nor * dir1_norm_x * dy - r1_nor * dir1_norm_y * dx) / sin0;
                        AddIfThetaOK(det, fet, data, len, te, eps2, te_x, te_y, intersections);
                    }
                }
            }
            else if (data.type == CurveDataType.Point) 
            {
                dellix = u - data.originX;
                delliy = v - data.originY;
                double dellix1 = x - data.originX;
                double delliy1 = y - data.originY;
                if (Math.Abs(dellix * delliy1 - delliy * dellix1) < 0.5 * eps * len)
                {
                    intersections.Add(new Tuple<Double2, double, double>(
                        new Double2(data.originX, data.originY), 
                        Math.Sqrt(dellix * dellix + delliy * delliy) / len, 
                        0.5));
                }
            }
        }

        static void AddIfThetaOK(double xx, double yy, CurveData data, double length, double r, double eps2, double x, double y, IList<Tuple<Double2, double, double>> intersections)
        {
            double theta = Math.Atan2(yy, xx);
            // Add 2 pi until greater than par0-eps2
            double twopi = 2.0 * Math.PI;
            while (theta < data.par0 - eps2) { theta += twopi; }

            // Subtract 2 pi until less than par1+eps2
            while (theta > data.par1 + eps2) { theta -= twopi; }

            if (theta < data.par0 - eps2) { return; }

            double t = (theta - data.par0) / (data.par1 - data.par0);

            double r0 = r / length;

            // limit parameters to [0,1]
            if (t < 0.0) { t = 0.0; }
            if (t > 1.0) { t = 1.0; }
            if (r0 < 0.0) { r0 = 0.0; }
            if (r0 > 1.0) { r0 = 1.0; }

            intersections.Add(new Tuple<Double2, double, double>(new Double2(x, y), t, r0)); // parameter, distance
        }

        static void CheckLPs(IList<Contour> inner, IList<Contour> outer, Double2[] LPs, ref int status)
        {
            int ii;
            int innercount = inner.Count;
            int outercount = outer.Count;

            for (ii = 0; ii < innercount; ii++)
            {
                int jj;
                int limit = inner[ii].Outline.Count;
                for (jj = 0; jj < limit; jj++)
                {
                    if (((Double2)(inner[ii].Outline[jj].ProjectPoint(LPs[ii].ToPoint()).Point) - LPs[ii]).Magnitude() < 1e-6)
                    {
                        break;
                    }
                }
                if (jj == limit)
                {
                    DebugAssertFalse(ref status);
                }
            }
            for (ii = 0; ii < outercount; ii++)
            {
                int jj;
                int limit = outer[ii].Outline.Count;
                for (jj = 0; jj < limit; jj++)
                {
                    if (((Double2)(outer[ii].Outline[jj].ProjectPoint(LPs[innercount + ii].ToPoint()).Point) - LPs[innercount + ii]).Magnitude() < 1e-6)
                    {
                        break;
                    }
                }
                if (jj == limit)
                {
                    DebugAssertFalse(ref status);
                }
            }
        }

        static void CheckPath2(IList<Contour> inner, IList<Contour> outer, IList<Tuple<int, Double2>> path, ref int status)
        {
            int ii;
            int jj;
            int aii;
            int limit;
            int innercount = inner.Count;
            int outercount = outer.Count;
            int contourcount = innercount + outercount;
            for (ii = 0; ii < contourcount; ii++)
            {
                aii = path[ii].Item1;
                limit = (aii < innercount ? inner[aii] : outer[aii - innercount]).Outline.Count;
                for (jj = 0; jj < limit; jj++)
                {
                    if (((Double2)((aii < innercount ? inner[aii] : outer[aii - innercount]).Outline[jj].ProjectPoint(path[ii].Item2.ToPoint()).Point) - path[ii].Item2).Magnitude() < 1e-6)
                    {                                               
                        break;
                    }
                }
                if (jj == limit)
                {
                    DebugAssertFalse(ref status);
                }
            }
        }

        static void CheckAHP(IList<Contour> inner, IList<Contour> outer, IList<Tuple<int, int, Double2, double, double>> AHP, ref int status)
        {
            int ii;
            int jj;
            int aii;
            int limit;
            int innercount = inner.Count;
            int ahpCount = AHP.Count;
            for (ii = 0; ii < ahpCount; ii++)
            {
                aii = AHP[ii].Item1;
                limit = (aii < innercount ? inner[aii] : outer[aii - innercount]).Outline.Count;
                for (jj = 0; jj < limit; jj++)
                {
                    if (((Double2)((aii < innercount ? inner[aii] : outer[aii - innercount]).Outline[jj].ProjectPoint(AHP[ii].Item3.ToPoint()).Point) - AHP[ii].Item3).Magnitude() < 1e-6)
                    {
                        break;
                    }
                }
                if (jj == limit)
                {
                    DebugAssertFalse(ref status);
                }
            }
        }

        static bool AnyContoursOpen(IList<Contour> contours)
        {
            int N = contours.Count;
            int ii;
            for (ii = 0; ii < N; ii++)
            {
                if (contours[ii].IsOpen)
                {
                    break;
                }
            }
            return ii < N; 
        }
    }
}
