/*
 * Extension methods that unwrap a scripting selection's items into evaluations, narrow them to
 * modeler faces, and build script index text for mesh points.
 */
using System.Collections.Generic;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Api.V23.Geometry;
using System.Linq;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Modeler;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public static class SelectionMethods
    {
        public static ICollection<OblaLio.IEvaluation> GetEvaluations(this ISelection selection)
        {
            // This strict variant rejects an invalid or deleted selection outright.
            // TryGetEvaluations skips this check and instead drops deleted items one by one.
            if (!selection.IsValid())
            {
                throw new System.InvalidOperationException("Using an invalid or deleted Selection");
            }

            return DocObjectGeneral.Unwrap("docObjects", ((IScriptSelection)selection).Items);
        }

        public static ICollection<OblaLio.IEvaluation> TryGetEvaluations(this ISelection selection)
        {
            // Every item must implement IDeletable for this cast.
            return DocObjectGeneral.Unwrap("docObjects", ((IScriptSelection)selection).Items.Where(i => !((IDeletable)i).IsDeleted).ToList());
        }

        /// <summary>
        /// The modeler faces of the design faces among the selection's items that are not deleted.
        /// </summary>
        public static List<OblaLio.Modeler.IFace> TryGetFaces(this ISelection selection)
        {
            return selection.TryGetEvaluations().OfType<OblaLio.IDesignFace>().Select(face => face.ModelerFace).ToList();
        }

        public static string GetIndexString(this OblaLio.IMeshPoint point)
        {
            // Builds text such as "<parent index>.GetEdge(4)" from the parent's index string and
            // the topology's own index. A topology that is not a vertex, edge or face yields null.
            var topology = OblaLio.Api.V23.Scripting.Internal.ScriptingHelper.ToIndex(point.Parent);
            MeshTopology top = MeshPointHelper.GetTopology(point);
            var index = top.Index;
            if (top is MeshVertex)
            {
                return $"{topology}.GetVertex({index})";
            }

            if (top is MeshEdge)
            {
                return $"{topology}.GetEdge({index})";
            }

            if (top is MeshFace)
            {
                return $"{topology}.GetFace({index})";
            }

            return null;
        }
    }
}
