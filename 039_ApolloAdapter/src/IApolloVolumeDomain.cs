namespace ApolloAdapter
{
    /// <summary>
    /// Calculation domain covering the whole model volume; it carries no geometry of its own.
    /// </summary>
    public interface IApolloVolumeDomain : IApolloCalculatorDomain
    {
    }
}
