namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of a master part (as V19's Part): the parent of the part's design curves and
    /// curve groups. DocObjectHelper makes it for every part that is no occurrence.
    /// </summary>
    public class Part : DocObject, IDesignCurveParent, IPart
    {
        internal Part(OblaLio.IPart subject)
            : base(subject)
        {
        }

        /// <summary>
        /// A master part is its own master.
        /// </summary>
        public Part Master
        {
            get { return this; }
        }

        /// <summary>
        /// Makes a new part of the given name in the document's design (as V19's Part.Create).
        /// </summary>
        public static Part Create(Document doc, string name)
        {
            Argument.ObjectIsNotNull("doc", doc);
            if (string.IsNullOrEmpty(name) || name.Trim() != name)
                throw new System.ArgumentException("The name must be non-empty and have no leading or trailing spaces.", "name");
            return RemoteObject.Result<Part>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => (Part)DocObjectHelper.CreateWrapper(OblaLio.Part.Create(Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc))), name)));
        }
    }
}
