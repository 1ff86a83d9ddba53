/*
 * Extension helpers for selections and mesh points: one validates a selection and unwraps its
 * items into evaluations, the other builds a script expression that reaches a mesh vertex, edge or
 * face by index.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Modeler;
using OblaLio.Api.V16.Scripting.Internal;
using IEvaluation = OblaLio.IEvaluation;

namespace OblaLio.Api.V16.Scripting.Selection
{
    public static class SelectionMethods
    {
        public static ICollection<OblaLio.IEvaluation> GetEvaluations(this ISelection selection)
        {
            // A deleted or otherwise invalid selection throws before its items are read.
            if (!selection.IsValid())
            {
                throw new InvalidOperationException("Using an invalid or deleted Selection");
            }
            return OblaLio.Api.V16.DocObjectGeneral.Unwrap("docObjects", selection.Items);
        }

        public static String GetIndexString(this OblaLio.IMeshPoint point)
        {
            String parentString = point.Parent.ToIndex();
            var topo = point.GetTopology();
            int index = topo.Index;

            // For example, a vertex of index 3 under parent string P gives "P.GetVertex(3)"; any
            // other topology type returns null.
            if (topo is MeshVertex)
            {
                return String.Format("{0}.GetVertex({1})", parentString, index);
            }
            if (topo is MeshEdge)
            {
                return String.Format("{0}.GetEdge({1})", parentString, index);
            }
            if (topo is MeshFace)
            {
                return String.Format("{0}.GetFace({1})", parentString, index);
            }
            return null;
        }
    }
}
