namespace OblaLio
{
    /// <summary>
    /// A lightweight cutout pattern's description: the hole outline, the faces it cuts through
    /// and the placements of the copies (<see cref="CutoutPatternInfo"/>).
    /// </summary>
    public interface ICutoutPatternInfo
    {
    }
}
