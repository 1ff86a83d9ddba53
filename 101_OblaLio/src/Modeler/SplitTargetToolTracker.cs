/*
 * Sorts faces and edges from a split operation by whether they stem from a target body or from one
 * or more tool bodies. The constructor fills sets with the bodies' faces and edges at construction
 * time. The classify methods test each face or edge against those sets directly. Failing that,
 * they go through the fragment-to-original maps inherited from SplitTracker.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
    public class SplitTargetToolTracker : SplitTracker
    {
        /// <summary>
        /// These sets are filled only in the constructor. When there are several tool bodies, they
        /// share one tool face set and one tool edge set.
        /// </summary>
        private Set<IFace> originalTargetFaces;


        private Set<IFace> originalToolFaces;


        private Set<IEdge> originalTargetEdges;


        private Set<IEdge> originalToolEdges;

        /// <summary>
        /// Records the faces and edges the target and tool bodies hold before the operation.
        /// </summary>
        public SplitTargetToolTracker(TrackerOptions options, ISolidBody targetBody, ISolidBody toolBody)
            : this(options, targetBody, new[] { toolBody })
        {
        }

        public SplitTargetToolTracker(TrackerOptions options, ISolidBody targetBody, ICollection<ISolidBody> toolBodies)
            : base(options)
        {
            originalTargetFaces = new Set<IFace>(targetBody.Faces);
            originalTargetEdges = new Set<IEdge>(targetBody.Edges);
            originalToolFaces = new Set<IFace>();
            originalToolEdges = new Set<IEdge>();
            foreach (ISolidBody toolBody in toolBodies)
            {
                originalToolFaces.AddRange(toolBody.Faces);
                originalToolEdges.AddRange(toolBody.Edges);
            }
        }

        public int NumFaceSplits => FaceFragmentToOriginal.Count;
        public int NumEdgeSplits => EdgeFragmentToOriginal.Count;

        public Set<IFace> OriginalTargetFaces => originalTargetFaces;

        public Set<IFace> OriginalToolFaces => originalToolFaces;

        public Set<IEdge> OriginalTargetEdges => originalTargetEdges;

        public Set<IEdge> OriginalToolEdges => originalToolEdges;


        /// <summary>
        /// Checks the target set before the tool set, so a face in both counts as target. A face in
        /// neither is looked up once in FaceFragmentToOriginal. A null original puts the face in
        /// the returned list, while an original found in neither set leaves the face out of all
        /// three outputs. The lists keep source order and duplicates.
        /// </summary>
        public IList<IFace> ClassifyFaces(ICollection<IFace> sourceFaces, out IList<IFace> targetFaces,
            out IList<IFace> toolFaces)
        {
            targetFaces = new List<IFace>();
            toolFaces = new List<IFace>();
            List<IFace> list = new List<IFace>();
            foreach (var current in sourceFaces)
            {
                if (originalTargetFaces.Contains(current))
                    targetFaces.Add(current);
                else if (originalToolFaces.Contains(current))
                    toolFaces.Add(current);
                else
                {
                    // Example: if the map gives T for fragment T1 and T is in originalTargetFaces,
                    // then T1 goes to targetFaces.
                    IFace originalFace = FaceFragmentToOriginal[current];
                    if (originalFace == null)
                        list.Add(current);
                    else if (originalTargetFaces.Contains(originalFace))
                        targetFaces.Add(current);
                    else if (originalToolFaces.Contains(originalFace))
                        toolFaces.Add(current);
                }
            }

            return list;
        }


        /// <summary>
        /// Same rules as ClassifyFaces, but the outputs are sets, so a repeated source face appears
        /// once in its output.
        /// </summary>
        public Set<IFace> ClasifyFaces(ICollection<IFace> sourceFaces, out Set<IFace> targetFaces,
            out Set<IFace> toolFaces)
        {
            targetFaces = new Set<IFace>();
            toolFaces = new Set<IFace>();
            Set<IFace> set = new Set<IFace>();
            foreach (var current in sourceFaces)
            {
                if (originalTargetFaces.Contains(current))
                    targetFaces.Add(current);
                else if (originalToolFaces.Contains(current))
                    toolFaces.Add(current);
                else
                {
                    IFace originalFace = FaceFragmentToOriginal[current];
                    if (originalFace == null)
                        set.Add(current);
                    else if (originalTargetFaces.Contains(originalFace))
                        targetFaces.Add(current);
                    else if (originalToolFaces.Contains(originalFace))
                        toolFaces.Add(current);
                }
            }

            return set;
        }


        /// <summary>
        /// Edge counterpart of the set-based face method, using the edge sets and
        /// EdgeFragmentToOriginal with the same target-first order.
        /// </summary>
        public Set<IEdge> ClasifyEdges(ICollection<IEdge> sourceEdges, out Set<IEdge> targetEdges,
            out Set<IEdge> toolEdges)
        {
            targetEdges = new Set<IEdge>();
            toolEdges = new Set<IEdge>();
            Set<IEdge> set = new Set<IEdge>();
            foreach (var current in sourceEdges)
            {
                if (originalTargetEdges.Contains(current))
                    targetEdges.Add(current);
                else if (originalToolEdges.Contains(current))
                    toolEdges.Add(current);
                else
                {
                    IEdge originalEdge = EdgeFragmentToOriginal[current];
                    if (originalEdge == null)
                        set.Add(current);
                    else if (originalTargetEdges.Contains(originalEdge))
                        targetEdges.Add(current);
                    else if (originalToolEdges.Contains(originalEdge))
                        toolEdges.Add(current);
                }
            }

            return set;
        }
    }
}
