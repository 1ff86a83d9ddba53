using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Pastes into a window: the clipboard's objects (ClipboardHelper.PlaceObjects), or another
    /// program's clipboard data through the reader given for it (a spreadsheet's cells, another
    /// modeller's data). The objects it made are kept in LastPastedObjects.
    /// </summary>
    public class PasteFromClipboardCommand : WindowCommand, ICommand
    {
        /// <summary>
        /// Reads clipboard data of another program into the window; false when nothing was made.
        /// </summary>
        public delegate bool PasteDataReader(IInteractionWindow window, object clipboardData, string clipboardText, out ICollection<IEvaluation> newObjects);

        private readonly ICollection<object> objects;
        private readonly bool isCut;
        private readonly PasteDataReader reader;
        private readonly object clipboardData;
        private readonly string clipboardText;

        static ICollection<IEvaluation> lastPastedObjects = new List<IEvaluation>();

        /// <summary>
        /// The objects the last paste made; empty when it made none.
        /// </summary>
        public static ICollection<IEvaluation> LastPastedObjects
        {
            get { return lastPastedObjects; }
        }

        /// <param name="isCut">The objects were cut: the paste moves them rather than copying them.</param>
        public PasteFromClipboardCommand(IInteractionWindow window, ICollection<object> objects, bool isCut)
            : base(window)
        {
            this.objects = objects;
            this.isCut = isCut;
        }

        public PasteFromClipboardCommand(IInteractionWindow window, PasteDataReader reader, object clipboardData, string clipboardText)
            : base(window)
        {
            this.reader = reader;
            this.clipboardData = clipboardData;
            this.clipboardText = clipboardText;
        }

        public static bool Execute(IInteractionWindow window, ICollection<object> objects, bool isCut)
        {
            return Session.Current.ExecuteCommand(new PasteFromClipboardCommand(window, objects, isCut));
        }

        public static bool Execute(IInteractionWindow window, PasteDataReader reader, object clipboardData, string clipboardText)
        {
            return Session.Current.ExecuteCommand(new PasteFromClipboardCommand(window, reader, clipboardData, clipboardText));
        }

        public bool IsCut
        {
            get { return isCut; }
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
            ICollection<IEvaluation> pasted;
            if (reader != null)
            {
                if (!reader(Window, clipboardData, clipboardText, out pasted) || pasted == null)
                    pasted = new List<IEvaluation>();
            }
            else
            {
                pasted = objects == null ? new List<IEvaluation>() : ClipboardHelper.PlaceObjects(Window, objects, default(SelectionPoint), false);
            }
            lastPastedObjects = pasted;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
