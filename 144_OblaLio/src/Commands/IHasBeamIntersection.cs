namespace OblaLio.Commands
{
    /// <summary>
    /// Something (a problem area of the beam-splits fix) that stands for one intersection of two beams.
    /// </summary>
    public interface IHasBeamIntersection
    {
        /// <summary>The intersection of the two beams.</summary>
        BeamIntersection Intersection { get; }
    }
}
