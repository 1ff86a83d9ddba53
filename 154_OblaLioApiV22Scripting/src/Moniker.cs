namespace OblaLio.Api.V22
{
    /// <summary>
    /// A lasting reference to a document object, as V23's Moniker (through it): its string form
    /// finds the object again in the document.
    /// </summary>
    public class Moniker<TDocObject>
        where TDocObject : class, IDocObject
    {
        private readonly V23.Moniker<V23.IDocObject> inner;

        internal Moniker(V23.Moniker<V23.IDocObject> inner)
        {
            this.inner = inner;
        }

        /// <summary>
        /// The moniker written by ToString.
        /// </summary>
        public static Moniker<TDocObject> FromString(string monikerString)
        {
            return new Moniker<TDocObject>(V23.Moniker<V23.IDocObject>.FromString(monikerString));
        }

        /// <summary>
        /// The object in doc; null when it is not there (or not a TDocObject).
        /// </summary>
        public TDocObject Resolve(Document doc)
        {
            if (doc == null)
                throw new System.ArgumentNullException("doc");
            V23.IDocObject found = inner.Resolve(doc.Inner);
            return found == null ? null : DocObjectWrapper.Wrap(found) as TDocObject;
        }

        public override string ToString()
        {
            return inner.ToString();
        }
    }
}
