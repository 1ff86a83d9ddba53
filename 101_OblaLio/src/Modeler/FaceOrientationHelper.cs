/*
 * Chooses U or V as the grid direction for each face of a face chain, then works out per-face
 * reversal flags. GetFaceOrientations samples each adjacent pair's shared edges to get parallel,
 * ranked candidate lists for both faces. It then settles every face with at most one candidate per
 * side. While faces remain, it imposes a candidate from the first unsettled face and prunes the
 * lists with SetFace. GetReversals takes one direction per face of the same chain, as produced
 * here, and turns a sign per pair into flags.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public static class FaceOrientationHelper
    {
        /// <summary>
        /// Cast of int.MinValue meaning no usable direction. GridToUse returns it for tori and
        /// spheres, and a face left with it fails the search.
        /// </summary>
        private const UorV InvalidOrientation = unchecked((UorV)int.MinValue);

        /// <summary>
        /// Returns true with one direction per face. It returns false when a face's sides leave no
        /// candidate or an imposed candidate prunes nothing, and it takes the failure helper's
        /// result when a face cannot be settled.
        /// </summary>
        public static bool GetFaceOrientations(FaceChain faceChain, out IList<UorV> orientations)
        {
            IList<IFace> faces = faceChain.Faces;

            // Slot i of previousOrientations gets face i's candidates from the pair where it is
            // first, and slot i of nextOrientations those from the pair where it is second. A
            // pair's two lists are filled together, so entry k of one matches entry k of the
            // other.
            List<UorV>[] previousOrientations = new List<UorV>[faces.Count];
            List<UorV>[] nextOrientations = new List<UorV>[faces.Count];
            // Every face gets both lists even where no pair fills one. An empty list puts no
            // constraint on that side.
            nextOrientations[0] = new List<UorV>();
            previousOrientations[faces.Count - 1] = new List<UorV>();

            foreach (var pair in faceChain.WalkPairs())
            {
                List<UorV> nextForFace;
                List<UorV> previousForFace;
                GetFaceOrientations(faces[pair.First], faces[pair.Second], out nextForFace, out previousForFace);
                previousOrientations[pair.First] = nextForFace;
                nextOrientations[pair.Second] = previousForFace;
            }

            orientations = new UorV[faces.Count];

            List<int> unvisited = new List<int>(Walk.Range(0, faces.Count));


            // The loop continues only after SetFace removed a candidate, and the lists are finite,
            // so it ends.
            for (; ; )
            {
                if (!GetEasyOrientations(faces, nextOrientations, previousOrientations, orientations, unvisited))
                    return TryGetHelper.FailedList(out orientations);

                if (unvisited.Count == 0)
                    return true;

                ICollection<UorV> possible = GetPossibleOrientations(previousOrientations[unvisited[0]], nextOrientations[unvisited[0]]);

                if (possible.Count == 0)
                    return false;

                // When possible is one side's list as is, its first entry is a preferred pairing
                // that the sampling placed in front.
                UorV uOrV = CollectionHelper.GetFirstMember(possible);

                bool changed = false;

                // The candidate is tried on the unsettled faces in order, and the pass stops at
                // the first face it prunes. The arrays are passed opposite to SetFace's parameter
                // names, and its neighbour indices fit that order.
                for (int unvisitedIndex = 0; unvisitedIndex < unvisited.Count; unvisitedIndex++)
                {
                    if (SetFace(unvisited[unvisitedIndex], nextOrientations, previousOrientations, uOrV))
                    {
                        changed = true;
                        break;
                    }
                }
                if (!changed)
                    return false;
            }

        }

        /// <summary>
        /// Keeps only uOrV in both of the face's lists and removes each dropped entry's partner at
        /// the same position in the neighbour's list, so paired lists stay aligned. Indices wrap:
        /// face 0's earlier neighbour is the last face, and the last face's later one is face 0.
        /// </summary>
        private static bool SetFace(
            int unvisited, List<UorV>[] previousOrientations, List<UorV>[] nextOrientations, UorV uOrV)
        {
            int nextFaceOfDupIndex = unvisited == previousOrientations.Length - 1 ? 0 : unvisited + 1;
            int previousFaceOfDupIndex = unvisited == 0 ? previousOrientations.Length - 1 : unvisited - 1;
            var changed = false;
            // Walking from the end leaves positions not yet checked unmoved by RemoveAt.
            for (int index = previousOrientations[unvisited].Count - 1; index >= 0; index--)
            {
                if (previousOrientations[unvisited][index] != uOrV)
                {
                    changed = true;
                    previousOrientations[unvisited].RemoveAt(index);
                    nextOrientations[previousFaceOfDupIndex].RemoveAt(index);
                }
            }

            for (int index = nextOrientations[unvisited].Count - 1; index >= 0; index--)
            {
                if (nextOrientations[unvisited][index] != uOrV)
                {
                    changed = true;
                    nextOrientations[unvisited].RemoveAt(index);
                    previousOrientations[nextFaceOfDupIndex].RemoveAt(index);
                }
            }

            return changed;
        }

        /// <summary>
        /// An empty side imposes nothing, so the other side's list itself is returned rather than a
        /// copy. Only when both sides have entries are they made sets and combined with ^.
        /// </summary>
        private static ICollection<UorV> GetPossibleOrientations(ICollection<UorV> nextForFace, ICollection<UorV> previousForFace)
        {
            ICollection<UorV> possible;
            if (nextForFace.Count == 0)
            {
                possible = previousForFace;
            }
            else if (previousForFace.Count == 0)
            {
                possible = nextForFace;
            }
            else
            {
                Set<UorV> fromNext = new Set<UorV>(nextForFace);
                Set<UorV> fromPrev = new Set<UorV>(previousForFace);
                possible = fromNext ^ fromPrev;
            }
            return possible;
        }

        /// <summary>
        /// In one pass, which is the only run of the outer loop, this settles each face whose two
        /// lists hold at most one entry. Faces settled earlier are checked and written again on
        /// every call.
        /// </summary>
        private static bool GetEasyOrientations(IList<IFace> faces, List<UorV>[] previousOrientations, List<UorV>[] nextOrientations, IList<UorV> orientations, ICollection<int> unvisited)
        {
            for (; ; )
            {
                for (int i = 0; i < faces.Count; i++)
                {
                    // For example, lists [V] and [] give possible [V], so the face gets V. Two
                    // empty lists mean no pair constrains the face, so its own surface decides.
                    if (previousOrientations[i].Count <= 1 && nextOrientations[i].Count <= 1)
                    {
                        ICollection<UorV> possible = GetPossibleOrientations(nextOrientations[i], previousOrientations[i]);
                        UorV uOrV = InvalidOrientation;
                        if (possible.Count == 1)
                        {
                            uOrV = CollectionHelper.GetSingleMember(possible);
                        }
                        else if (previousOrientations[i].Count == 0 && nextOrientations[i].Count == 0)
                        {
                            uOrV = GridToUse(faces[i]);
                        }

                        // Reached when one-entry lists combine to anything but a single member, or
                        // when GridToUse rejects an unconstrained face.
                        if (uOrV == InvalidOrientation)
                            return TryGetHelper.FailedList(out orientations);
                        orientations[i] = uOrV;
                        unvisited.Remove(i);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Tori and spheres give no direction. Otherwise the only periodic parameter is chosen, and
        /// U when both or neither are periodic.
        /// </summary>
        public static UorV GridToUse(ITrimmedSurface face)
        {
            if (face.GetSurface<ITorus>() != null || face.GetSurface<ISphere>() != null)
                return InvalidOrientation;

            bool uIsPeriodic = face.ParameterizationU.IsPeriodic;
            bool vIsPeriodic = face.ParameterizationV.IsPeriodic;
            if (uIsPeriodic && !vIsPeriodic)
            {
                return UorV.U;
            }
            else
            {
                if (vIsPeriodic && !uIsPeriodic)
                {
                    return UorV.V;
                }
                else
                {
                    return UorV.U;
                }
            }
        }

        /// <summary>
        /// Returns, as two parallel lists, the best-scoring pairings of face1's and face2's
        /// directions, with ties kept and pairings matching the preferred face1 direction placed
        /// first. Both lists stay empty when there is no shared edge, the faces are the same, or no
        /// sample is taken.
        /// </summary>
        private static void GetFaceOrientations(IFace face1, IFace face2, out List<UorV> face1Orientations, out List<UorV> face2Orientations)
        {
            for (; ; )
            {
                ICollection<IEdge> edges = face1.GetCommonEdges(face2);
                face1Orientations = new List<UorV>(4);
                face2Orientations = new List<UorV>(4);


                if (edges.Count == 0 || face1 == face2)
                    return;

                double[] configs = new double[4];
                double face1Gridsum = 0;
                double face2Grisum = 0;
                int count = 0;

                foreach (IEdge edge in edges)
                {
                    // Each edge is sampled at proportions 1/3 and 2/3.
                    foreach (var eval in Walk.Over(edge.EvalProportion(1.0 / 3), edge.EvalProportion(2.0 / 3)))
                    {
                        ISurfaceMathEvaluation face1Eval = face1.EvaluateMath(face1.ProjectPointToSurface(eval.Point).Param);
                        ISurfaceMathEvaluation face2Eval = face2.EvaluateMath(face2.ProjectPointToSurface(eval.Point).Param);

                        Direction face1DirU = face1Eval.UDerivative.Direction;
                        Direction face1DirV = face1Eval.VDerivative.Direction;
                        Direction face2DirU = face2Eval.UDerivative.Direction;
                        Direction face2DirV = face2Eval.VDerivative.Direction;
                        Direction edgeDir = eval.Tangent;
                        // The configs slots score pairings in the order U-U, U-V, V-U, V-V that
                        // GetConfiguration decodes. A lower average means the pair's cross product
                        // lies nearer the cross of the normals.
                        Vector normalCross = Vector.Cross(face1Eval.Normal, face2Eval.Normal);

                        configs[0] += CrossAll(face1DirU, face2DirU, normalCross);
                        configs[1] += CrossAll(face1DirU, face2DirV, normalCross);
                        configs[2] += CrossAll(face1DirV, face2DirU, normalCross);
                        configs[3] += CrossAll(face1DirV, face2DirV, normalCross);

                        // Both sums measure face1's directions against the edge tangent, the first
                        // its U and the second its V. A smaller value means that direction runs
                        // more across the edge.
                        face1Gridsum += Math.Abs(Vector.Dot(face1DirU, edgeDir));
                        face2Grisum += Math.Abs(Vector.Dot(face1DirV, edgeDir));
                        count++;
                    }
                }
                if (count == 0)
                    return;

                configs[0] /= count;
                configs[1] /= count;
                configs[2] /= count;
                configs[3] /= count;
                face1Gridsum /= count;
                face2Grisum /= count;

                // Slot 0 is always taken because bestMatches starts empty. Later slots replace it
                // when smaller within tolerance, or join it when equal.
                double lowest = 1;
                List<int> bestMatches = new List<int>();
                for (int i = 0; i < 4; i++)
                {
                    if (bestMatches.Count == 0 || Accuracy.CompareLength(configs[i], lowest) == -1)
                    {
                        lowest = configs[i];
                        bestMatches.Clear();
                        bestMatches.Add(i);
                    }
                    else if (Accuracy.CompareLength(configs[i], lowest) == 0)
                    {
                        bestMatches.Add(i);
                    }
                }

                face1Orientations = new List<UorV>();
                face2Orientations = new List<UorV>();

                // On a tie the sentinel matches no pairing, so bestMatches order is kept.
                UorV preferred = InvalidOrientation;
                int comparison = Accuracy.CompareDoubles(face1Gridsum, face2Grisum);
                if (comparison < 0)
                {
                    preferred = UorV.U;
                }
                else if (comparison > 0)
                {
                    preferred = UorV.V;
                }

                // Both lists insert at the same position. For example, matches 1 and 2 with V
                // preferred give face1 [V, U] and face2 [U, V].
                foreach (int i in bestMatches)
                {
                    UorV u;
                    UorV v;
                    GetConfiguration(i, out u, out v);
                    if (u == preferred)
                    {
                        face1Orientations.Insert(0, u);
                        face2Orientations.Insert(0, v);
                    }
                    else
                    {
                        face1Orientations.Add(u);
                        face2Orientations.Add(v);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// 0 gives (U, U), 1 gives (U, V), 2 gives (V, U) and 3 gives (V, V).
        /// </summary>
        private static void GetConfiguration(int value, out UorV face1Dir, out UorV face2Dir)
        {
            face1Dir = value == 0 || value == 1 ? UorV.U : UorV.V;
            face2Dir = value == 0 || value == 2 ? UorV.U : UorV.V;
        }

        /// <summary>
        /// Flips normalCross to the side of d1 × d2 and returns their distance. For example, a
        /// cross of (0, 0, 1) against (0, 0, -1) flips to (0, 0, 1) and scores 0.
        /// </summary>
        private static double CrossAll(Direction d1, Direction d2, Vector normalCross)
        {
            Vector s = Vector.Cross(d1, d2);
            if (Accuracy.LengthIsNegative(Vector.Dot(s, normalCross)))
                normalCross = -normalCross;
            return (s - normalCross).Magnitude;
        }

        /// <summary>
        /// Returns one flag per face. All flags stay false when any pair's sign is zero or a closed
        /// chain fails the parity check. The loop body runs once.
        /// </summary>
        public static IList<bool> GetReversals(FaceChain faces, IList<UorV> allGridDirsToUse)
        {

            for (; ; )
            {
                List<int> reversals = new List<int>();
                int sum = 0;
                foreach (Pair<int, int> indices in faces.WalkPairs())
                {
                    int reversal = GetReversalSign(faces.Faces[indices.First], faces.Faces[indices.Second], allGridDirsToUse[indices.First], allGridDirsToUse[indices.Second]);
                    // One undecided pair discards every sign.
                    if (reversal == 0)
                    {
                        reversals.Clear();
                        break;
                    }
                    sum += reversal;
                    reversals.Add(reversal);
                }

                bool[] reversedFaces = new bool[faces.Count];
                if (reversals.Count == 0)
                {
                    return reversedFaces;
                }

                // sum is the number of +1 signs minus the number of -1 signs. For a closed chain
                // the number of -1 signs, half of the count minus sum, must be even.
                if (faces.IsClosed && (reversals.Count - sum) % 4 != 0)
                {
                    return reversedFaces;
                }

                // A closed chain starts from the first sign, and an open chain starts from false.
                bool currentReversal = faces.IsClosed ? (reversals[0] == -1) : false;

                for (int i = 0; i < faces.Count; ++i)
                {
                    reversedFaces[i] = currentReversal;
                    if (i < faces.Count - 1)
                        currentReversal = reversals[faces.IsClosed ? i + 1 : i] == -1 ^ currentReversal;
                }

                return reversedFaces;
            }
        }

        /// <summary>
        /// Gives the CompareDoubles sign of summed dot products, over both samples of each shared
        /// edge, of each face's derivative: U when its grid is V, and V otherwise. It returns 0
        /// when there is no shared edge or the faces are the same.
        /// </summary>
        private static int GetReversalSign(IFace face1, IFace face2, UorV uOrV1, UorV uOrV2)
        {
            ICollection<IEdge> edges = face1.GetCommonEdges(face2);

            if (edges.Count == 0 || face1 == face2)
                return 0;

            double sumDots = 0;
            foreach (IEdge edge in edges)
            {
                foreach (var eval in Walk.Over(edge.EvalProportion(1.0 / 3), edge.EvalProportion(2.0 / 3)))
                {
                    ISurfaceMathEvaluation face1Eval = face1.EvaluateMath(face1.ProjectPointToSurface(eval.Point).Param);
                    ISurfaceMathEvaluation face2Eval = face2.EvaluateMath(face2.ProjectPointToSurface(eval.Point).Param);

                    Direction face1Dir = uOrV1 == UorV.V ? face1Eval.UDerivative.Direction : face1Eval.VDerivative.Direction;
                    Direction face2Dir = uOrV2 == UorV.V ? face2Eval.UDerivative.Direction : face2Eval.VDerivative.Direction;

                    sumDots += Vector.Dot(face1Dir, face2Dir);
                }
            }

            return Accuracy.CompareDoubles(sumDots, 0);
        }
    }
}
