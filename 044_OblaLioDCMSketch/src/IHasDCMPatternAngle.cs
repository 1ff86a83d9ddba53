namespace OblaLio.DCMSketch
{
    /// <summary>
    /// A solver pattern that has an angle (the circular pattern); callers pick such patterns out of
    /// a geometry's constraints by this type.
    /// </summary>
    public interface IHasDCMPatternAngle
    {
    }
}
