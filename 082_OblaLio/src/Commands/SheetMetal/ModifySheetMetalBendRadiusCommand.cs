using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Sets the inner radius of the given bends: both bend faces are offset by the change of
    /// radius, so the sheet keeps its thickness around the bend. A vee die width, when given, is
    /// set on the bends too.
    /// </summary>
    public class ModifySheetMetalBendRadiusCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ISheetMetalJunction> bends;
        private readonly double? innerRadius;
        private readonly double? veeDieWidth;

        public ModifySheetMetalBendRadiusCommand(IInteractionWindow window, ICollection<ISheetMetalJunction> bends, double? innerRadius, double? veeDieWidth = null)
        {
            Argument.IsNotNull("bends", bends);
            this.window = window;
            this.bends = bends;
            this.innerRadius = innerRadius;
            this.veeDieWidth = veeDieWidth;
        }

        public string Name
        {
            get { return Properties.Resources.SmtBendRadiusLabel; }
        }

        public void Prepare()
        {
            if (innerRadius != null && !Accuracy.LengthIsPositive(innerRadius.Value))
                throw CommandException.Create(Properties.Resources.SmtBendRadiusLabel);
        }

        public void Apply()
        {
            foreach (ISheetMetalJunction bend in bends)
            {
                if (bend.IsDeleted)
                    continue;
                if (innerRadius != null)
                    SetInnerRadius(bend, innerRadius.Value);
                if (veeDieWidth != null)
                    bend.VeeDieWidth = veeDieWidth;
            }
        }

        /// <summary>
        /// Offsets the two cylindrical faces of the bend by the difference between the new and the
        /// present inner radius: the inner (concave) face away from the axis, the outer (convex)
        /// one along its normal. False when the bend has not two cylindrical faces.
        /// </summary>
        private static bool SetInnerRadius(ISheetMetalJunction bend, double radius)
        {
            INominalFace innerFace = null;
            INominalFace outerFace = null;
            double innerFaceRadius = 0;
            foreach (INominalFace face in bend.Faces)
            {
                if (face.IsDeleted)
                    continue;
                ICylinder cylinder = face.ModelerFace.GetSurface<ICylinder>();
                if (cylinder == null)
                    continue;
                if (innerFace == null || cylinder.Radius < innerFaceRadius)
                {
                    outerFace = innerFace;
                    innerFace = face;
                    innerFaceRadius = cylinder.Radius;
                }
                else
                    outerFace = face;
            }
            if (innerFace == null || outerFace == null)
                return false;

            double change = radius - innerFaceRadius;
            if (Accuracy.LengthIsZero(change))
                return true;

            ICollection<INominalBody> additionalBodies;
            return FaceRelationship.OffsetFaces(innerFace.Parent, OffsetMode.IgnoreRelationships, false, false, out additionalBodies,
                new KeyValuePair<INominalFace, double>(innerFace, -change),
                new KeyValuePair<INominalFace, double>(outerFace, change)).Success;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
