namespace OblaLio.Api.V13
{
    /// <summary>
    /// A view placed on a drawing sheet (IDrawingView.Master).
    /// </summary>
    public class DrawingView : Instance
    {
        internal DrawingView(OblaLio.Drawing.IDrawingView subject)
            : base(subject)
        {
        }
    }
}
