using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a PasteFromClipboardCommand of the clipboard's objects, moved when they
    /// were cut.
    /// </summary>
    public class PasteFromClipboardCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<object> objects;
        private readonly bool isCut;

        public PasteFromClipboardCommandInitializer(IInteractionWindow window, ICollection<object> objects, bool isCut, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            this.objects = objects;
            this.isCut = isCut;
        }

        public override ICommand GetCommand()
        {
            return new PasteFromClipboardCommand(this.window ?? InteractionWindow.ActiveWindow, this.objects, this.isCut);
        }
    }
}
