namespace OblaLio
{
    /// <summary>
    /// Reading form of IDocPackagePart.GetStorage: finds a storage already present and creates none.
    /// </summary>
    public static class DocPackagePartExtensions
    {
        /// <summary>
        /// The named storage of the part; null when the part has none of that name.
        /// </summary>
        public static DocPackageStorage GetStorage(this IDocPackagePart part, string name)
        {
            return part.GetStorage(name, false);
        }
    }
}
