using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.Commands.Scripting
{
    /// <summary>
    /// The connections of an edge, face or sketch curve, in the order repeated picks step through
    /// them (the script writers find which connection a selection is; the API extensions give them
    /// to scripts). An index picks the connections up to and including that one; a negative index
    /// gives all of them.
    /// </summary>
    public static class ConnectionHelper
    {
        /// <summary>
        /// The connections of an edge, face or sketch curve; none for anything else.
        /// </summary>
        public static IList<Set<IEvaluation>> GetConnections(IEvaluation eval, int index)
        {
            if (eval is INominalEdge nomEdge)
                return GetEdgeLoops(nomEdge, index);
            if (eval is INominalFace nomFace)
                return GetConnectedFaces(nomFace, index);
            if (eval is ISketchCurve sketchCurve)
                return GetSketchLoops(sketchCurve, index);
            return new List<Set<IEvaluation>>();
        }

        /// <summary>
        /// The edge's tangent chain, then the loop on each side of it.
        /// </summary>
        public static IList<Set<IEvaluation>> GetEdgeLoops(INominalEdge nomEdge, int index)
        {
            var connections = new List<IEnumerable<IEvaluation>> { ConnectivityHelper.GetTangentChain(nomEdge) };
            for (int side = 0; side < (nomEdge.Faces.Count > 1 ? 2 : 1); side++)
                connections.Add(ConnectivityHelper.GetLoopEdges(nomEdge, side));
            return Take(connections, index);
        }

        /// <summary>
        /// The face's tangent chain, then the face with the faces adjacent to it.
        /// </summary>
        public static IList<Set<IEvaluation>> GetConnectedFaces(INominalFace nomFace, int index)
        {
            var connections = new List<IEnumerable<IEvaluation>>
            {
                ConnectivityHelper.GetTangentChain(nomFace),
                new[] { nomFace }.Concat(nomFace.AdjacentFaces)
            };
            return Take(connections, index);
        }

        /// <summary>
        /// The sketch curve's tangent chain among the curves of its sketch.
        /// </summary>
        public static IList<Set<IEvaluation>> GetSketchLoops(ISketchCurve sketchCurve, int index)
        {
            var siblings = ((IEvaluation)sketchCurve.Parent).GetChildren<ISketchCurve>().ToList();
            var connections = new List<IEnumerable<IEvaluation>> { SketchLoopHelper.GetTangentChain(sketchCurve, siblings, out int total) };
            return Take(connections, index);
        }

        public static ICollection<INominalEdge> GetTangentChain(INominalEdge nomEdge)
        {
            return ConnectivityHelper.GetTangentChain(nomEdge);
        }

        public static ICollection<INominalFace> GetTangentChain(INominalFace nomFace)
        {
            return ConnectivityHelper.GetTangentChain(nomFace);
        }

        /// <summary>
        /// The non-empty connections up to and including index (all of them for a negative index),
        /// each once.
        /// </summary>
        static IList<Set<IEvaluation>> Take(IEnumerable<IEnumerable<IEvaluation>> connections, int index)
        {
            var result = new List<Set<IEvaluation>>();
            foreach (var connection in connections)
            {
                var set = new Set<IEvaluation>(connection);
                if (set.Count > 0 && !result.Any(s => s.Count == set.Count && s.All(set.Contains)))
                    result.Add(set);
                if (index >= 0 && result.Count > index)
                    break;
            }
            return result;
        }
    }
}
