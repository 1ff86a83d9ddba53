namespace OblaLio.Api.V13
{
    /// <summary>
    /// A custom form (ICustomForm.Master).
    /// </summary>
    public class CustomForm : SheetMetalForm
    {
        internal CustomForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {
        }
    }
}
