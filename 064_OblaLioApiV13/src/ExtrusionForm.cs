namespace OblaLio.Api.V13
{
    /// <summary>
    /// An extrusion form (IExtrusionForm.Master).
    /// </summary>
    public class ExtrusionForm : SheetMetalForm
    {
        internal ExtrusionForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {
        }
    }
}
