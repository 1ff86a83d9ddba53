/*
 * Render list item for one weld point; it passes the point's weld to the base item, and its Weld
 * override reads that weld from the point on every access.
 */
using OblaLio;


namespace OblaLio.UserInterface
{
    internal class RenderWeldPointItem : ARenderWeldItem
    {
        IWeldPoint _point;

        internal RenderWeldPointItem(IWeldPoint point)
            : base(point.Weld)
        {
            _point = point;
        }

        public IWeldPoint FilletPoint
        {
            get { return _point; }
        }

        public override IWeldObject Weld
        {
            get
            {
                return _point.Weld;
            }
        }
    }
}
