/*
 * Extension methods convert the scripting FindVerticesEdgesOption and FindConvexConcaveOption
 * enums, the two search options that FacetFixSharpsOptions holds, to the MeshBodyHelper FixSharps
 * enums and back. Four overloads share the name GetExternalInfillType and are chosen by the type
 * of the value they extend, so the call's direction follows the receiver. Each switch maps three
 * named members one to one. Every switch sends any other value to Both, which matches the
 * FacetFixSharpsOptions constructor default.
 */
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    internal static  class MeshFixSharpsHelper
    {
        /// <summary>
        /// Both, Edges and Vertices map directly. A cast integer outside them, such as
        /// (FindVerticesEdgesOption)99, returns Both rather than throwing.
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
        /// This is the reverse of the method above, with the same three cases and the same Both
        /// fallback.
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
        /// This follows the same pattern as the vertices-and-edges pair: Both, Convex and Concave
        /// map by name, and anything else yields Both.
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
        /// This is the reverse of the method above; an unlisted MeshBodyHelper value also becomes
        /// Both.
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
    }
}
