using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Identifies each given group of faces as a corner relief of its sheet metal part, of the
    /// default corner relief type of the sheet metal settings, referenced to the corner, with the
    /// default sizes of that type; create2DCorners makes them 2D corners.
    /// </summary>
    public class IdentifyReliefsCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ICollection<INominalFace>> faceGroups;
        private readonly bool create2DCorners;

        public IdentifyReliefsCommand(IInteractionWindow window, ICollection<ICollection<INominalFace>> faceGroups, bool create2DCorners)
        {
            Argument.IsNotNull("faceGroups", faceGroups);
            this.window = window;
            this.faceGroups = faceGroups;
            this.create2DCorners = create2DCorners;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalCornerReliefs; }
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// A group that is empty, has a face that is gone or lies in no part is left out.
        /// </summary>
        public void Apply()
        {
            SheetMetalSettings settings = UserSettings.Default.SheetMetalSettings;
            SheetMetalCornerReliefType reliefType = SheetMetalHelper.ConvertCornerReliefEnumFromSettings(settings.DefaultCornerReliefType);
            foreach (ICollection<INominalFace> group in faceGroups)
            {
                if (group == null || group.Count == 0 || !group.AreAlive())
                    continue;
                IPart parent = CollectionHelper.GetFirstMember(group).GetParent<IPart>();
                if (parent == null)
                    continue;
                SheetMetalCornerReliefInfo info = new SheetMetalCornerReliefInfo(reliefType, SheetMetalReliefReferenceType.Corner);
                SheetMetalCornerRelief.Create(parent, SheetMetalScalingOptions.None, info, group, create2DCorners);
            }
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
