using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Makes a standard part a sheet metal part, with a sheet metal behavior of the user's
    /// default settings, or makes a sheet metal part standard again (its behavior is deleted).
    /// Faces given when converting, one a body, are the sheet sides: the sheet is as thick as
    /// the distance from the first planar one to the nearest parallel planar face of its body.
    /// </summary>
    public class SetPartSheetMetalCommand : ICommand
    {
        private readonly IPart part;
        private readonly ICollection<INominalFace> sheetFaces;
        private readonly bool sheetMetal;

        public SetPartSheetMetalCommand(IPart part, bool sheetMetal)
            : this(part, null, sheetMetal)
        {
        }

        public SetPartSheetMetalCommand(IPart part, ICollection<INominalFace> sheetFaces, bool sheetMetal)
        {
            Argument.IsNotNull("part", part);
            this.part = part;
            this.sheetFaces = sheetFaces;
            this.sheetMetal = sheetMetal;
        }

        /// <summary>
        /// The master part that the window edits, when it is a standard or a sheet metal part;
        /// the part is given even when it is neither (false).
        /// </summary>
        public static bool TryGetArguments(IInteractionWindow window, out IPart part)
        {
            part = window == null ? null : CurrentPartHelper.GetMasterPart((IHostWindow)window);
            return part != null && (part.Type == PartType.Standard || part.Type == PartType.SheetMetal);
        }

        public string Name
        {
            get { return "Sheet Metal Part"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (sheetMetal)
            {
                if (part.Type != PartType.Standard)
                    return;
                SheetMetalSettings settings = UserSettings.Default.SheetMetalSettings;
                double thickness = settings.DefaultThickness;
                if (sheetFaces != null && TryGetSheetThickness(sheetFaces, out double measured))
                    thickness = measured;
                ValueDefinition innerRadius = SheetMetalBehavior.GetInnerRadiusFromSettings(settings.DefaultInnerBendRadiusValueType);
                SheetMetalBehavior.Create(part, thickness, innerRadius, settings.DefaultBendTable,
                                          SheetMetalBehavior.ConvertKFactorTypeFromSettings(settings.DefaultKFactorType),
                                          settings.DefaultKFactor);
                part.Type = PartType.SheetMetal;
            }
            else
            {
                if (part.Type != PartType.SheetMetal)
                    return;
                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
                part.Type = PartType.Standard;
                if (behavior != null && !behavior.IsDeleted)
                    behavior.Delete();
            }
        }

        /// <summary>
        /// The distance from the first planar sheet face to the nearest planar face of its body
        /// that is parallel to it; false when no sheet face has one.
        /// </summary>
        private static bool TryGetSheetThickness(ICollection<INominalFace> faces, out double thickness)
        {
            thickness = 0;
            foreach (INominalFace face in faces)
            {
                IPlane plane = face.ModelerFace.GetSurface<IPlane>();
                if (plane == null || face.Parent == null)
                    continue;
                bool found = false;
                foreach (INominalFace other in face.Parent.Faces)
                {
                    if (other == face)
                        continue;
                    IPlane otherPlane = other.ModelerFace.GetSurface<IPlane>();
                    if (otherPlane == null || !Accuracy.EqualAngles(System.Math.Abs(Vector.Dot(plane.Direction, otherPlane.Direction)), 1))
                        continue;
                    double distance = System.Math.Abs(Vector.Dot(otherPlane.Origin - plane.Origin, plane.Direction));
                    if (Accuracy.LengthIsPositive(distance) && (!found || distance < thickness))
                    {
                        thickness = distance;
                        found = true;
                    }
                }
                if (found)
                    return true;
            }
            return false;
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
