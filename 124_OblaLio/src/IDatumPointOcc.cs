namespace OblaLio
{
    /// <summary>
    /// Represents an occurrence of a datum point
    /// <remarks>
    /// This interface represents an object in an assembly that has been positioned
    /// </remarks>
    /// </summary>
    public interface IDatumPointOcc : IDatumPoint, IOccurrence<IDatumPoint>, IOccurrence<IHasCurveProxy>, IOccurrence<IHasLayer>, IDatumBaseOcc, ITransformOcc
    {
        /// <summary>Gets the original datum point</summary>
        new IDatumPoint Original { get; }

        /// <summary>Gets the master datum point</summary>
        new IDatumPoint Master { get; }
    }
}
