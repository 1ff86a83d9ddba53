namespace OblaLio{
    /// <summary>
    /// Marks an evaluation (a datum) whose constraint-solver proxies the DCM data manager provides.
    /// </summary>
    public interface IHasDCMProviderProxy {
    }
}
