namespace OblaLio.Api.V22
{
    /// <summary>
    /// Wrapper of a document object (a master or an occurrence): this version reaches the program's
    /// object through V23's wrapper of it, as V21's types reach V23's helpers.
    /// </summary>
    public class DocObject : IDocObject
    {
        internal DocObject(V23.IDocObject inner)
        {
            Inner = inner;
        }

        /// <summary>
        /// The V23 wrapper of the program's object.
        /// </summary>
        internal V23.IDocObject Inner { get; }

        /// <summary>
        /// Null gives null; anything else must be a wrapper of this version.
        /// </summary>
        internal static V23.IDocObject Unwrap(string argName, IDocObject wrapper)
        {
            if (wrapper == null)
                return null;
            DocObject docObject = wrapper as DocObject;
            if (docObject == null)
                throw new System.ArgumentException("The object is not a document object of this API version.", argName);
            return docObject.Inner;
        }

        public Moniker<IDocObject> Moniker
        {
            get { return new Moniker<IDocObject>(Inner.Moniker); }
        }

        public Document Document
        {
            get { return Document.Wrap(Inner.Document); }
        }

        public override bool Equals(object obj)
        {
            DocObject other = obj as DocObject;
            return other != null && Equals(Inner, other.Inner);
        }

        public override int GetHashCode()
        {
            return Inner.GetHashCode();
        }
    }
}
