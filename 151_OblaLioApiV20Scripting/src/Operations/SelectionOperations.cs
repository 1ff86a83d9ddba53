using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V20.Scripting.Selection;

namespace OblaLio.Api.V20.Scripting.Operations
{
    /// <summary>
    /// Conversions of a script selection.
    /// </summary>
    public static class SelectionOperations
    {
        /// <summary>
        /// The bodies of the selection (as V23's ConvertToBodies): a selected body itself, the body
        /// of a selected face or edge, each body once.
        /// </summary>
        public static BodySelection ConvertToBodies(this ISelection selection)
        {
            var bodies = new List<INominalBody>();
            foreach (IEvaluation evaluation in selection.GetEvaluations())
            {
                INominalBody body = evaluation as INominalBody ?? (evaluation as INominalFace)?.Parent ?? (evaluation as INominalEdge)?.Parent;
                if (body != null && !bodies.Contains(body))
                    bodies.Add(body);
            }
            return new BodySelection(bodies.Select(DesignBodyGeneral.Wrap).ToList());
        }
    }
}
