/*
 * Finds copies of a selected face set on a solid body, each with the transform that maps the
 * selection onto it. FindPattern builds signatures for the selection and picks a seed face. It
 * tries the seed against every unused body face, then grows each seed match across adjacent faces
 * under one transform. Subclasses supply face frames, transform scores and the final ordering. The
 * signature cache is shared state that each FindPattern call resets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
    public abstract class PatternFinder
    {
        readonly ISolidBody body;
        /// <summary>
        /// Signatures cached by face. FindPattern stores the selected faces with the selection's
        /// boundary edges, and GetFaceSignature adds other faces lazily without them.
        /// </summary>
        readonly Dictionary<IFace, FaceSignature> faceToSignature = new Dictionary<IFace, FaceSignature>();


        internal abstract IFrame GetFaceFrame(IFace face, out int frameStrength);

        internal abstract bool TransformIsSuitable(Matrix trans);

        protected abstract double GetTransformScore(Matrix trans);

        /// <summary>
        /// A planar face gives a finder in its plane, and a face with axis geometry gives one about
        /// that axis. Any other face gives null.
        /// </summary>
        public static PatternFinder TryCreatePatternFinder(ISolidBody body, IFace face)
        {
            IPlane plane = face.GetSurface<IPlane>();
            if (plane != null)
                return new PlanarPatternFinder(body, plane);
            IHasAxis axisGeom = face.GetGeometry<IHasAxisGeometry>();
            if (axisGeom != null)
                return new AxialPatternFinder(body, axisGeom.Axis);
            return null;
        }

        public static PatternFinder TryCreatePatternFinder(ISolidBody body, ILine axis)
        {
            return new AxialPatternFinder(body, axis);
        }

        public PatternFinder(ISolidBody body)
        {
            this.body = body;
        }

        /// <summary>
        /// Null means no preferred order, and FindPattern then keeps discovery order.
        /// </summary>
        public virtual IList<MatchingFeature> TrySortMatchingFeatures(IList<MatchingFeature> matchingFeatures)
        {
            return null;
        }


        internal IFrame GetFaceFrame(IFace face)
        {
            int frameStrength;
            return GetFaceFrame(face, out frameStrength);
        }

        internal FaceSignature GetFaceSignature(IFace face)
        {
            FaceSignature signature;
            if (!faceToSignature.TryGetValue(face, out signature))
                faceToSignature[face] = signature = new FaceSignature(face);
            return signature;
        }

        public IList<MatchingFeature> FindPattern(IList<IFace> faces)
        {
            ICollection<IEdge> borderEdges = PatternHelper.GetBoundaryEdges(faces);

            // Cleared so that signatures built for an earlier selection with other boundary edges
            // are not reused.
            faceToSignature.Clear();
            foreach (IFace face in faces)
                faceToSignature[face] = new FaceSignature(face, borderEdges);

            LazyList<MatchingFeature> features = new LazyList<MatchingFeature>();
            FaceSignature seedSignature = GetSeedSignature(faceToSignature.Values);
            Set<IFace> usedFaces = new Set<IFace>(faces);

            // Faces already in the selection or in a found copy are skipped. The first seed match
            // that extends to the whole selection becomes a copy, and its faces are excluded from
            // later tries.
            foreach (IFace face in body.Faces)
            {
                if (!usedFaces.Contains(face))
                {
                    foreach (FaceSignatureMatch seedMatch in seedSignature.WalkMatches(this, face))
                    {
                        IList<IFace> match = FindMatchingFaces(faces, seedMatch);
                        if (match != null)
                        {
                            MatchingFeature feature = GetMatchingFeature(faces, seedSignature, seedMatch, match);
                            features.Add(feature);
                            usedFaces.AddRange(feature.Faces);
                            break;
                        }
                    }
                }
            }

            if (features.Count == 0)
                return null;

            // The selection itself joins the list with the identity transform.
            features.Add(new MatchingFeature(faces, Matrix.Identity));

            IList<MatchingFeature> sortedList = TrySortMatchingFeatures(features.List) ?? features.List;

            // Transforms are rebased on the first feature after sorting: each becomes
            // inverse(first) * own, so the first gets the identity. For example, if the first copy
            // has transform T, the selection ends up with inverse(T).
            Matrix invert = sortedList.GetFirstMember().Transform.Inverse;

            IList<MatchingFeature> result = new List<MatchingFeature>(sortedList.Count);
            foreach (MatchingFeature item in sortedList)
                result.Add(new MatchingFeature(item.Faces, invert * item.Transform));

            return result;
        }

        /// <summary>
        /// When the found transform scores above zero, this method searches the copy's other faces
        /// for a match with a strictly lower score. A zero-score candidate wins at once; otherwise
        /// the lowest one found is kept. The foreach keeps walking the list it started with even
        /// after matchingFaces is replaced.
        /// </summary>
        MatchingFeature GetMatchingFeature(IList<IFace> faces,
            FaceSignature seedSignature, FaceSignatureMatch seedMatch, IList<IFace> matchingFaces)
        {
            double angle = GetTransformScore(seedMatch.TransToCopy);
            if (Accuracy.AngleIsPositive(angle))
            {
                IFace seedFace = seedMatch.CopySignature.Face;
                foreach (IFace face in matchingFaces)
                {
                    if (face != seedFace)
                    {
                        foreach (FaceSignatureMatch candidateMatch in seedSignature.WalkMatches(this, face))
                        {
                            double candidateAngle = GetTransformScore(candidateMatch.TransToCopy);
                            if (Accuracy.CompareAngle(candidateAngle, angle) < 0)
                            {
                                IList<IFace> match = FindMatchingFaces(faces, candidateMatch);
                                if (match != null)
                                {
                                    if (Accuracy.AngleIsZero(candidateAngle))
                                        return new MatchingFeature(match, candidateMatch.TransToCopy);
                                    seedMatch = candidateMatch;
                                    matchingFaces = match;
                                    angle = candidateAngle;
                                }
                            }
                        }
                    }
                }
            }

            return new MatchingFeature(matchingFaces, seedMatch.TransToCopy);
        }

        /// <summary>
        /// Prefers signatures that have point signatures and takes the rarest surface type among
        /// them, keeping the earlier one on a tie. Only when none have point signatures are frames
        /// computed and stored on each signature. Those are compared by frame strength, then by
        /// rarity. An empty collection gives null.
        /// </summary>
        FaceSignature GetSeedSignature(ICollection<FaceSignature> faceSignatures)
        {
            FaceSignature best = null;
            SurfaceType bestType = SurfaceType.Unrecognized;
            int bestFrameStrength = -1;
            bool foundWithPointSig = false;

            foreach (FaceSignature signature in faceSignatures)
            {
                if (signature.HasPointSignatures)
                {
                    SurfaceType type = signature.Face.SurfaceType;
                    if (!foundWithPointSig || GetSurfaceRarity(type) > GetSurfaceRarity(bestType))
                    {
                        best = signature;
                        bestType = type;
                        foundWithPointSig = true;
                    }
                }
                else if (!foundWithPointSig)
                {
                    int frameStrength;
                    signature.SetFaceFrame(GetFaceFrame(signature.Face, out frameStrength));
                    SurfaceType type = signature.Face.SurfaceType;
                    if (frameStrength > bestFrameStrength || (frameStrength == bestFrameStrength &&
                        GetSurfaceRarity(type) > GetSurfaceRarity(bestType)))
                    {
                        best = signature;
                        bestType = type;
                        bestFrameStrength = frameStrength;
                    }
                }
            }
            return best;
        }

        /// <summary>
        /// Higher means rarer, and types not listed rank 0, below Unrecognized.
        /// </summary>
        static int GetSurfaceRarity(SurfaceType type)
        {
            switch (type)
            {
                default:
                    return 0;
                case SurfaceType.Unrecognized:
                    return 1;
                case SurfaceType.Plane:
                    return 2;
                case SurfaceType.Cylinder:
                    return 3;
                case SurfaceType.Torus:
                    return 4;
                case SurfaceType.Cone:
                    return 5;
                case SurfaceType.Sphere:
                    return 6;
            }
        }

        /// <summary>
        /// Grows the match breadth-first from the seed. The adjacent faces of master and copy are
        /// walked side by side, with the copy side starting at the match's offset so that
        /// neighbours line up. Each selected neighbour must match its partner under the seed
        /// transform, or the whole attempt fails.
        /// </summary>
        IList<IFace> FindMatchingFaces(IList<IFace> faces, FaceSignatureMatch seedMatch)
        {
            Dictionary<IFace, IFace> masterToCopy = new Dictionary<IFace, IFace>(faces.Count);
            masterToCopy[seedMatch.MasterSignature.Face] = seedMatch.CopySignature.Face;

            Matrix trans = seedMatch.TransToCopy;

            Queue<FaceSignatureMatch> queue = new Queue<FaceSignatureMatch>();
            queue.Enqueue(seedMatch);

            while (queue.Count > 0)
            {
                FaceSignatureMatch next = queue.Dequeue();
                foreach (Pair<IFace, IFace> pair in Walk.InParallel(
                    next.MasterSignature.WalkAdjacentFaces(0),
                    next.CopySignature.WalkAdjacentFaces(next.CopyOffset)))
                {
                    // Skips gaps in adjacency, faces outside the selection and faces already
                    // mapped.
                    if (pair.First == null || !faces.Contains(pair.First) || masterToCopy.ContainsKey(pair.First))
                        continue;
                    FaceSignatureMatch match = GetFaceSignature(pair.First).GetMatch(GetFaceSignature(pair.Second), trans);
                    if (match == null)
                        return null;
                    masterToCopy[match.MasterSignature.Face] = match.CopySignature.Face;
                    queue.Enqueue(match);
                }
            }

            // Selected faces that can't be reached by adjacency from the seed are never mapped, so
            // such a selection fails here.
            if (masterToCopy.Count != faces.Count)
                return null;

            // Copy faces come back in selection order, so faces[i] maps to result[i].
            return faces.ConvertAll(face => masterToCopy[face]);
        }
    }

    /// <summary>
    /// One occurrence of the pattern: its faces and the transform that maps to it.
    /// </summary>
    public struct MatchingFeature
    {
        readonly IList<IFace> faces;
        readonly Matrix trans;

        public MatchingFeature(IList<IFace> faces, Matrix trans)
        {
            this.faces = faces;
            this.trans = trans;
        }

        public IList<IFace> Faces
        {
            get { return this.faces; }
        }

        public Matrix Transform
        {
            get { return this.trans; }
        }
    }
}
