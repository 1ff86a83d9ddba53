namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Converts the script's imprint-edge modes to the command's and back.
    /// </summary>
    internal static class MoveImprintEdgeModeHelper
    {
        /// <summary>
        /// The names differ across layers: core Copy is ExtrudeFull, CopyExtrudeOnly is ExtrudeOnly
        /// and CreateSheet is ExtrudeWithCutout. Any unmapped value throws.
        /// </summary>
        public static MoveImprintEdgeMode GetExternal(this OblaLio.Commands.MoveImprintEdgesCommand.Mode mode)
        {
            switch (mode)
            {
                case OblaLio.Commands.MoveImprintEdgesCommand.Mode.Copy:
                    return MoveImprintEdgeMode.ExtrudeFull;
                case OblaLio.Commands.MoveImprintEdgesCommand.Mode.CopyExtrudeOnly:
                    return MoveImprintEdgeMode.ExtrudeOnly;
                case OblaLio.Commands.MoveImprintEdgesCommand.Mode.CreateSheet:
                    return MoveImprintEdgeMode.ExtrudeWithCutout;
                case OblaLio.Commands.MoveImprintEdgesCommand.Mode.FigureItOut:
                    return MoveImprintEdgeMode.FigureItOut;
                case OblaLio.Commands.MoveImprintEdgesCommand.Mode.Imprint:
                    return MoveImprintEdgeMode.Imprint;
                case OblaLio.Commands.MoveImprintEdgesCommand.Mode.Move:
                    return MoveImprintEdgeMode.Move;
                default:
                    throw new System.ArgumentOutOfRangeException("mode", mode, null);
            }
        }

        /// <summary>
        /// This must stay the exact inverse of GetExternal so that a mode survives a round trip
        /// unchanged.
        /// </summary>
        public static OblaLio.Commands.MoveImprintEdgesCommand.Mode GetInternal(this MoveImprintEdgeMode mode)
        {
            switch (mode)
            {
                case MoveImprintEdgeMode.ExtrudeFull:
                    return OblaLio.Commands.MoveImprintEdgesCommand.Mode.Copy;
                case MoveImprintEdgeMode.ExtrudeOnly:
                    return OblaLio.Commands.MoveImprintEdgesCommand.Mode.CopyExtrudeOnly;
                case MoveImprintEdgeMode.ExtrudeWithCutout:
                    return OblaLio.Commands.MoveImprintEdgesCommand.Mode.CreateSheet;
                case MoveImprintEdgeMode.FigureItOut:
                    return OblaLio.Commands.MoveImprintEdgesCommand.Mode.FigureItOut;
                case MoveImprintEdgeMode.Imprint:
                    return OblaLio.Commands.MoveImprintEdgesCommand.Mode.Imprint;
                case MoveImprintEdgeMode.Move:
                    return OblaLio.Commands.MoveImprintEdgesCommand.Mode.Move;
                default:
                    throw new System.ArgumentOutOfRangeException("mode", mode, null);
            }
        }
    }
}
