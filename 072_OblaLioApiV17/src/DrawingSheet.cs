namespace OblaLio.Api.V17
{
    /// <summary>
    /// A drawing sheet of a document, as V20's is written, with the members the V17 callers use.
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
