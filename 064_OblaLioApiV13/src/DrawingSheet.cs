namespace OblaLio.Api.V13
{
    /// <summary>
    /// A drawing sheet of a document (IDrawingSheet.Master).
    /// </summary>
    public class DrawingSheet : DocObject
    {
        internal DrawingSheet(OblaLio.Drawing.IDrawingSheet subject)
            : base(subject)
        {
        }

        internal static DrawingSheet Wrap(OblaLio.Drawing.IDrawingSheet subject)
        {
            return (DrawingSheet)DocObject.Wrap(subject);
        }

        #region Wrapper Creator
        [Extension(typeof(OblaLio.Drawing.IDrawingSheet))]
        internal new class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            {
                return new DrawingSheet((OblaLio.Drawing.IDrawingSheet)subject);
            }
        }
        #endregion
    }
}
