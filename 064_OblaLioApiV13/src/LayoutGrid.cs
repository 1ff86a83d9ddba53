namespace OblaLio.Api.V13
{
    /// <summary>
    /// A layout grid shown in a drawing view (ILayoutGrid.Master).
    /// </summary>
    public class LayoutGrid : DocObject
    {
        internal LayoutGrid(OblaLio.ICarGridPresentation subject)
            : base(subject)
        {
        }
    }
}
