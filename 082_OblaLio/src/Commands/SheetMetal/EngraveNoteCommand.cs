using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Turns the selected notes into engraved sheet-metal text on the sheet faces under them
    /// (CreateSheetMetalTextCommand with SheetMetalTextType.Engrave).
    /// </summary>
    public class EngraveNoteCommand : CreateSheetMetalTextCommand
    {
        public EngraveNoteCommand(IInteractionWindow window, ICollection<IEvaluation> selection)
            : base(window, SheetMetalTextType.Engrave, selection)
        {
        }
    }
}
