namespace OblaLio.DCMSketch
{
    /// <summary>
    /// Solver geometry that stands for a pattern's direction vector.
    /// </summary>
    public interface IHasDCMPatternDirection
    {
    }
}
