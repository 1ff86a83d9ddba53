namespace OblaLio
{
    /// <summary>
    /// A scripter whose recorded block does not track the ids of what it creates (the feature track turns the
    /// block's tracking off).
    /// </summary>
    public interface IIgnoreIdTracking
    {
    }
}
