using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Turns sheet-metal text back into plain notes: for each selected sheet-metal text, or note
    /// of one, the note moves back to the folded part whose sheet face the text lies on and the
    /// sheet-metal text is deleted (the reverse of CreateSheetMetalTextCommand).
    /// </summary>
    public class ConvertSheetMetalTextToNoteCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly List<ISheetMetalText> texts = new List<ISheetMetalText>();

        public ConvertSheetMetalTextToNoteCommand(IInteractionWindow window, ICollection<IEvaluation> selection)
        {
            this.window = window;
            if (selection == null)
                return;
            foreach (IEvaluation selected in selection)
            {
                ISheetMetalText text = selected as ISheetMetalText;
                if (text == null && selected is INote)
                    text = ((INote)selected).GetMaster().Parent as ISheetMetalText;
                if (text != null && !texts.Contains(text))
                    texts.Add(text);
            }
        }

        public string Name
        {
            get { return "ConvertSheetMetalTextToNoteCommand"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            int converted = 0;
            foreach (ISheetMetalText text in texts)
            {
                if (text.IsDeleted)
                    continue;
                ISheetMetalText master = Occurrence.GetMaster(text);
                INote note = master.Note as INote;
                INominalBody foldedBody = master.GetFoldedMasterBody();
                IPart foldedPart = foldedBody == null ? null : foldedBody.GetParent<IPart>();
                if (note == null || foldedPart == null)
                    continue;
                note.Definition.Parent = foldedPart.Definition;
                master.Delete();
                converted++;
            }
            if (converted == 0)
                throw CommandException.Create(Name);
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
    }
}
