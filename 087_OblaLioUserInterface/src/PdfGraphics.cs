namespace OblaLio.UserInterface
{
    /// <summary>
    /// The print surface that writes a PDF file. The printing code only tells it apart from a printer
    /// (it prints PDF pages at 110 dpi by default, printers at 300); no file here makes one, so it has no
    /// members yet.
    /// </summary>
    public class PdfGraphics
    {
    }
}
