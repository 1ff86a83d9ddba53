namespace OblaLio.Api.V13
{
    /// <summary>
    /// A countersink form (ICountersinkForm.Master).
    /// </summary>
    public class CountersinkForm : SheetMetalForm
    {
        internal CountersinkForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {
        }
    }
}
