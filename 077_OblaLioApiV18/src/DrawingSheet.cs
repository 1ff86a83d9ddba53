namespace OblaLio.Api.V18
{
    /// <summary>
    /// A drawing sheet of a document, as V20's is written, with the members the V18 callers use.
    /// </summary>
    public class DrawingSheet : DocObject
    {
        internal DrawingSheet(OblaLio.Drawing.IDrawingSheet subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Null in gives null out.
        /// </summary>
        internal static DrawingSheet Wrap(OblaLio.Drawing.IDrawingSheet subject)
        {
            return subject == null ? null : new DrawingSheet(subject);
        }
    }
}
