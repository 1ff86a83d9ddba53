using System;
using OblaLio.Commands;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    internal static class MeshFixSharpsHelper
    {
        #region GetExternalInfillType
        /// <summary>
        /// Unlisted values fall back to Both, so finding vertices and edges is the default.
        /// </summary>
        internal static MeshBodyHelper.FixSharpsFindVerticesEdgesOption GetExternalInfillType(this FindVerticesEdgesOption type)
        {
            switch (type)
            {
                case FindVerticesEdgesOption.Both:
                    return MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Both;
                case FindVerticesEdgesOption.Edges:
                    return MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Edges;
                case FindVerticesEdgesOption.Vertices:
                    return MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Vertices;
                default:
                    return MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Both;
            }
        }

        /// <summary>
        /// Unknown internal values map back to Both.
        /// </summary>
        internal static FindVerticesEdgesOption GetExternalInfillType(this MeshBodyHelper.FixSharpsFindVerticesEdgesOption type)
        {
            switch (type)
            {
                case MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Both:
                    return FindVerticesEdgesOption.Both;
                case MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Edges:
                    return FindVerticesEdgesOption.Edges;
                case MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Vertices:
                    return FindVerticesEdgesOption.Vertices;
                default:
                    return FindVerticesEdgesOption.Both;
            }
        }

        /// <summary>
        /// Unlisted convexity values fall back to Both.
        /// </summary>
        internal static MeshBodyHelper.FixSharpsFindConvexConcaveOption GetExternalInfillType(this FindConvexConcaveOption type)
        {
            switch (type)
            {
                case FindConvexConcaveOption.Both:
                    return MeshBodyHelper.FixSharpsFindConvexConcaveOption.Both;
                case FindConvexConcaveOption.Convex:
                    return MeshBodyHelper.FixSharpsFindConvexConcaveOption.Convex;
                case FindConvexConcaveOption.Concave:
                    return MeshBodyHelper.FixSharpsFindConvexConcaveOption.Concave;
                default:
                    return MeshBodyHelper.FixSharpsFindConvexConcaveOption.Both;
            }
        }

        /// <summary>
        /// Unknown internal values map back to Both, so this pair round-trips the same way both
        /// ways.
        /// </summary>
        internal static FindConvexConcaveOption GetExternalInfillType(this MeshBodyHelper.FixSharpsFindConvexConcaveOption type)
        {
            switch (type)
            {
                case MeshBodyHelper.FixSharpsFindConvexConcaveOption.Both:
                    return FindConvexConcaveOption.Both;
                case MeshBodyHelper.FixSharpsFindConvexConcaveOption.Convex:
                    return FindConvexConcaveOption.Convex;
                case MeshBodyHelper.FixSharpsFindConvexConcaveOption.Concave:
                    return FindConvexConcaveOption.Concave;
                default:
                    return FindConvexConcaveOption.Both;
            }
        }
        #endregion
    }

    /// <summary>
    ///Specifies options for the Facets Fix Sharps command.
    /// </summary>
    public class FacetFixSharpsOptions : CommandOptionsBase
    {
        /// <summary>
        /// 120 degrees is about 2.094 radians and 270 degrees about 4.712 radians; both properties
        /// take radians.
        /// </summary>
        public static readonly double DefaultMaxEdgeAngle = 120 * Math.PI / 180.0;
        public static readonly double DefaultMaxAngle = 270 * Math.PI / 180.0;

        /// <summary>
        /// Get or set the absolute deviation from the Expected Angle (120 degrees) before it considers the point to be a sharp.
        /// </summary>
        public double MaxAngle { get; set; }

        /// <summary>
        /// Get or set the absolute deviation from 180 degrees to consider the point to be flat.
        /// </summary>
        public double MaxEdgeAngle { get; set; }

        /// <summary>
        /// Get or set the which sharps to find (includes both or either vertices and edges).
        /// </summary>
        public FindVerticesEdgesOption FindVerticesEdgesOption { get; set; }

        /// <summary>
        /// Get or set the which sharps to find (includes convex angles, concave angles or both).
        /// </summary>
        public FindConvexConcaveOption FindConvexConcaveOption { get; set; }

        /// <summary>
        /// Create an instance of FacetFixSharpsOptions.
        /// </summary>
        public FacetFixSharpsOptions()
        {
            // Defaults search both convex and concave sharps at both vertices and edges.
            MaxAngle = DefaultMaxAngle;
            MaxEdgeAngle = DefaultMaxEdgeAngle;
            FindConvexConcaveOption = FindConvexConcaveOption.Both;
            FindVerticesEdgesOption = FindVerticesEdgesOption.Both;
        }
    }
}
