namespace OblaLio
{
    /// <summary>
    /// A pattern constraint proxy whose direction the DCM data manager shadows (keeps a vector for)
    /// between solves.
    /// </summary>
    public interface IHasDCMPatternDirectionShadow : IHasDCMPatternShadow
    {
    }
}
