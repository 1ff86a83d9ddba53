namespace OblaLio.Api.V13
{
    /// <summary>
    /// A raised countersink form (IRaisedCountersinkForm.Master).
    /// </summary>
    public class RaisedCountersinkForm : SheetMetalForm
    {
        internal RaisedCountersinkForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {
        }
    }
}
