using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Turns the selected notes into cut out sheet-metal text on the sheet faces under them
    /// (CreateSheetMetalTextCommand with SheetMetalTextType.Cutout).
    /// </summary>
    public class CutoutNoteCommand : CreateSheetMetalTextCommand
    {
        public CutoutNoteCommand(IInteractionWindow window, ICollection<IEvaluation> selection)
            : base(window, SheetMetalTextType.Cutout, selection)
        {
        }
    }
}
