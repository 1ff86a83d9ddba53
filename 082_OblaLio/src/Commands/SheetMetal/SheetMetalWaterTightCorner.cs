using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// A closed corner of a sheet: the corner point where two or more bends meet, and the faces
    /// that meet there.
    /// </summary>
    public class SheetMetalWaterTightCorner
    {
        public SheetMetalWaterTightCorner(IEdgePoint point, ICollection<ISheetMetalJunction> bends, ICollection<INominalFace> faces)
        {
            Point = point;
            Bends = bends;
            Faces = faces;
        }

        public IEdgePoint Point { get; private set; }

        public ICollection<ISheetMetalJunction> Bends { get; private set; }

        public ICollection<INominalFace> Faces { get; private set; }
    }
}
