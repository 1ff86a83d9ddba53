namespace OblaLio.Api.V13
{
    /// <summary>
    /// A knockout form (IKnockoutForm.Master).
    /// </summary>
    public class KnockoutForm : SheetMetalForm
    {
        internal KnockoutForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {
        }
    }
}
