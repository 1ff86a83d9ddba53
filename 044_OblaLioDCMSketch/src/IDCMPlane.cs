namespace OblaLio.DCMSketch
{
    /// <summary>
    /// A plane in the solver's world; callers only name the type.
    /// </summary>
    public interface IDCMPlane
    {
    }
}
