namespace OblaLio.Modeler
{
    /// <summary>
    /// Follows the progress of loading a part file.
    /// </summary>
    public class LoadProgressTracker
    {
    }
}
