namespace OblaLio.Api.V13
{
    /// <summary>
    /// A thread punch form (IThreadPunchForm.Master).
    /// </summary>
    public class ThreadPunchForm : SheetMetalForm
    {
        internal ThreadPunchForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {
        }
    }
}
