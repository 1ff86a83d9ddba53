namespace OblaLio.Api.V13
{
    /// <summary>
    /// A boss form (IBossForm.Master).
    /// </summary>
    public class BossForm : SheetMetalForm
    {
        internal BossForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {
        }
    }
}
