namespace OblaLio
{
    /// <summary>
    /// Represents an occurrence of a datum line
    /// <remarks>
    /// This interface represents an object in an assembly that has been positioned
    /// </remarks>
    /// </summary>
    public interface IDatumLineOcc : IDatumLine, IOccurrence<IDatumLine>, IOccurrence<IHasCurveProxy>, IOccurrence<IHasLayer>, IDatumBaseOcc, ITransformOcc
    {
        /// <summary>Gets the original datum line</summary>
        new IDatumLine Original { get; }

        /// <summary>Gets the master datum line</summary>
        new IDatumLine Master { get; }
    }
}
