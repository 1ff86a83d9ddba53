namespace OblaLio.Api.V13
{
    /// <summary>
    /// A drawing sheet of a document (IDrawingSheet.Master).
    /// </summary>
    public class DrawingSheet : DocObject
    {
        internal DrawingSheet(OblaLio.Drawing.IDrawingSheet subject)
            : base(subject)
        {
        }
    }
}
