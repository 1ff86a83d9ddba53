namespace OblaLio.Api.V22
{
    /// <summary>
    /// A part of a document, as V23's (reached through it), with the members the V22 callers use.
    /// </summary>
    public class Part : DocObject
    {
        private Part(V23.Part inner)
            : base(inner)
        {
        }

        internal new V23.Part Inner
        {
            get { return (V23.Part)base.Inner; }
        }

        /// <summary>
        /// Null in gives null out.
        /// </summary>
        internal static Part Wrap(V23.Part inner)
        {
            return inner == null ? null : new Part(inner);
        }

        /// <summary>
        /// Creates an empty part in the document.
        /// </summary>
        public static Part Create(Document doc, string name)
        {
            if (doc == null)
                throw new System.ArgumentNullException("doc");
            return Wrap(V23.Part.Create(doc.Inner, name));
        }

        public string Name
        {
            get { return Inner.Name; }
        }

        /// <summary>
        /// How the part's bodies share their topology.
        /// </summary>
        public ShareTopologyType ShareTopology
        {
            get { return (ShareTopologyType)(int)Inner.ShareTopology; }
            set { Inner.ShareTopology = (V23.ShareTopologyType)(int)value; }
        }
    }
}
