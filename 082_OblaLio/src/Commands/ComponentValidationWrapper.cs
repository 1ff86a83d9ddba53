/*
 * Records a component's source part name, the name of the master document behind it and whether
 * that document is fully loaded, for later comparison. A component with no source occurrence is
 * stored as two empty strings and false, so two such components compare equal. Compare treats all
 * three fields as Primary differences, but skips the loaded flag while the journal is still
 * loading documents in the background.
 */
#pragma warning disable 618
namespace OblaLio.Commands
{
    using System;
    using OblaLio.Properties;

    [Serializable]
    public class ComponentValidationWrapper : ValidationWrapper
    {
        [ValidationProperty]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [ValidationProperty]
        public string DocumentName
        {
            get { return documentName; }
            set { documentName = value; }
        }

        [ValidationProperty]
        public bool IsLoaded
        {
            get { return isLoaded; }
            set { isLoaded = value; }
        }
        private string name;
        private string documentName;
        private bool isLoaded;

        public ComponentValidationWrapper() { }

        public ComponentValidationWrapper(IComponent component)
            : base(component)
        {
            // Without a source occurrence there is no part to name or master document to inspect.
            // Empty strings and false make every such component match any other one.
            IPart part = component.SourceOccurrence;
            if (part == null)
            {
                name = string.Empty;
                documentName = string.Empty;
                isLoaded = false;
            }
            else
            {
                name = CaptionHelper.GetName(part, true);
                // The document is taken from the occurrence's master rather than the occurrence
                // itself. Both the loaded state and the stored name describe that master document.
                IDocument partMaster = Occurrence.GetMaster(part).Context.Document;
                isLoaded = partMaster.IsComplete;
                documentName = DocManager.Instance.GetDocumentName(partMaster);
            }
            
        }

        #region ValidationWrapper Members

        public override string Label
        {
            get { return Resources.ValidationComponentLabel; }
        }

        public override string LabelPlural
        {
            get { return Resources.ValidationComponentsLabel; }
        }
        
        public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            ComponentValidationWrapper other = otherWrapper as ComponentValidationWrapper;
            if (other == null)//Preconditions are identical in this method, so no need to check for a null other wrapper.
                throw new NotPossibleException();
            MatchResult result = new MatchResult();

            if (name != other.name)
                result.AddDifference("Name", PropertyDifference.Type.Primary);

            if (documentName != other.documentName)
                result.AddDifference("DocumentName", PropertyDifference.Type.Primary);

            // While journal background loading is running, a document can still be incomplete, so
            // a mismatch in the loaded state alone produces no difference. Example: a recorded
            // true against a current false during loading yields no IsLoaded entry.
            if (!OblaLio.Journal.JournalManager.Instance.IsJournalBackgroundLoadingInProgress)
            {
                if (isLoaded != other.isLoaded)
                    result.AddDifference("IsLoaded", PropertyDifference.Type.Primary);
            }
            return result;
        }

        #endregion
    }
}
