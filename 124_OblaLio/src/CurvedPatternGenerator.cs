/*
 * Keeps a single row of copies of a selection spaced evenly along a curve (CountY is always 1).
 * The static TryCreate overloads turn a selection into a TransformsAlongCurve, then read its
 * segments and guide faces from the evaluation context. From these they build an edge-to-face map
 * and the full and trimmed curves, both mapped through the inverse of the master transform.
 * Instances are never changed after construction: NewCount and Retrim return new generators.
 * Transforms recomputes every copy's matrix on each read through GetTransformsWithGuides, which
 * orients copies by the guide faces where it can and by the curve alone elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio
{
    public class CurvedPatternGenerator : PatternGenerator2D
    {
        /// <summary>
        /// Context the generator was built with; Retrim passes it unchanged to the new generator.
        /// </summary>
        private readonly IEvalContext context;
        private readonly TransformsAlongCurve transformsAlongCurve;
        private readonly ITrimmedCurve trimmedCurve;
        /// <summary>
        /// Untrimmed curve that Retrim trims again; when built through TryCreate it is stored after
        /// mapping by the inverse of masterTransform, like trimmedCurve.
        /// </summary>
        private readonly ITrimmedCurve fullCurve;
        private readonly Matrix masterTransform;
        /// <summary>
        /// Flag reported alongside the trimmed curve by TryGetTrimmedCurves or Trim; it is only
        /// stored and exposed through Reversed.
        /// </summary>
        private readonly bool reversed;
        /// <summary>
        /// Guide faces per live curve edge, read by GetTransformsWithGuides to orient copies lying
        /// on that edge; Retrim shares this map by reference, while NewCount rebuilds it from the
        /// context.
        /// </summary>
        private readonly MultiValueDictionary<INominalEdge, INominalFace> edgeFaceMap;
        private readonly int countX;


        public CurvedPatternGenerator NewCount(IEvalContext context, int newCount)
        {
            // Goes back through the full TryCreate path rather than copying fields, so segments,
            // faces and curves are read again from the given context and the result can be null.
            return TryCreate(context, this.transformsAlongCurve, this.masterTransform, newCount);
        }
        public CurvedPatternGenerator Retrim(Point3D startPoint, Point3D endPoint, bool rotate)
        {
            // Both points are projected onto the full curve, and their parameters are turned into
            // proportions of its interval before the proportion-based Retrim is called.
            double startParam = this.FullCurve.ProjectPoint(startPoint).Param;
            double endParam = this.FullCurve.ProjectPoint(endPoint).Param;
            double start = this.FullCurve.Interval.GetProportion(startParam);
            double end = this.FullCurve.Interval.GetProportion(endParam);
            return this.Retrim(start, end, rotate);
        }
        public CurvedPatternGenerator Retrim(double newStart, double newEnd)
        {
            return this.Retrim(newStart, newEnd, this.Rotate);
        }
        public CurvedPatternGenerator Retrim(double newStart, double newEnd, bool rotate)
        {
            // Only the start, end and rotate values change; the derived composite curve and face
            // monikers carry over from the current TransformsAlongCurve.
            TransformsAlongCurve newTransformsAlongCurve = new TransformsAlongCurve(newStart, newEnd, rotate, this.transformsAlongCurve.DerivedCompositeCurve, this.transformsAlongCurve.FaceMonikers);
            bool reversed;
            // When Trim yields null, the current trimmed curve is kept, while reversed still takes
            // whatever Trim wrote.
            ITrimmedCurve newTrimmedCurve = newTransformsAlongCurve.Trim(this.fullCurve, out reversed) ?? this.trimmedCurve;
            return new CurvedPatternGenerator(this.context, newTransformsAlongCurve, this.masterTransform, newTrimmedCurve, this.fullCurve, reversed, this.countX, this.edgeFaceMap);
        }
        /// <summary>
        /// Which selected faces may guide the copies: <see cref="NurbsOnly"/> takes a selection only while each
        /// of its faces lies on a free-form (NURBS) surface.
        /// </summary>
        [Flags]
        public enum BaseSurfaceFlags
        {
            None = 0,
            NurbsOnly = 1
        }

        /// <summary>
        /// As <see cref="TryCreate(IEvalContext, ICollection{IEvaluation}, bool, int)"/> with two copies; null
        /// when a selected face is of a kind the flags leave out.
        /// </summary>
        public static CurvedPatternGenerator TryCreate(IEvalContext context, ICollection<IEvaluation> selection, bool rotate, BaseSurfaceFlags baseSurfaces)
        {
            // Only selected items that are INominalFace are checked; edges or other items in the
            // selection never cause a refusal.
            if ((baseSurfaces & BaseSurfaceFlags.NurbsOnly) != 0 &&
                selection.OfType<INominalFace>().Any(face => face.ModelerFace.SurfaceType != SurfaceType.Nurbs))
            {
                return null;
            }
            return TryCreate(context, selection, rotate, 2);
        }
        public static CurvedPatternGenerator TryCreate(IEvalContext context, ICollection<IEvaluation> selection, bool rotate, int count)
        {
            CompositeCurve curve;
            // Null from TransformsAlongCurve.TryCreate means the selection does not describe a
            // usable curve, and the whole creation fails.
            TransformsAlongCurve transformsAlongCurve = TransformsAlongCurve.TryCreate(selection, rotate, out curve);
            if (transformsAlongCurve == null)
            {
                return null;
            }
            return TryCreate(context, transformsAlongCurve, Matrix.Identity, count);
        }
        public static CurvedPatternGenerator TryCreate(IEvalContext context, TransformsAlongCurve transformsAlongCurve, Matrix masterTransform, int count)
        {
            // Every failure in this chain returns null rather than throwing, so callers must check
            // the result.
            if (context == null|| transformsAlongCurve == null)  return null;
            IList<ISegment> segments = transformsAlongCurve.DerivedCompositeCurve.GetSegments(context);
            ICollection<INominalFace> faces = transformsAlongCurve.GetFaces(context);
            if (segments == null || faces == null)
            {
                return null;
            }
            // The map is built from the untrimmed segment list, so guide faces are known for edges
            // outside the current trim as well.
            MultiValueDictionary<INominalEdge, INominalFace> edgeFaceMap = EdgeFaceMap(segments, faces);
            ITrimmedCurve fullCurve, trimmedCurve;
            bool reversed;
            if (!transformsAlongCurve.TryGetTrimmedCurves(context, out fullCurve, out trimmedCurve, out reversed))
            {
                return null;
            }
            // Both curves are mapped by the inverse master transform, so the matrices built along
            // them later work in the frame before the master transform.
            fullCurve = Geometry.TrimmedCurve.Create(fullCurve, masterTransform.Inverse);
            trimmedCurve = Geometry.TrimmedCurve.Create(trimmedCurve, masterTransform.Inverse);
            return new CurvedPatternGenerator(context, transformsAlongCurve, masterTransform, trimmedCurve, fullCurve, reversed, count, edgeFaceMap);
        }


        public CurvedPatternGenerator (IEvalContext context, TransformsAlongCurve transformsAlongCurve, Matrix masterTransform, ITrimmedCurve trimmedCurve, ITrimmedCurve fullCurve, bool reversed, int count, MultiValueDictionary<INominalEdge, INominalFace> edgeFaceMap)
        {
            this.context = context;
            this.transformsAlongCurve = transformsAlongCurve;
            this.masterTransform = masterTransform;
            this.fullCurve = fullCurve;
            this.trimmedCurve = trimmedCurve;
            this.reversed = reversed;
            this.countX = count;
            this.edgeFaceMap = edgeFaceMap;
        }

        public override IDerivedPatternGenerator GetDerivedPatternGenerator()
        {
            return new DerivedCurvedPatternGenerator(this.transformsAlongCurve);
        }

        public override PatternGenerator2D Transform(Matrix transform, int moving, ICollection<int> anchors)
        {
            // Moving a single member is not supported for curved patterns; callers always get
            // null.
            return null;
        }
        public TransformsAlongCurve TransformsAlongCurve
        {
            get
            {
                return this.transformsAlongCurve;
            }
        }
        public bool Rotate
        {
            get
            {
                return this.transformsAlongCurve.Rotate;
            }
        }
        public ITrimmedCurve FullCurve
        {
            get
            {
                return this.fullCurve;
            }
        }
        public ITrimmedCurve TrimmedCurve
        {
            get
            {
                return this.trimmedCurve;
            }
        }
        public bool Reversed
        {
            get
            {
                return this.reversed;
            }
        }
        public override int CountX
        {
            get
            {
                return this.countX;
            }
        }
        public override int CountY
        {
            get
            {
                return 1;
            }
        }
        public double Start
        {
            get
            {
                return this.TransformsAlongCurve.Start;
            }
        }
        public double End
        {
            get
            {
                return this.TransformsAlongCurve.End;
            }
        }
        
        public Point3D GetPoint(int index)
        {
            // Each call builds the whole transform list, so a loop over all indices costs count
            // squared evaluations; valid indices run from 0 to CountX - 1.
            return this.Transforms[index] * this.TrimmedCurve.StartPoint;
        }
        private static MultiValueDictionary<INominalEdge, INominalFace> EdgeFaceMap(ICollection<ISegment> segments, ICollection<INominalFace> guideFaces)
        {
            MultiValueDictionary<INominalEdge, INominalFace> dictionary = new MultiValueDictionary<INominalEdge, INominalFace>();
            foreach (ISegment segment in segments)
            {
                INominalEdge edge = segment as INominalEdge;
                // Segments that are not nominal edges, and deleted edges, get no entry; an edge is
                // keyed only when at least one of its faces is among the guide faces.
                if (edge != null && !edge.IsDeleted)
                {
                    foreach (INominalFace face in edge.Faces)
                    {
                        if (guideFaces.Contains(face))
                        {
                            dictionary.Add(edge, face);
                        }
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Returns all transforms along curve with edge-face guide
        /// </summary>
        public static IList<Matrix> GetTransformsWithGuides (ITrimmedCurve path, int count, bool rotate, MultiValueDictionary<INominalEdge, INominalFace> edgeFaceMap)
        {
            List<Matrix> list = new List<Matrix>(count);
            Point3D startPoint = path.StartPoint;
            IFrame referenceFrame = null;
            for (int i = 0; i < count; ++i)
            {
                if (path == null)
                    list.Add(Matrix.Identity);
                else
                {
                    Matrix matrix = Matrix.Identity;
                    double pos;
                    // Copy i sits at arc length i * Length / max(count - 1, 1) from the interval
                    // start; for Length 10 and count 5 that gives 0, 2.5, 5, 7.5 and 10, and with
                    // count 1 the only copy sits at the start.
                    path.Curve.TryGetLengthParam(path.Interval.Start, (double)i * path.Length / (double)Math.Max(count - 1, 1), out pos);
                    ICurveEvaluation curveEvaluation = (path as IHasCurve).Evaluate(pos);
                    path.EvalProportion((double)i / (double)Math.Max(count - 1, 1));
                    bool found = false;
                    // The first mapped edge whose trimmed curve contains the point decides the
                    // orientation, so at a point shared by two edges the map's key order picks the
                    // face.
                    foreach (INominalEdge edge in (IEnumerable<INominalEdge>)edgeFaceMap.Keys)
                    {
                        if (edge.TrimmedCurve.ContainsPoint(curveEvaluation.Point))
                        {
                            Direction tangent = curveEvaluation.Tangent;
                            // The frame uses the tangent and the outward normal of the edge's
                            // first guide face; crossing twice keeps only the part of the normal
                            // perpendicular to the tangent.
                            Direction normal = EdgeHelper.OutwardNormal((edgeFaceMap.GetValues(edge)).GetFirstMember().ModelerFace, edge.ModelerEdge, curveEvaluation.Point);
                            Direction binormal = Vector.Cross(tangent, normal).Direction;
                            Direction frameDirX = Vector.Cross(binormal, tangent).Direction;
                            // When the normal is parallel to the tangent, the cross products
                            // vanish, this edge is skipped, and the search goes on to the next
                            // edge.
                            if (!frameDirX.IsZero)
                            {
                                IFrame frame = new Frame(curveEvaluation.Point, frameDirX, binormal);
                                // The first guided copy becomes the reference frame and gets the
                                // identity; each later guided copy maps that reference frame onto
                                // its own frame, so matrices are relative to the first guided
                                // copy, which need not be copy 0.
                                if (referenceFrame == null)
                                {
                                    referenceFrame = frame;
                                    matrix = Matrix.Identity;
                                }
                                else
                                    matrix = Matrix.CreateTransformFromFrameToFrame(referenceFrame, frame);
                                found = true;
                                break;
                            }
                        }
                    }
                    // Copies on no guide edge fall back to CompositeCurve.GetTransformAlongCurve
                    // from the curve start to this point; the rotate flag is used only here.
                    if (!found)
                        matrix = CompositeCurve.GetTransformAlongCurve(path, path.EvalProportion(0.0), curveEvaluation, rotate);
                    list.Add(matrix);
                }
            }

            return (IList<Matrix>)list;
        }

        public override IList<Matrix> Transforms
        {
            get
            {
                // Nothing is cached, so every read evaluates the trimmed curve again at CountX
                // positions.
                return GetTransformsWithGuides(this.trimmedCurve, this.CountX, this.Rotate, this.edgeFaceMap);
            }
        }
        public override int GetNewSeedIndex(PatternGenerator2D oldGenerator, int oldSeedIndex)
        {
            // The seed keeps its relative place in the single row; for example, old seed 2 of 5
            // becomes 1 of 3.
            return this.DefaultNewIndex(oldSeedIndex, oldGenerator.CountX, this.CountX);
        }
    }
}
