/*
 * Declares a callback type that receives the drawing view concerned.
 */
namespace OblaLio.Drawing
{
    public delegate void ChangeDrawingSheetPropertyDelegate(IDrawingView view);
}
