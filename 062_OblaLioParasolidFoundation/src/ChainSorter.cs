/*
 * Joins vertex-index chains whose ends meet into longer chains. The constructor wraps each input
 * chain in a VertexChainSegment that records its end indices and, when a face rendering with
 * vertices is given, its end positions. Sort then merges segments pass by pass, and GetChains
 * returns the chains that survive. Ends match by equal index or, when requested, by positions
 * within the length tolerance.
 */
namespace OblaLio.ParasolidFoundation
{
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using System.Collections;
    using System.Collections.Generic;

    internal class ChainSorter
    {
        /// <summary>
        /// Holds one segment per input chain, in input order, until Sort keeps only the segments
        /// that were not absorbed.
        /// </summary>
        private IList<VertexChainSegment> chainSegments = new List<VertexChainSegment>();

        public ChainSorter(IList<IList<int>> chains, IFaceRendering faceRendering)
        {
            // Positions are looked up only when both the face rendering and its vertex list exist;
            // otherwise every segment has null end points and point matching joins nothing.
            IList<FacetVertex> vertices = (faceRendering == null) ? null : faceRendering.Vertices;
            FacetVertex[] vertexArray = (vertices == null) ? null : CollectionHelper.ToArray<FacetVertex>(vertices);

            foreach (IList<int> chain in chains)
            {
                chainSegments.Add(new VertexChainSegment(chain, vertexArray));
            }
        }

        /// <summary>
        /// In each pass, every unmerged segment tries to absorb every later one. Absorbing moves
        /// its ends, so later segments in the same pass are tested against the grown chain. Passes
        /// repeat until one merges nothing, so chains that only meet after an earlier join are
        /// still joined.
        /// </summary>
        public void Sort(bool comparePoints)
        {
            int nChainSegments = chainSegments.Count;
            if (nChainSegments < 2) return;

            bool didMerge;
            do
            {
                didMerge = false;
                for (int i = 0; i < nChainSegments; i++)
                {
                    var currentSegment = chainSegments[i];
                    if (!currentSegment.IsMerged)
                    {
                        for (int j = i + 1; j < nChainSegments; j++)
                        {
                            if (VertexChainSegment.TryMerge(currentSegment, chainSegments[j], comparePoints))
                            {
                                didMerge = true;
                            }
                        }
                    }
                }
                // Absorbed segments are already copied into another chain, so they are dropped
                // before the next pass.
                if (didMerge)
                {
                    List<VertexChainSegment> filteredSegments = new List<VertexChainSegment>();
                    foreach (VertexChainSegment segment in chainSegments)
                    {
                        if (!segment.IsMerged)
                        {
                            filteredSegments.Add(segment);
                        }
                    }
                    chainSegments = filteredSegments;
                    nChainSegments = chainSegments.Count;
                }
            }
            while (didMerge);
        }

        public IList<IList<int>> GetChains()
        {
            IList<IList<int>> result = new List<IList<int>>();
            foreach (VertexChainSegment vertexChainSegment in chainSegments)
            {
                result.Add(vertexChainSegment.GetChainIndices());
            }
            return result;
        }

        /// <summary>
        /// Names which end of the first segment meets which end of the second; the match methods
        /// test them in declared order, so EndStart wins when several hold.
        /// </summary>
        public enum MatchResult
        {
            None,
            EndStart,
            EndEnd,
            StartStart,
            StartEnd
        }

        /// <summary>
        /// Keeps the cached end indices and points in step with the list as TryMerge grows it;
        /// isMerged marks a chain absorbed into another.
        /// </summary>
        public class VertexChainSegment
        {
            private int startIndex, endIndex;
            private Point3D? startPoint, endPoint;
            private IList<int> chainIndices;
            private bool isMerged;

            /// <summary>
            /// The chain needs at least one index because its first and last entries are read at
            /// once. When vertexArray is given, both end indices must be valid in it.
            /// </summary>
            public VertexChainSegment(IList<int> chain, FacetVertex[] vertexArray)
            {
                isMerged = false;
                chainIndices = new List<int>(chain);
                startIndex = chain[0];
                endIndex = chain[chain.Count - 1];
                if (vertexArray != null)
                {
                    startPoint = vertexArray[startIndex].Position;
                    endPoint = vertexArray[endIndex].Position;
                }
                else 
                    startPoint = endPoint = null;
            }

            public bool IsMerged { get { return isMerged; } }

            /// <summary>
            /// Compares end indices exactly: a=[1,2,3] and b=[3,4,5] give EndStart.
            /// </summary>
            public static MatchResult MatchIndices(VertexChainSegment a, VertexChainSegment b)
            {
                if (a.endIndex == b.startIndex) return MatchResult.EndStart;
                if (a.endIndex == b.endIndex) return MatchResult.EndEnd;
                if (a.startIndex == b.startIndex) return MatchResult.StartStart;
                if (a.startIndex == b.endIndex) return MatchResult.StartEnd;

                return MatchResult.None;
            }

            /// <summary>
            /// Start and end points are set together, so checking the start values covers the ends
            /// too. Comparing squared distance with squared tolerance avoids a square root.
            /// </summary>
            public static MatchResult MatchPoints(VertexChainSegment a, VertexChainSegment b)
            {
                if (!a.startPoint.HasValue || !b.startPoint.HasValue) return MatchResult.None;
                if (Point3D.GetDistanceSquaredOfTwoPoints(a.endPoint.Value, b.startPoint.Value) <= Accuracy.LengthAccuracySquared)
                    return MatchResult.EndStart;
                if (Point3D.GetDistanceSquaredOfTwoPoints(a.endPoint.Value, b.endPoint.Value) <= Accuracy.LengthAccuracySquared)
                    return MatchResult.EndEnd;
                if (Point3D.GetDistanceSquaredOfTwoPoints(a.startPoint.Value, b.startPoint.Value) <= Accuracy.LengthAccuracySquared)
                    return MatchResult.StartStart;
                if (Point3D.GetDistanceSquaredOfTwoPoints(a.startPoint.Value, b.endPoint.Value) <= Accuracy.LengthAccuracySquared)
                    return MatchResult.StartEnd;
                return MatchResult.None;
            }

            /// <summary>
            /// Joins b onto the matching end of a, reversing b where needed so the result runs one
            /// way, and marks b merged. An index match drops b's copy of the shared vertex. A point
            /// match keeps it, because the two ends are different vertices at one position.
            /// </summary>
            public static bool TryMerge(VertexChainSegment a, VertexChainSegment b, bool matchPoints)
            {
                if (a == b) return false;
                if (a.isMerged) return false;
                if (b.isMerged) return false;
                MatchResult matchResult = matchPoints ? MatchPoints(a, b) : MatchIndices(a, b);

                if (matchResult == MatchResult.None)
                {
                    return false;
                }
                int nIndices = b.chainIndices.Count;

                switch (matchResult)
                {
                    case MatchResult.EndStart:
                    { // a to b
                        int start = matchPoints ? 0 : 1; // when we match points, we need to keep the first point, which is not the case when we match indices
                        for (int i = start; i < nIndices; i++)
                            a.chainIndices.Add(b.chainIndices[i]);
                        a.endIndex = b.endIndex;
                        a.endPoint = b.endPoint;
                        break;
                    }
                    // a=[1,2,3], b=[5,4,3] gives [1,2,3,4,5], new end 5.
                    case MatchResult.EndEnd: // a to inverse b
                    {
                        int start = matchPoints ? nIndices - 1 : nIndices - 2; // when we match points, we need to keep the last point, which is not the case when we match indices
                        for (int i = start; i >= 0; i--)
                            a.chainIndices.Add(b.chainIndices[i]);
                        a.endIndex = b.startIndex;
                        a.endPoint = b.startPoint;
                        break;
                    }
                    // Inserting each element at the front reverses b: a=[3,4,5], b=[3,2,1] inserts
                    // 2 then 1, giving [1,2,3,4,5], new start 1.
                    case MatchResult.StartStart: // inverse b to a
                    {
                        int start = matchPoints ? 0 : 1; // when we match points, we need to keep the first point, which is not the case when we match indices
                        for (int i = start; i < nIndices; i++)
                            a.chainIndices.Insert(0, b.chainIndices[i]);
                        a.startIndex = b.endIndex;
                        a.startPoint = b.endPoint;
                        break;
                    }
                    // Walking b backwards while inserting at the front keeps its order: a=[3,4,5],
                    // b=[1,2,3] gives [1,2,3,4,5].
                    case MatchResult.StartEnd: // b to a
                    {
                        int start = matchPoints ? nIndices - 1 : nIndices - 2; // when we match points, we need to keep the last point, which is not the case when we match indices
                        for (int i = start; i >= 0; i--)
                            a.chainIndices.Insert(0, b.chainIndices[i]);
                        a.startIndex = b.startIndex;
                        a.startPoint = b.startPoint;
                        break;
                    }
                }
                b.isMerged = true;
                return true;
            }

            /// <summary>
            /// Returns the live list, so changes made by the caller alter this segment.
            /// </summary>
            public IList<int> GetChainIndices()
            {
                return chainIndices;
            }

            public override string ToString()
            {
                string s = string.Concat("\n", startPoint, " : ", endPoint);
                for (int i=0; i<chainIndices.Count; i++)
                {
                    s = string.Concat(s, " ", chainIndices[i]);
                }
                return s;
            }
        }
    }
}
