namespace OblaLio
{
    /// <summary>
    /// A pattern constraint proxy whose angle the DCM data manager shadows (keeps a value for)
    /// between solves.
    /// </summary>
    public interface IHasDCMPatternAngleShadow : IHasDCMPatternShadow
    {
    }
}
