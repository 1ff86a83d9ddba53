using OblaLio.Commands.CAE.Beams;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the making of a beam profile from a section library entry: its shape
    /// kind, its name, family, modifier and library, and the creation type. The entry is made
    /// into a cross-section item of that shape, family (the item's name) and name (its section
    /// name), and a <see cref="CreateBeamProfileFromLibraryCommand"/> makes its profile part.
    /// </summary>
    public class CreateBeamProfileFromLibraryCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public CreateBeamProfileFromLibraryCommandInitializer(IInteractionWindow window, CrossSectionItem.eCrossSectionItemType itemType, string itemName,
            string familyName, string modifier, string libraryName, CrossSectionItem.eCreationType creationType, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            ItemType = itemType;
            ItemName = itemName;
            FamilyName = familyName;
            Modifier = modifier;
            LibraryName = libraryName;
            CreationType = creationType;
        }

        public CrossSectionItem.eCrossSectionItemType ItemType { get; private set; }

        public string ItemName { get; private set; }

        public string FamilyName { get; private set; }

        public string Modifier { get; private set; }

        public string LibraryName { get; private set; }

        public CrossSectionItem.eCreationType CreationType { get; private set; }

        public override ICommand GetCommand()
        {
            CrossSectionItem item = CrossSectionItem.CreateItem(ItemType, FamilyName, "W", "F", ItemName);
            return CreateBeamProfileFromLibraryCommand.Create(window, item, CreationType, false);
        }
    }
}
