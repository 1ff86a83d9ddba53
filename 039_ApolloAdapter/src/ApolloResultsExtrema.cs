/*
 * Holds minimum and maximum result values as Vector4 and their locations as Vector3 arrays. A
 * value is built either from an engine extrema object or from raw values.
 */
using System.Numerics;
using ApolloEngineManaged;

namespace ApolloAdapter
{
    /// <summary>
    /// The setters are private, so values come only through Create. default(ApolloResultsExtrema)
    /// has zero vectors and null location arrays.
    /// </summary>
    public struct ApolloResultsExtrema
    {
        public Vector4 MinValues { get; private set; }
        public Vector4 MaxValues { get; private set; }
        public Vector3[] MinLocation { get; private set; }
        public Vector3[] MaxLocation { get; private set; }
        public static ApolloResultsExtrema Create(ResultsExtremaWrapper resultsExtremaWrapper)
        {
            return new ApolloResultsExtrema { MinValues = resultsExtremaWrapper.MinValues, MaxValues = resultsExtremaWrapper.MaxValues, MinLocation = resultsExtremaWrapper.MinLocation, MaxLocation = resultsExtremaWrapper.MaxLocation };
        }
        public static ApolloResultsExtrema Create(Vector4 minValues, Vector4 maxValues, Vector3[] minLocation, Vector3[] maxLocation)
        {
            return new ApolloResultsExtrema { MinValues = minValues, MaxValues = maxValues, MinLocation = minLocation, MaxLocation = maxLocation };
        }
    }
}
