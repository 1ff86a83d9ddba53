using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Folds bends of an unfolded part part of the way back: each given face that its unfolded
    /// part maps to a folded bend gives that bend the proportion, and the unfold infos take the
    /// new partial bends (a partial update of the unfolded part).
    /// </summary>
    public class CreateSheetMetalPartialBendUnfoldedPartCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<INominalFace> faces;
        private readonly double proportion;

        public CreateSheetMetalPartialBendUnfoldedPartCommand(IInteractionWindow window, ICollection<INominalFace> faces, double proportion)
        {
            Argument.IsNotNull("faces", faces);
            this.window = window;
            this.faces = faces;
            this.proportion = proportion;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalBends; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var bendsByInfo = new Dictionary<ISheetMetalUnfoldInfo, IDictionary<ISheetMetalBase, double?>>();
            foreach (INominalFace face in faces)
            {
                if (face == null || face.IsDeleted)
                    continue;
                ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(face.GetParent<IPart>());
                ISheetMetalBase bend;
                if (unfoldInfo == null || !unfoldInfo.TryGetFoldedBend(face, out bend))
                    continue;
                IDictionary<ISheetMetalBase, double?> partialBends;
                if (!bendsByInfo.TryGetValue(unfoldInfo, out partialBends))
                    bendsByInfo[unfoldInfo] = partialBends = new Dictionary<ISheetMetalBase, double?>();
                partialBends[bend] = proportion;
            }
            if (bendsByInfo.Count == 0)
                throw CommandException.Create(Name);

            foreach (KeyValuePair<ISheetMetalUnfoldInfo, IDictionary<ISheetMetalBase, double?>> pair in bendsByInfo)
                SheetMetalUnfoldUpdater.ApplyUpdate(pair.Key, pair.Value, SheetMetalUnfoldMode.PartialUpdate, true);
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
