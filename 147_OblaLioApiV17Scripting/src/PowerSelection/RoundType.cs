using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.PowerSelection
{
    /// <summary>
    /// A static class that holds only nested enumerations, so scripts write
    /// SearchCriteria.RoundType and similar names.
    /// </summary>
    public static class SearchCriteria
    {
        /// <summary>
    /// Defines how to base rounds on the convexity/concavity of faces.
    /// </summary>
    /// <remarks>
    /// Use this enumeration when calling the RoundFinder.IncludeFaces method to specify whether to include concave, convex, or both.
    /// </remarks>
    public enum RoundType
    {
        ///<preliminary/>
        All,
        ///<preliminary/>   
        Concave,
        ///<preliminary/>
        Convex
    }

        /// <summary>
        /// Defines how to compare the size of found rounds.
        /// </summary>
        /// <remarks>
        /// Use this enumeration when calling the RoundFinder.SelectRoundsWithFixedSize method to specify the round selection looks for a fixed size radius value that is smaller, equal to, or larger than the specified radius value.
        /// </remarks>
    public enum SizeComparison
    {
        ///<preliminary/>
        SmallerOrEqual,
        ///<preliminary/>   
        Equal,
        ///<preliminary/>
        LargerOrEqual
    }

        /// <summary>
    /// Defines the available criteria types to use when searching for rounds.
    /// </summary>
    /// <remarks>
    /// Use this enumeration when calling the RoundFinder.IncludeCurvedSurfaces method to specify the surface type of the selected round.
    /// </remarks>
    public enum SurfaceType
    {
        ///<preliminary/>
        Plane,
        ///<preliminary/>   
        Cylinder,
        ///<preliminary/>
        Cone,
        ///<preliminary/>
        Sphere,
        ///<preliminary/>
        Torus,
        ///<preliminary/>
        Modeler,
        ///<preliminary/>
        All
    }
    }
}
