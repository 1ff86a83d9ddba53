namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Helper class for working with extrude types internally and externally.
    /// </summary>
    internal static class ExtrudeTypeHelper
    {
        /// <summary>
        /// Every case here must mirror GetExternal, or a round trip will change the type or throw.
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
                    throw new System.ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
