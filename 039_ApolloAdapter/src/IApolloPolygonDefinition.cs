/*
 * A polygon given by its Vector2 vertices and a subtracted flag.
 */
using System.Collections.Generic;
using System.Numerics;

namespace ApolloAdapter
{
    public interface IApolloPolygonDefinition
    {
        IEnumerable<Vector2> GetVertices();
        
        bool IsSubtracted();
    }
}
