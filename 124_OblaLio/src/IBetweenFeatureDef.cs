namespace OblaLio
{
    /// <summary>
    /// Represents the user-specified information for a Between feature.
    /// </summary>
    public interface IBetweenFeatureDef : IFeatureDef
    {
        /// <inheritdoc />
        new IBetweenFeature GetEvaluation(IEvalContext context);

        /// <summary>
        /// Moniker for the NominalEdge from which the Between begins
        /// </summary>
        IMoniker<INominalEdge> FromEdgeMoniker { get; }

        /// <summary>
        /// Moniker for the NominalEdge to which the Between ends
        /// </summary>
        IMoniker<INominalEdge> ToEdgeMoniker { get; }

        /// <summary>
        /// User-specified base name used for when labeling the My Nominals on the From Body
        /// </summary>
        string FromLabel { get; set; }
        /// <summary>
        /// User-specified base name used for when labeling the My Nominals on the To Body
        /// </summary>
        string ToLabel { get; set; }
    }
}
