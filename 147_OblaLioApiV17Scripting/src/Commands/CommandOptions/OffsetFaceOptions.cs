using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Determines the options for <see cref="OffsetFaceCommand"/>.
    /// </summary>
    public class OffsetFaceOptions
    {
        /// <summary>
        /// To hold the offset mode options
        /// </summary>
        public OffsetFaceOptions()
        {
        }

        /// <summary>
        /// Gets or sets the offset mode.
        /// </summary>
        public OffsetMode OffsetMode { get; set; }

        /// <summary>
        /// the option used to make a copy or original face will be offset
        /// </summary>
        public bool Copy { get; set; }

        /// <summary>
        ///  Get or sets the extrude type to be used.
        /// </summary>
        public ExtrudeType ExtrudeType { get; set; }
    }

    /// <summary>
    /// Helper class for working with offset types internally and externally.
    /// </summary>
    internal static class OffsetTypeHelper
    {
        /// <summary>
        /// Only the three named modes are mapped; a new core mode throws
        /// ArgumentOutOfRangeException until it is added here and in GetInternal.
        /// </summary>
        public static OffsetMode GetExternal(this OblaLio.OffsetMode mode)
        {
            switch (mode)
            {
                case OblaLio.OffsetMode.IgnoreRelationships:
                    return OffsetMode.IgnoreRelationships;
                case OblaLio.OffsetMode.MoveFacesApart:
                    return OffsetMode.MoveFacesApart;
                case OblaLio.OffsetMode.MoveFacesTogether:
                    return OffsetMode.MoveFacesTogether;
                default:
                    throw new System.ArgumentOutOfRangeException("mode", mode, null);
            }
        }

        /// <summary>
        /// This is the reverse of GetExternal and keeps the same three modes.
        /// </summary>
        public static OblaLio.OffsetMode GetInternal(this OffsetMode mode)
        {
            switch (mode)
            {
                case OffsetMode.IgnoreRelationships:
                    return OblaLio.OffsetMode.IgnoreRelationships;
                case OffsetMode.MoveFacesApart:
                    return OblaLio.OffsetMode.MoveFacesApart;
                case OffsetMode.MoveFacesTogether:
                    return OblaLio.OffsetMode.MoveFacesTogether;
                default:
                    throw new System.ArgumentOutOfRangeException("mode", mode, null);
            }
        }
    }
}
