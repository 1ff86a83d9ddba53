namespace OblaLio
{
    /// <summary>
    /// Represents the common interface for the evaluation of drawing objects in an occurrence based on a region of interest.
    /// </summary>
    public interface ICrossSectionOcc : ICrossSection, IOccurrence<ICrossSection>, ITransformOcc
    {
        /// <summary>Gets the original cross section</summary>
        new ICrossSection Original { get; }

        /// <summary>Gets the master cross section</summary>
        new ICrossSection Master { get; }
    }
}
