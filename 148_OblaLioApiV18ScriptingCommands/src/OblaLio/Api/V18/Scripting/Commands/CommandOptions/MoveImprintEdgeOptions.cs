namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Determines the options for <see cref="MoveImprintEdges"/>.
    /// </summary>
    public class MoveImprintEdgeOptions
    {
        /// <summary>
        /// To hold the default values: relationships are kept, the extrude type is ForceCut.
        /// </summary>
        public MoveImprintEdgeOptions()
        {
            MaintainMirrorRelationships = true;
            MaintainConnectivity = true;
            MaintainOffsetRelationships = true;
            ExtrudeType = ExtrudeType.ForceCut;
        }

        /// <summary>
        /// Keep mirror relationships while moving.
        /// </summary>
        public bool MaintainMirrorRelationships { get; set; }

        /// <summary>
        /// Keep the connectivity of the faces while moving.
        /// </summary>
        public bool MaintainConnectivity { get; set; }

        /// <summary>
        /// Keep offset relationships while moving.
        /// </summary>
        public bool MaintainOffsetRelationships { get; set; }

        /// <summary>
        /// The threshold for the minimum pull in distance.
        /// </summary>
        public bool SkipMinimumThresholdCheck { get; set; }

        /// <summary>
        /// Only used in Create Sheet/Pull and Pull
        /// </summary>
        public bool PullSymmetric { get; set; }

        /// <summary>
        /// Controls if a copy of the adjacent faces will be created or if the original face will be moved
        /// </summary>
        public bool Copy { get; set; }

        /// <summary>
        /// Only used in Create Sheet/Pull and Pull
        /// </summary>
        public ExtrudeType ExtrudeType { get; set; }

        /// <summary>
        /// Whether the imprint lines are removed from the face the moved edges were imprinted on.
        /// </summary>
        public bool RemoveOriginEdges { get; set; }

        /// <summary>
        /// The mode for moving the imprint edges, Translate/Imprint
        /// </summary>
        public MoveImprintEdgeMode Mode { get; set; }
    }
}
