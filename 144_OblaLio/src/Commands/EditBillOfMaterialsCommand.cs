using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Puts a bill of materials under an edit command before the table edit tool changes it (moves,
    /// removes or retitles a column or row), so the change is one undo step.
    /// </summary>
    public sealed class EditBillOfMaterialsCommand : ICommand
    {
        private readonly IBillOfMaterials bom;

        public static bool Execute(IBillOfMaterials bom)
        {
            Argument.IsNotNull("bom", bom);
            return Session.Current.ExecuteCommand(new EditBillOfMaterialsCommand(bom));
        }

        private EditBillOfMaterialsCommand(IBillOfMaterials bom)
        {
            this.bom = bom;
        }

        /// <summary>The bill of materials the command edits.</summary>
        public IBillOfMaterials ChangedBillOfMaterials
        {
            get { return bom; }
        }

        public string Name
        {
            get { return "Edit Bill of Materials"; }
        }

        public void Prepare() { }

        /// <summary>
        /// Rebuilds the bill of materials if its parts changed, so it stands as it is before the
        /// edit changes it; the edit then follows in the same step.
        /// </summary>
        public void Apply()
        {
            if (!bom.IsDeleted)
                bom.CheckAndRebuild();
        }

        public void Complete() { }

        public void Finally(bool succeeded) { }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
