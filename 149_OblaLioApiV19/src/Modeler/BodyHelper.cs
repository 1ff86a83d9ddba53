/*
 * Gathers a solid body's vertices into a set by visiting the start and end of every edge.
 */
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19;

namespace OblaLio.Api.V19.Modeler
{
    internal static class BodyHelper
    {
        public static ICollection<OblaLio.Modeler.IVertex> GetVertices(OblaLio.Modeler.ISolidBody body)
        {
            var set = new OblaLio.Collections.Set<OblaLio.Modeler.IVertex>();
            foreach (var edge in body.Edges)
            {
                foreach (var vertex in OblaLio.Collections.Walk.Over(edge.Start, edge.End))
                {
                    // A missing start or end is skipped, so edges lacking vertices contribute
                    // nothing for that end.
                    if (vertex != null)
                        set.Add(vertex);
                }
            }
            return set;
        }
    }
}
