namespace OblaLio
{
    /// <summary>
    /// The licence products a licence file's product line may name, which the start reports as the product the
    /// program runs as. The product names are licence data that is not in the repository: the list is empty, so the
    /// product is reported as unknown.
    /// </summary>
    internal static class FlexMask
    {
        public static readonly string[] LicensedProductsInFile = new string[0];
    }
}
