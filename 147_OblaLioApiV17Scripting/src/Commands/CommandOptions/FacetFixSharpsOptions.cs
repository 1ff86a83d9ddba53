namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Maps the fix-sharps enums between the scripting API and MeshBodyHelper. Any value without a
    /// case maps to Both in either direction, so these calls never throw.
    /// </summary>
    internal static class MeshFixSharpsHelper
    {
        internal static OblaLio.Commands.MeshBodyHelper.FixSharpsFindVerticesEdgesOption GetExternalInfillType(this FindVerticesEdgesOption type)
        {
            switch (type)
            {
                case FindVerticesEdgesOption.Both:
                    return OblaLio.Commands.MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Both;
                case FindVerticesEdgesOption.Edges:
                    return OblaLio.Commands.MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Edges;
                case FindVerticesEdgesOption.Vertices:
                    return OblaLio.Commands.MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Vertices;
                default:
                    return OblaLio.Commands.MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Both;
            }
        }

        internal static FindVerticesEdgesOption GetExternalInfillType(this OblaLio.Commands.MeshBodyHelper.FixSharpsFindVerticesEdgesOption type)
        {
            switch (type)
            {
                case OblaLio.Commands.MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Both:
                    return FindVerticesEdgesOption.Both;
                case OblaLio.Commands.MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Edges:
                    return FindVerticesEdgesOption.Edges;
                case OblaLio.Commands.MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Vertices:
                    return FindVerticesEdgesOption.Vertices;
                default:
                    return FindVerticesEdgesOption.Both;
            }
        }
        internal static OblaLio.Commands.MeshBodyHelper.FixSharpsFindConvexConcaveOption GetExternalInfillType(this FindConvexConcaveOption type)
        {
            switch (type)
            {
                case FindConvexConcaveOption.Both:
                    return OblaLio.Commands.MeshBodyHelper.FixSharpsFindConvexConcaveOption.Both;
                case FindConvexConcaveOption.Convex:
                    return OblaLio.Commands.MeshBodyHelper.FixSharpsFindConvexConcaveOption.Convex;
                case FindConvexConcaveOption.Concave:
                    return OblaLio.Commands.MeshBodyHelper.FixSharpsFindConvexConcaveOption.Concave;
                default:
                    return OblaLio.Commands.MeshBodyHelper.FixSharpsFindConvexConcaveOption.Both;
            }
        }

        internal static FindConvexConcaveOption GetExternalInfillType(this OblaLio.Commands.MeshBodyHelper.FixSharpsFindConvexConcaveOption type)
        {
            switch (type)
            {
                case OblaLio.Commands.MeshBodyHelper.FixSharpsFindConvexConcaveOption.Both:
                    return FindConvexConcaveOption.Both;
                case OblaLio.Commands.MeshBodyHelper.FixSharpsFindConvexConcaveOption.Convex:
                    return FindConvexConcaveOption.Convex;
                case OblaLio.Commands.MeshBodyHelper.FixSharpsFindConvexConcaveOption.Concave:
                    return FindConvexConcaveOption.Concave;
                default:
                    return FindConvexConcaveOption.Both;
            }
        }
    }

    /// <summary>
    /// Options for the fix sharps command. Both angles are in radians, and by default vertices and
    /// edges, convex and concave are all handled.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetFixSharpsOptions : CommandOptionsBase
    {
        /// <summary>
        /// Default max edge angle in radians for the facet fix sharp command (2.094... = 120 degrees)
        /// </summary>
        public static readonly double DefaultMaxEdgeAngle = (Math.PI * 2)/3;
        /// <summary>
        /// Default max angle in radians for the facet fix sharp command (4.712... = 270 degrees) 
        /// </summary>
        public static readonly double DefaultMaxAngle = (Math.PI*3)/2;

        /// <summary>
        /// Gets or sets the max smooth angle.
        /// </summary>
        /// <value>The max smooth angle.</value>
        public double MaxAngle { get; set; }
        /// <summary>
        /// Gets or sets the max angle between vertices that can fix.
        /// </summary>
        /// <value>The max edge smooth angle.</value>
        public double MaxEdgeAngle { get; set; }
        /// <summary>
        /// Gets or sets whether the command to fix vertices or fix edges or both.
        /// </summary>
        /// <value>The find verticesF edges option.</value>
        public FindVerticesEdgesOption FindVerticesEdgesOption { get; set; }
        /// <summary>
        /// Gets or sets whether the command to fix concave or convex or both.
        /// </summary>
        /// <value>The find convex concave option.</value>
        public FindConvexConcaveOption FindConvexConcaveOption { get; set; }

        /// <summary>
        /// Create a new facet fix sharps options.
        /// </summary>
        public FacetFixSharpsOptions()
        {
            MaxAngle = DefaultMaxAngle;
            MaxEdgeAngle = DefaultMaxEdgeAngle;
            FindConvexConcaveOption = FindConvexConcaveOption.Both;
            FindVerticesEdgesOption = FindVerticesEdgesOption.Both;
        }
    }
}
