using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// A body that a midsurface is made for, with the pick it came from and its face pairs.
    /// </summary>
    public class MidsurfaceBodyItem
    {
        readonly SelectionPoint bodyPoint;
        readonly ICollection<MidsurfaceFaceItem> faceItems;

        public MidsurfaceBodyItem(SelectionPoint bodyPoint)
            : this(bodyPoint, new List<MidsurfaceFaceItem>())
        {
        }

        public MidsurfaceBodyItem(INominalBody body, ICollection<MidsurfaceFaceItem> faceItems)
            : this(new SelectionPoint(body), faceItems)
        {
        }

        MidsurfaceBodyItem(SelectionPoint bodyPoint, ICollection<MidsurfaceFaceItem> faceItems)
        {
            this.bodyPoint = bodyPoint;
            this.faceItems = faceItems;
        }

        public SelectionPoint BodyPoint
        {
            get { return this.bodyPoint; }
        }

        public INominalBody Body
        {
            get { return this.bodyPoint.Target as INominalBody; }
        }

        public ICollection<MidsurfaceFaceItem> FaceItems
        {
            get { return this.faceItems; }
        }
    }
}
