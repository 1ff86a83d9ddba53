namespace OblaLio.Api.V13
{
    /// <summary>
    /// A card guide form (ICardGuideForm.Master).
    /// </summary>
    public class CardGuideForm : SheetMetalForm
    {
        internal CardGuideForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {
        }
    }
}
