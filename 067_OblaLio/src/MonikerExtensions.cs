namespace OblaLio
{
    /// <summary>
    /// IsResolvable and IsDirectlyResolvable without a definition: the target is looked up by id
    /// in the document only.
    /// </summary>
    public static class MonikerExtensions
    {
        public static bool IsResolvable(this IMoniker moniker, IDocument doc)
        {
            return moniker.IsResolvable(doc, null);
        }

        public static bool IsDirectlyResolvable(this IMoniker moniker, IDocument doc)
        {
            return moniker.IsDirectlyResolvable(doc, null);
        }
    }
}
