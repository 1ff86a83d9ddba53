using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Creates sheet metal junctions (bends) on a sheet metal part.
    /// </summary>
    public class CreateSheetMetalJunctionCommand
    {
        /// <summary>
        /// Makes a bend junction of each given face that lies on a bend of the sheet and is not yet
        /// one: its bend geometry is repaired (inner radius from the faces, else the part's) and a
        /// junction made of it. Returns the new bends; faces that give none are left out.
        /// </summary>
        public static ICollection<ISheetMetalJunction> RepairBends(ISheetMetalBehavior behavior, ICollection<INominalFace> faces)
        {
            List<ISheetMetalJunction> bends = new List<ISheetMetalJunction>();
            IPart parent = behavior == null ? null : behavior.Parent as IPart;
            if (parent == null || faces == null)
                return bends;
            foreach (INominalFace face in faces)
            {
                ISheetMetalJunction junction;
                if (face == null || face.IsDeleted || SheetMetalHelper.TryGetBendJunction(face, out junction))
                    continue;
                SheetMetalBendGeometry bendGeometry = SheetMetalBendGeometry.Find(face, behavior);
                double? innerRadius;
                if (bendGeometry == null || !bendGeometry.Repair(behavior.InnerRadius, out innerRadius))
                    continue;
                junction = SheetMetalJunction.Create(parent, bendGeometry);
                if (junction != null && !bends.Contains(junction))
                    bends.Add(junction);
            }
            return bends;
        }
    }
}
