using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Identifies each given group of faces as a basic gusset of its sheet metal part.
    /// </summary>
    public class IdentifyGussetsCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ICollection<INominalFace>> faceGroups;

        public IdentifyGussetsCommand(IInteractionWindow window, ICollection<ICollection<INominalFace>> faceGroups)
        {
            Argument.IsNotNull("faceGroups", faceGroups);
            this.window = window;
            this.faceGroups = faceGroups;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalGussets; }
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// Each group becomes a basic gusset, framed as a form of the same faces is (SheetMetalFormHelper.IdentifyFormFrame). A group that is empty or has a face that is gone is left out.
        /// </summary>
        public void Apply()
        {
            foreach (ICollection<INominalFace> group in faceGroups)
            {
                if (group == null || group.Count == 0 || !group.AreAlive())
                    continue;
                IPart parent = CollectionHelper.GetFirstMember(group).GetParent<IPart>();
                if (parent == null)
                    continue;
                IFrame frame = SheetMetalFormHelper.IdentifyFormFrame(group);
                SheetMetalGusset.CreateBasic(parent, frame, group);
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
