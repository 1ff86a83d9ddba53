using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Pastes the clipboard's objects where the cursor is: one command serves the paste tool's
    /// preview on each mouse move (Preview set) and the paste itself on the click (Preview cleared),
    /// placing the objects at SelectionPoint. The objects it made are kept in PastedObjects.
    /// </summary>
    public class PasteRubberbandFromClipboardCommand : WindowCommand, ICommand
    {
        private ICollection<IEvaluation> pastedObjects = new List<IEvaluation>();

        public PasteRubberbandFromClipboardCommand(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>Where the objects are placed: the point under the cursor.</summary>
        public SelectionPoint SelectionPoint { get; set; }

        /// <summary>Whether the paste is a preview that follows the cursor, not yet the paste made.</summary>
        public bool Preview { get; set; }

        /// <summary>The objects the last apply made; empty when it made none.</summary>
        public ICollection<IEvaluation> PastedObjects
        {
            get { return pastedObjects; }
        }

        public string Name
        {
            get { return "Paste"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ICollection<object> objects = ClipboardHelper.GetObjectsFromClipboard(false);
            pastedObjects = ClipboardHelper.PlaceObjects(Window, objects, SelectionPoint, Preview);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
