namespace OblaLio.Api.V13.Modeler
{
    internal static class BodyHelper
    {
        /// <summary>
        /// The vertices of the body's edges, each once (V19's; BodyStatic checks a profile sheet's
        /// vertices).
        /// </summary>
        public static System.Collections.Generic.ICollection<OblaLio.Modeler.IVertex> GetVertices(this OblaLio.Modeler.ISolidBody body)
        {
            var set = new OblaLio.Collections.Set<OblaLio.Modeler.IVertex>();
            foreach (var edge in body.Edges)
            {
                foreach (var vertex in OblaLio.Collections.Walk.Over(edge.Start, edge.End))
                {
                    if (vertex != null)
                        set.Add(vertex);
                }
            }
            return set;
        }
    }
}
