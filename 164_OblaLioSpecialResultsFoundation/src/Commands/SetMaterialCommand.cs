/*
 * Changes which library material an existing material assignment points to. Execute unwraps the
 * caller's assignment to its underlying wrapper and runs the command in the active window; Apply
 * records undo and replaces the identifier within one transaction.
 */
using ApolloSolutionDefinitionManaged;
using OblaLio.Commands;
using OblaLio.SpecialResultsFoundation.Materials;
using OblaLio.SpecialResultsFoundation.Properties;
using OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SetMaterialCommand : ICommand
    {
        public static bool Execute(IApolloMaterialAssignment materialAssignment, string name)
        {
            // The cast requires the concrete ApolloMaterialAssignment; any other implementation of
            // the interface throws InvalidCastException here.
            return Session.Current.ExecuteCommand(new SetMaterialCommand(
                InteractionWindow.ActiveWindow, ((ApolloMaterialAssignment)materialAssignment).MaterialAssignmentWrapper, name));
        }

        private SetMaterialCommand(IInteractionWindow window, MaterialAssignmentWrapper materialAssignment, string name)
        {
            this.window = window;
            this.name = name;
            this.materialAssignment = materialAssignment;
            // When the current identifier is not an XML library identifier, oldName stays null.
            XmlMaterialLibraryIdentifier xmlmaterial = materialAssignment.MaterialIdentifier as XmlMaterialLibraryIdentifier;
            if (xmlmaterial != null)
            {
                oldName = xmlmaterial.MaterialName;
            }
        }

        public string Name
        {
            get { return "Move Resources here"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            using (Transaction transaction = new Transaction())
            {
                // The undo action is registered before the identifier is replaced, inside the same
                // transaction.
                MaterialChangeUndoAction.AddUndoAction(materialAssignment, name);
                // A fresh identifier is created from the new name rather than editing the existing
                // one.
                materialAssignment.MaterialIdentifier =
                    new XmlMaterialLibraryIdentifier(name);
                
                transaction.Commit();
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

        private IInteractionWindow window;
        private MaterialAssignmentWrapper materialAssignment;
        private string name;
        private string oldName;
    }
}
