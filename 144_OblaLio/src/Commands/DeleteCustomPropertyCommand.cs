using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Removes the custom document property of a name from the documents of the given parts; a
    /// document without it is left as it is.
    /// </summary>
    public class DeleteCustomPropertyCommand : ICommand
    {
        private readonly ICollection<IPart> parts;
        private readonly string propertyName;
        private bool aborted;

        public static bool Execute(ICollection<IPart> parts, string propertyName)
        {
            Argument.IsNotNull("parts", parts);
            return Session.Current.ExecuteCommand(new DeleteCustomPropertyCommand(parts, propertyName));
        }

        public DeleteCustomPropertyCommand(ICollection<IPart> parts, string propertyName)
        {
            this.parts = parts;
            this.propertyName = propertyName;
        }

        public string Name
        {
            get { return "Delete Custom Property"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            bool removed = false;
            var documents = new List<IDocument>();
            foreach (IPart part in parts)
            {
                IDocument document = part.Context.Document;
                if (documents.Contains(document))
                    continue;
                documents.Add(document);

                CustomDocumentProperty property = document.CustomProperties.Properties.FirstOrDefault(p => p.Name == propertyName);
                if (property != null && DocumentSettings.GetDocumentSettings(part).RemoveCustomProperty(property))
                    removed = true;
            }
            aborted = !removed;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return aborted; }
        }
    }
}
