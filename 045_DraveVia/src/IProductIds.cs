namespace DraveVia
{
    /// <summary>
    /// The function identifiers of one product; the solver's own set extends it.
    /// </summary>
    public interface IProductIds
    {
    }
}
