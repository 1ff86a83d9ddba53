namespace OblaLio
{
    /// <summary>
    /// A camera placed in the model; a stored selection leaves cameras out of what it stores.
    /// </summary>
    public interface ICamera : IEvaluation
    {
    }
}
