namespace OblaLio.Api.V13
{
    /// <summary>
    /// A cutout form (ICutoutForm.Master).
    /// </summary>
    public class CutoutForm : SheetMetalForm
    {
        internal CutoutForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {
        }
    }
}
