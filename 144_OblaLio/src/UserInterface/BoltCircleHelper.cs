using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A helper class for bolt circle creation.
    /// </summary>
    public static class BoltCircleHelper
    {
        /// <summary>
        /// Tries to find a pattern associated with the evaluation on the specified plane.
        /// </summary>
        /// <remarks>
        /// If the evaluation is a nominal face, to check if that face belongs to a pattern,
        /// that pattern will be returned. If the evaluation is a nominal edge, to check if
        /// any of the nominal edge's adjacent nominal faces are components of a pattern.
        /// </remarks>
        /// <param name="evaluation">The evaluation.</param>
        /// <param name="plane">The desired plane.</param>
        /// <param name="patternOut">The found pattern. If no pattern was found, returns null.</param>
        /// <returns><c>true</c> if a qualifying pattern was found.</returns>
        public static bool TryGetBoltCirclePattern(IEvaluation evaluation, IPlane plane, out IPattern patternOut)
        {
            // Both out value and return start cleared, so every early false leaves patternOut
            // null.
            patternOut = null;
            if (!evaluation.IsAlive() || plane == null)
                return false;
            // list of the evaluation and its parents
            List<IEvaluation> evals = new List<IEvaluation>();
            // used for nominal edges, but just collect the parents
            INominalEdge edge = evaluation as INominalEdge;
            // An edge is not itself a pattern member, so its adjacent faces are searched in its
            // place; an edge with no faces leaves the list empty and falls to the false below.
            if (edge != null)
            {
                foreach (INominalFace edgeface in edge.Faces)
                    evals.Add(edgeface);
            }
            else
                evals.Add(evaluation);
            if (evals.Count == 0)
                return false;
            List<IPattern> patterns = new List<IPattern>();
            foreach (IEvaluation dragParent in evals)
            {
                IPattern p;
                INominalFace nominalFace = dragParent as INominalFace;
                // A face that resolves directly to a pattern skips the member check, so each
                // candidate adds at most one pattern.
                if (nominalFace != null && Pattern.TryGetPattern(nominalFace, out p))
                {
                    patterns.Add(p);
                    continue;
                }
                IPatternMember patternMember = dragParent as IPatternMember;
                if (patternMember != null && patternMember.Parent != null)
                {
                    patterns.Add(patternMember.Parent);
                }
            }
            if (patterns.Count == 0) return false;
            // Patterns are tried in collection order and the first circular one whose geometry
            // qualifies wins; non-circular generators are skipped.
            foreach (IPattern p in patterns)
            {
                CircularPatternGenerator gen = p.GetGenerator<CircularPatternGenerator>();
                if (gen == null) continue;
                patternOut = p;
                bool geomFound = false;
                foreach (IPatternMember member in patternOut.Members)
                {
                    // Only the first member's alive faces are examined, because the outer break
                    // below ends the member loop after one pass.
                    foreach (INominalFace face in member.Faces.GetAliveNomFaces())
                    {
                        // The result is discarded; only the IsGeometry test on the next line
                        // decides the match.
                        face.GetGeometry<ICylinder>();
                        if (face.IsGeometry<ICylinder>())
                        {
                            Direction normal = face.ModelerFace.Normal();
                            // A cylinder face whose normal is perpendicular to the plane direction
                            // counts as a hole whose axis runs along that direction.
                            if (normal.IsPerpendicularTo(plane.Direction))
                            {
                                geomFound = true;
                                break;
                            }
                        }
                    }
                    break;
                }
                if (!geomFound)
                {
                    // Cleared so a rejected pattern is never returned through the out value when
                    // no later pattern qualifies.
                    patternOut = null;
                    continue;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates a bolt circle.
        /// </summary>
        /// <param name="parent">The parent evaluation for the bolt circle to create.</param>
        /// <param name="pattern">The pattern on which to create the bolt circle.</param>
        /// <param name="boltCircle">The created bolt circle.</param>
        public static bool TryCreateBoltCircle(IEvaluation parent, IPattern pattern, out IBoltCircle boltCircle)
        {
            // The bolt circle is created before the generator check, so a non-circular pattern
            // still yields a bolt circle and true, just without dimensions.
            boltCircle = BoltCircle.Create(parent, pattern);

            CircularPatternGenerator gen = boltCircle.Pattern.GetGenerator<CircularPatternGenerator>();
            if (gen == null)
                return true;
            IEvaluation root = boltCircle;
            // Walks up to the topmost evaluation, which is passed on as the display root for the
            // dimensions.
            while (root.Parent != null)
            {
                root = root.Parent;
            }

            IPlane plane = parent.GetPlanarParent().Plane;

            // approximate min x-y and max x-y members to optionally create smart annotations
            List<Point3D> points = new List<Point3D>(boltCircle.MembersOrigins);
            // Despite the names these hold points, not indices: the member origins at least X,
            // greatest X and greatest Y in plane coordinates.
            Point3D? minXIndex = null;
            Point3D? maxXIndex = null;
            Point3D? maxYIndex = null;
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            foreach(Point3D point in points)
            {
                // The first point seeds all three extremes. With no members they stay null and the
                // .Value reads below throw.
                if (minXIndex == null)
                {
                    minXIndex = maxXIndex = maxYIndex = point;
                    minX = maxX = point.GetProjection(plane.DirX);
                    maxY = point.GetProjection(plane.DirY);
                    continue;
                }
                
                double x = point.GetProjection(plane.DirX);
                if (minX > x)
                {
                    minX = x;
                    minXIndex = point;
                }
                if (maxX < x)
                {
                    maxX = x;
                    maxXIndex = point;
                }

                double y = point.GetProjection(plane.DirY);
                if (maxY < y)
                {
                    maxY = y;
                    maxYIndex = point;
                }
            }

            // create smart annotations
            Direction maxXDir = (minXIndex.Value - boltCircle.Circle.Origin).Direction;
            // Places the text one member radius plus half the circle radius outward, e.g. 5 + 40/2
            // = 25 past the hole centre on a radius 40 circle.
            double dimOffset = boltCircle.MemberRadius + boltCircle.Circle.Radius/2;
            Point3D textPosMax = minXIndex.Value + dimOffset * maxXDir;
            // Rotating by half the step angle puts the diameter text between two holes, e.g. 15
            // degrees for a 30 degree step.
            Matrix rotation = Matrix.CreateRotationAboutAxis(new Line(boltCircle.Circle.Origin, plane.DirZ), gen.StepAngle / 2);
            maxXDir = rotation * maxXDir;
            textPosMax = rotation * textPosMax;
            IDimensionPresentation dim = null;
            TryCreateDiameterOrRadialDimensionFromBoltCircle(parent as IFramedEvaluation, boltCircle, root, plane, textPosMax, false, true, out dim);

            IList<IBoltCircleMemberCenterLineHandle> handles = boltCircle.GetChildren<IBoltCircleMemberCenterLineHandle>();
            foreach (IBoltCircleMemberCenterLineHandle handle in handles)
            {
                // Points are indexed by handle.MemberIndex, so handles and MembersOrigins must
                // share the same member order.
                if (points[handle.MemberIndex] == maxXIndex.Value)
                {
                    // second dimension horizontal
                    maxXDir = new Direction(plane.DirX + plane.DirY);
                    textPosMax = maxXIndex.Value + dimOffset * maxXDir;
                    TryCreateDiameterOrRadialDimensionFromBoltCircle(parent as IFramedEvaluation, handle, root, plane, textPosMax, false, true, out dim);
                    if (dim == null) break;
                    dim.LeaderTerminatorPosition = LeaderTerminatorPosition.Opposite;
                    dim.EnforceDimensionLine = false;
                    dim.OneLeaderTerminator = true;
                    break;
                }
            }
            for (int i = 0; i < handles.Count; ++i)
            {
                if (points[handles[i].MemberIndex] == maxYIndex.Value)
                {
                    int neighbor = i + 1;
                    // For the last member the neighbour wraps to the first on a periodic pattern,
                    // otherwise it falls back to the previous member.
                    if (neighbor == handles.Count)
                        neighbor = gen.IsPeriodic ? 0 : i-1;           
                    Point3D refPoint1 = points[i];
                    Point3D refPoint2 = points[neighbor];
                    // newWidth is half the chord between neighbours, so refPoint is the chord
                    // midpoint and the text sits on the bisecting ray.
                    double newWidth = (refPoint2 - refPoint1).Magnitude / 2;
                    Point3D refPoint = refPoint2 + newWidth * (refPoint1 - refPoint2).Direction;
                    double angularDist = 1.5 * boltCircle.Circle.Radius;
                    maxXDir = (refPoint - boltCircle.Circle.Origin).Direction;
                    textPosMax = boltCircle.Circle.Origin + angularDist * maxXDir;
                    TryCreateAngularDimensionFromBoltCircle(parent as IFramedEvaluation, pattern, i, neighbor, root, plane, textPosMax, true, out dim);
                    if (dim == null) break;
                    double width = dim.Notes.GetFirstMember().Width;
                    // Pushes the text outward when it is wider than the gap, e.g. radius 40, width
                    // 12 and half chord 8 gives 40*0.85*12/8 = 51, beyond the default 60? no, 51 <
                    // 60 keeps default.
                    double minAngularDist = boltCircle.Circle.Radius * 0.85 * width/newWidth;
                    // Text already far enough out is left where TryCreateAngularDimension placed
                    // it.
                    if (angularDist >= minAngularDist) break;
                    dim.TextPosition = boltCircle.Circle.Origin + minAngularDist * maxXDir;
                    break;
                } 
            }

            // The dimension results are ignored, so success depends only on the bolt circle
            // existing.
            return true;
        }

        /// <summary>
        /// Creates a radial or diameter dimension from a bolt circle object to a design space geometry.
        /// </summary>
        /// <param name="dimensionParent">Dimension parent.</param>
        /// <param name="boltCircleReference">Object to create dimension to, whether Bolt Circle or Pattern Member Center Line.</param>
        /// <param name="displayRootModel">Root to display helper graphics to, usually active context root.</param>
        /// <param name="annotationPlane">Annotation plane.</param>
        /// <param name="textPosition">Text dimension position.</param>
        /// <param name="createRadialDim">Create radial dimension? If false, creates a diameter dimension.</param>
        /// <param name="forcePaperSpace">If true, tightly constrains to paper space.</param>
        /// <param name="dimPresentation">The created dimension.</param>
        /// <returns>True if the diameter or radial dimension was created.</returns>
        static public bool TryCreateDiameterOrRadialDimensionFromBoltCircle(IFramedEvaluation dimensionParent, IEvaluation boltCircleReference, IEvaluation displayRootModel, IPlane annotationPlane, Point3D textPosition, bool createRadialDim, bool forcePaperSpace, out IDimensionPresentation dimPresentation)
        {
            dimPresentation = null;

            IBoltCircle boltCircle = boltCircleReference as IBoltCircle;
            IBoltCircleMemberCenterLineHandle handle = boltCircleReference as IBoltCircleMemberCenterLineHandle;
            // Only a bolt circle or one of its member centre line handles can carry this
            // dimension.
            if (boltCircle == null && handle == null)
                return false;

            IPattern pattern = null;
            if (boltCircle != null)
            {
                pattern = boltCircle.Pattern;
            }
            else if (handle != null)
            {
                IBoltCircle bc = handle.Parent;
                if (bc == null) return false;
                pattern = bc.Pattern;
            }
            if (pattern == null || pattern.IsDeleted) return false;

            Matrix projection;
            IEvaluation evalParent, drawingEvalChild;
            IDrawingView projectView;
            // Maps the design space pattern to its counterpart in the drawing view, which the pick
            // geometry must reference.
            if (!DrawingViewHelper.TryConvertToDimensionSpace(pattern, displayRootModel, out drawingEvalChild, out evalParent, out projection, out projectView))
                return false;
            IPattern drawingPattern = drawingEvalChild as IPattern;
            if (drawingPattern == null) return false;

            // Generate the dimension parent, construct the dimension text referencing wireframe circle geometry, then create the dimension
            ICollection<DerivedGeometryPickResult> dims1 = EmptyCollection<DerivedGeometryPickResult>.Default;

            // create a dimension point pick result on the bolt circle
            DerivedGeometryPickResult pickResult = default(DerivedGeometryPickResult);
            if (boltCircle != null)
            {
                // A bolt circle measures the whole pattern circle; a handle measures the circle of
                // its own member.
                pickResult = new DerivedGeometryPickResult(null, new CircleOfPattern(drawingPattern, null), evalParent, drawingEvalChild, drawingEvalChild.Context, pattern, projectView);
            }
            else if (handle != null)
            {
                pickResult = new DerivedGeometryPickResult(null, new CircleOfPatternMember(drawingPattern.Moniker, handle.MemberIndex, null), evalParent, drawingEvalChild, drawingEvalChild.Context, pattern, projectView);
            }
            else
            {
                return false;
            }
            dims1 = new DerivedGeometryPickResult[] { pickResult };

            // The caller's parent is kept because the demanded parent may differ and both are
            // needed to create the dimension.
            IFramedEvaluation saveDimensionParent = dimensionParent;
            // Apply transform to operate in drawing frame
            dims1 = DimensionUIHelper.TryConvertToViewAnnotationFrameSpace(dimensionParent, dims1);
            if (dims1 == null || dims1.Count < 1)
                return false;

            dimensionParent = DimensionUIHelper.DemandDimensionParent(dims1.GetFirstMember(), saveDimensionParent);
            if (dimensionParent == null)
                return false;

            if (!DimensionCreationHelper.TryCreateDiameterOrRadialDimension(dims1, dimensionParent, saveDimensionParent, annotationPlane, textPosition, createRadialDim, forcePaperSpace, out dimPresentation))
                return false;

            PatternCountTextReference textRef = null;
            // Only member dimensions get the places count; a whole-circle dimension succeeds
            // without it.
            if (handle == null || TryCreatePatternCountTextReference(dimPresentation, drawingPattern, out textRef))
                return true;
            return false;
        }

        /// <summary>
        /// This function creates a PatternCountTextReference and inserts it into the active text span.
        /// </summary>
        /// <param name="dimPresentation">Dimension presentation to get text from.</param>
        /// <param name="pattern">Pattern for the Pattern Count Text Reference.</param>
        /// <param name="insertedRef">The refernce that was created.</param>
        /// <returns>True if the Pattern Count text reference was successfully created.</returns>
        public static bool TryCreatePatternCountTextReference(IDimensionPresentation dimPresentation, IPattern pattern, out PatternCountTextReference insertedRef)
        {
            insertedRef = null;
            if (dimPresentation == null || pattern == null) return false;
            INote note = dimPresentation.Notes.GetFirstMember();
            if (note == null) return false;
            IText text = note.NoteText;
            // The tag may already sit at the start or end of the text separated by one space;
            // insertion then goes right after or right before that space.
            string numPlacesSpaceTag = PatternCountTextReference.NumberOfPlacesTag + " ";
            string spaceNumPlacesTag = " " + PatternCountTextReference.NumberOfPlacesTag;
            string dimText = text.SimpleString;
            int insertionIndex = 0;
            if (dimText != null)
            {
                // With null text the index stays 0 and the reference goes at the start.
                if (dimText.StartsWith(numPlacesSpaceTag))
                    insertionIndex = numPlacesSpaceTag.Length;
                else if (dimText.EndsWith(spaceNumPlacesTag))
                    insertionIndex = text.TextLength - spaceNumPlacesTag.Length;
            }
            insertedRef = new PatternCountTextReference(pattern, PatternCountTextReference.NumberOfPlacesTag);
            // At index 0 a space is inserted first, then the reference at the same index lands in
            // front of it, giving tag then space then text.
            if (insertionIndex == 0) // add space if inserting 'NofPI' text manually
                text.InsertText(insertionIndex, " ");
            return text.InsertReference(insertionIndex, insertedRef) != null;
        }

        /// <summary>
        /// Creates an angular dimension between two pattern members to a design space geometry.
        /// </summary>
        /// <param name="dimensionParent">Dimension parent.</param>
        /// <param name="pattern">Pattern to dimension.</param>
        /// <param name="firstIndex">Index of first pattern member in angular dimension. </param>
        /// <param name="secondIndex">Index of second pattern member in angular dimension.</param>
        /// <param name="displayRootModel">Root to display helper graphics to, usually active context root.</param>
        /// <param name="annotationPlane">Annotation plane.</param>
        /// <param name="textPosition">Text dimension position.</param>
        /// <param name="forcePaperSpace">If true, tightly constrains to paper space.</param>
        /// <param name="dimPresentation">The created dimension.</param>
        /// <returns>True if the diameter or radial dimension was created.</returns>
        public static bool TryCreateAngularDimensionFromBoltCircle(IFramedEvaluation dimensionParent, IPattern pattern, int firstIndex, int secondIndex, IEvaluation displayRootModel, IPlane annotationPlane, Point3D textPosition, bool forcePaperSpace, out IDimensionPresentation dimPresentation)
        {
            dimPresentation = null;
            if (pattern == null || firstIndex < 0 || secondIndex < 0)
                return false;

            if (pattern == null || pattern.IsDeleted) return false;

            Matrix projection;
            IEvaluation evalParent, drawingEvalPattern;
            IDrawingView projectView;
            if (!DrawingViewHelper.TryConvertToDimensionSpace(pattern, displayRootModel, out drawingEvalPattern, out evalParent, out projection, out projectView))
                return false;
            IPattern drawingPattern = drawingEvalPattern as IPattern;
            if (drawingPattern == null) return false;

            // Generate the dimension parent, construct the dimension text referencing wireframe circle geometry, then create the dimension
            ICollection<DerivedGeometryPickResult> dims1 = EmptyCollection<DerivedGeometryPickResult>.Default;
            // The two segments run from each member toward the other with endpoints swapped,
            // giving the two legs of the angle.
            DerivedGeometryPickResult pickResult1 = new DerivedGeometryPickResult(null, new LineSegmentOfCircularPattern(drawingPattern, firstIndex, secondIndex), evalParent, drawingEvalPattern, drawingEvalPattern.Context, pattern, projectView);
            dims1 = new DerivedGeometryPickResult[] { pickResult1 };

            ICollection<DerivedGeometryPickResult> dims2 = EmptyCollection<DerivedGeometryPickResult>.Default;
            DerivedGeometryPickResult pickResult2 = new DerivedGeometryPickResult(null, new LineSegmentOfCircularPattern(drawingPattern, secondIndex, firstIndex), evalParent, drawingEvalPattern, drawingEvalPattern.Context, pattern, projectView);
            dims2 = new DerivedGeometryPickResult[] { pickResult2 };

            IFramedEvaluation saveDimensionParent = dimensionParent;
            // Apply transform to operate in drawing frame
            dims1 = DimensionUIHelper.TryConvertToViewAnnotationFrameSpace(dimensionParent, dims1);
            if (dims1 == null || dims1.Count < 1)
                return false;

            dims2 = DimensionUIHelper.TryConvertToViewAnnotationFrameSpace(dimensionParent, dims2);
            if (dims2 == null || dims2.Count < 1)
                return false;

            // The parent is demanded from the first leg only; the second leg is assumed to share
            // it.
            dimensionParent = DimensionUIHelper.DemandDimensionParent(dims1.GetFirstMember(), saveDimensionParent);
            if (dimensionParent == null)
                return false;

            if (!DimensionCreationHelper.TryCreateAngularDimension(dims1, dims2, dimensionParent, saveDimensionParent, annotationPlane, textPosition, forcePaperSpace, out dimPresentation))
                return false;
            PatternCountTextReference textRef = null;
            // Angular dimensions always carry the places count, so its failure fails the whole
            // call.
            return TryCreatePatternCountTextReference(dimPresentation, drawingPattern, out textRef);
        }

    }
}
