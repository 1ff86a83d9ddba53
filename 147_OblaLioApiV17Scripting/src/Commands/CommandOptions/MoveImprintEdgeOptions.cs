using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Determines the options for <see cref="MoveImprintEdgeCommand"/>.
    /// </summary>
    public class MoveImprintEdgeOptions : ModificationOptions
    {
        /// <summary>
        /// Constructor for MoveImprintEdgesOptions
        /// </summary>
        public MoveImprintEdgeOptions() { }

        /// <summary>
        /// The threshold for the minimum pull in distance.
        /// </summary>
        public bool SkipMinimumThresholdCheck { get; set; }

        /// <summary>
        /// Only used in Create Sheet/Pull and Pull
        /// </summary>
        public bool PullSymmetric { get; set; }

        /// <summary>
        /// Controls if a copy of the adjacent faces will be created or if opriginal face will be moved
        /// </summary>
        public bool Copy { get; set; }

        /// <summary>
        /// Only used in Create Sheet/Pull and Pull
        /// </summary>
        public ExtrudeType ExtrudeType { get; set; }

        /// <summary>
        /// Controls what face the imprint lines will be created on when performing an imprint.
        /// If true, imprint lines will remain on the active face that the edges being moved were imprinted onto.
        /// If false, imprint lines will move with the edge being moved and be created on the face that the edges 
        /// were moved to. Default is false.
        /// </summary>
        public bool RemoveOriginEdges { get; set; }

        /// <summary>
        /// The mode for moving the imprint edges, Translate/Imprint
        /// </summary>
        public MoveImprintEdgeMode Mode { get; set; }
    }

    /// <summary>
    /// Defines the mode to use for imprint edges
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
