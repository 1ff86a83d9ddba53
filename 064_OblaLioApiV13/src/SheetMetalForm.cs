namespace OblaLio.Api.V13
{
    /// <summary>
    /// A form feature of a sheet-metal part (ISheetMetalForm.Master).
    /// </summary>
    public class SheetMetalForm : SheetMetalFeature
    {
        internal SheetMetalForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {
        }
    }
}
