namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Helper class for working with offset types internally and externally.
    /// </summary>
    internal static class OffsetTypeHelper
    {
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
