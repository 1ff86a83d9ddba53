namespace OblaLio
{
    /// <summary>
    /// A representation of a dimension; this can be shown or programmed to lock a value of a geometry.
    /// </summary>
    public interface IDimensionRepresentationOcc : IDimensionRepresentation, IHasLayer, IEvaluation, IDeleteStateProvider,
       IHasMoniker<IEvaluation>, ITransformOcc, IHasVisibility, IHasMoniker<IDimensionRepresentation>, IHasName, IOccurrence<IDimensionRepresentation>
    {
        /// <summary>
        /// The object on which this occurrence is based.
        /// </summary>
        IDimensionRepresentation Original { get; }

        /// <summary>
        /// The definition for this object.
        /// </summary>
        new IDimensionRepresentation Master { get; }
    }
}
