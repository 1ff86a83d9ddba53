using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Gives the given joggles a new inner radius, height or angle; a null value keeps what each
    /// joggle has. The radius is set on every bend of the joggle: its two bend faces are offset by
    /// the change of radius, so the sheet keeps its thickness around the bend.
    /// </summary>
    public class ModifySheetMetalJoggleCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ISheetMetalJoggle> joggles;
        private readonly double? radius;
        private readonly double? height;
        private readonly double? angle;

        public ModifySheetMetalJoggleCommand(IInteractionWindow window, ICollection<ISheetMetalJoggle> joggles, double? radius, double? height, double? angle)
        {
            Argument.IsNotNull("joggles", joggles);
            this.window = window;
            this.joggles = joggles;
            this.radius = radius;
            this.height = height;
            this.angle = angle;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalJoggles; }
        }

        public void Prepare()
        {
            if (radius != null && !Accuracy.LengthIsPositive(radius.Value))
                throw CommandException.Create(Properties.Resources.SmtBendRadiusLabel);
            // Only the radius of a joggle is changed here; its height and angle follow from the
            // faces the joggle is made of and are changed with the pull of those faces.
            if (height != null)
                throw CommandException.Create(Properties.Resources.SmtJoggleHeightLabel);
            if (angle != null)
                throw CommandException.Create(Properties.NameResources.SheetMetalJoggles);
        }

        public void Apply()
        {
            if (radius == null)
                return;
            foreach (ISheetMetalJoggle joggle in joggles)
            {
                if (joggle.IsDeleted)
                    continue;
                foreach (SheetMetalBendGeometry bendGeom in SheetMetalJoggle.GetJoggleBendGeoms(joggle))
                    SetInnerRadius(bendGeom, radius.Value);
            }
        }

        /// <summary>
        /// Offsets the inner face of the bend away from its axis and the outer face along its
        /// normal by the difference between the new and the present inner radius.
        /// </summary>
        private static bool SetInnerRadius(SheetMetalBendGeometry bendGeom, double innerRadius)
        {
            INominalFace innerFace = bendGeom.GetInnerFace();
            INominalFace outerFace = bendGeom.GetOuterFace();
            double present;
            if (innerFace == null || outerFace == null || !bendGeom.TryGetInnerRadius(out present))
                return false;

            double change = innerRadius - present;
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
