/*
 * Holds the settings for extruding edges and converts extrude types between the public scripting
 * enum and the internal command enum. ExtrudeEdgeOptions has an empty constructor, so its two
 * flags start false and ExtrudeType starts at its enum's default value. ExtrudeTypeHelper's two
 * extension methods are exact inverses over seven same-named members, so a value can cross in
 * either direction and come back unchanged.
 */
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Determines the options for <see cref="ExtrudeEdgeCommand"/>.
    /// </summary>
    public class ExtrudeEdgeOptions
    {
        /// <summary>
        /// To hold the default values
        /// </summary>
        public ExtrudeEdgeOptions()
        {
        }
        /// <summary>
        /// Pull the edges in both directions
        /// </summary>
        public bool PullSymmetric { get; set; }

        /// <summary>
        /// Copy the adjacent faces when extruding the edges
        /// </summary>
        public bool Copy { get; set; }

        /// <summary>
        /// The result of running the command.
        /// </summary>
        public ExtrudeType ExtrudeType { get; set; }
    }
    /// <summary>
    /// Helper class for working with extrude types internally and externally.
    /// </summary>
    internal static class ExtrudeTypeHelper
    {
        /// <summary>
        /// Maps an internal extrude type to the public member of the same name, so code holding an
        /// internal value can call type.GetExternal().
        /// </summary>
        public static ExtrudeType GetExternal(this OblaLio.Commands.ExtrudeType type)
        {
            switch (type)
            {
                case OblaLio.Commands.ExtrudeType.None:
                    return ExtrudeType.None;
                case OblaLio.Commands.ExtrudeType.Add:
                    return ExtrudeType.Add;
                case OblaLio.Commands.ExtrudeType.Cut:
                    return ExtrudeType.Cut;
                case OblaLio.Commands.ExtrudeType.ForceAdd:
                    return ExtrudeType.ForceAdd;
                case OblaLio.Commands.ExtrudeType.ForceCut:
                    return ExtrudeType.ForceCut;
                case OblaLio.Commands.ExtrudeType.ForceIndependent:
                    return ExtrudeType.ForceIndependent;
                case OblaLio.Commands.ExtrudeType.ForceNewSurface:
                    return ExtrudeType.ForceNewSurface;
                default:
                    // Any value outside the seven named cases, such as an integer cast to the
                    // enum, throws instead of being mapped to a default; the exception names the
                    // parameter "type" and carries the bad value.
                    throw new System.ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// Reverses GetExternal case for case, so GetInternal(GetExternal(x)) returns x for every
        /// listed member, for example ForceCut to ForceCut and back.
        /// </summary>
        public static OblaLio.Commands.ExtrudeType GetInternal(this ExtrudeType type)
        {
            switch (type)
            {
                case ExtrudeType.None:
                    return OblaLio.Commands.ExtrudeType.None;
                case ExtrudeType.Add:
                    return OblaLio.Commands.ExtrudeType.Add;
                case ExtrudeType.Cut:
                    return OblaLio.Commands.ExtrudeType.Cut;
                case ExtrudeType.ForceAdd:
                    return OblaLio.Commands.ExtrudeType.ForceAdd;
                case ExtrudeType.ForceCut:
                    return OblaLio.Commands.ExtrudeType.ForceCut;
                case ExtrudeType.ForceIndependent:
                    return OblaLio.Commands.ExtrudeType.ForceIndependent;
                case ExtrudeType.ForceNewSurface:
                    return OblaLio.Commands.ExtrudeType.ForceNewSurface;
                default:
                    // Unlisted public values fail the same way as in GetExternal, so a caller
                    // never receives an internal value that was not mapped on purpose.
                    throw new System.ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
