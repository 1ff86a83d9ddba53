using System.Drawing;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// A visibility layer of a document, as V23's (reached through it), with the members the V22
    /// callers use.
    /// </summary>
    public class Layer : DocObject
    {
        private Layer(V23.Layer inner)
            : base(inner)
        {
        }

        internal new V23.Layer Inner
        {
            get { return (V23.Layer)base.Inner; }
        }

        /// <summary>
        /// Null in gives null out.
        /// </summary>
        internal static Layer Wrap(V23.Layer inner)
        {
            return inner == null ? null : new Layer(inner);
        }

        /// <summary>
        /// Creates a layer of that name and colour in the document.
        /// </summary>
        public static Layer Create(Document doc, string name, Color color)
        {
            if (doc == null)
                throw new System.ArgumentNullException("doc");
            return Wrap(V23.Layer.Create(doc.Inner, name, color));
        }
    }
}
