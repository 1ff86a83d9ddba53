namespace OblaLio.ElroNia
{
    /// <summary>
    /// Updates the geometry of a configuration's topology when the model manager updates the configuration.
    /// </summary>
    public interface IMelmedexConfigurationUpdater
    {
    }
}
