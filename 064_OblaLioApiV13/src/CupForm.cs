namespace OblaLio.Api.V13
{
    /// <summary>
    /// A cup form (ICupForm.Master).
    /// </summary>
    public class CupForm : SheetMetalForm
    {
        internal CupForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {
        }
    }
}
