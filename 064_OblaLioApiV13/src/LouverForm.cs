namespace OblaLio.Api.V13
{
    /// <summary>
    /// A louver form (ILouverForm.Master).
    /// </summary>
    public class LouverForm : SheetMetalForm
    {
        internal LouverForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {
        }
    }
}
