namespace OblaLio.Api.V13
{
    /// <summary>
    /// A bridge form (IBridgeForm.Master).
    /// </summary>
    public class BridgeForm : SheetMetalForm
    {
        internal BridgeForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {
        }
    }
}
