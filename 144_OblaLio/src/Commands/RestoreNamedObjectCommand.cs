using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Restores the objects a named selection stores (the clipboard wrappers of what was named):
    /// each is inserted again into the part that holds the named selection, where it was, and the
    /// restored objects are selected.
    /// </summary>
    public class RestoreNamedObjectCommand : WindowCommand, ICommand
    {
        private readonly INamedSelection namedSelection;

        public RestoreNamedObjectCommand(IInteractionWindow window, INamedSelection namedSelection)
            : base(window)
        {
            Argument.IsNotNull("namedSelection", namedSelection);
            this.namedSelection = namedSelection;
        }

        /// <summary>The objects restored, once the command has run.</summary>
        public ICollection<IEvaluation> RestoredObjects { get; private set; }

        public string Name
        {
            get { return "Restore Named Selection"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var restored = new List<IEvaluation>();
            RestoredObjects = restored;
            if (namedSelection.IsDeleted || !namedSelection.HasStoredObjects)
                return;

            IPart part = namedSelection.GetParent<IPart>() ?? CurrentPartHelper.GetRootPart(Window);
            foreach (IClipboardObjectWrapper wrapper in namedSelection.StoredObjects.OfType<IClipboardObjectWrapper>())
            {
                ICollection<IEvaluation> inserted = wrapper.Insert(Window, part, SelectionPoint.Empty, false);
                if (inserted != null)
                    restored.AddRange(inserted);
            }

            if (restored.Count > 0)
                ((IHasSelection)Window.RootContext).Selection = restored;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
