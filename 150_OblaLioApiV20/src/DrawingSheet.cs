using OblaLio.Drawing;

namespace OblaLio.Api.V20
{
    /// <summary>
    /// A drawing sheet of a document, as V23's is written, with the members the V20 callers use.
    /// </summary>
    public class DrawingSheet : DocObject
    {
        internal DrawingSheet(IDrawingSheet subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Null in gives null out.
        /// </summary>
        internal static DrawingSheet Wrap(IDrawingSheet subject)
        {
            return subject == null ? null : new DrawingSheet(subject);
        }

        internal static IDrawingSheet Unwrap(string argName, DrawingSheet wrapper)
        {
            return (IDrawingSheet)DocObject.Unwrap(argName, wrapper);
        }
    }
}
