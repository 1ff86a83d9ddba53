using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Inverts sheet metal forms: each form's frame has its Z direction reversed (its Y direction
    /// reversed, its X kept), so the form stands out of the other side of the sheet.
    /// </summary>
    public class InvertSheetMetalFormCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ISheetMetalForm> forms;

        public InvertSheetMetalFormCommand(IInteractionWindow window, ICollection<ISheetMetalForm> forms)
        {
            Argument.IsNotNull("forms", forms);
            this.window = window;
            this.forms = forms;
        }

        /// <summary>
        /// The live forms among the selection, or whose faces a selected face is; false when there
        /// is none.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<ISheetMetalForm> forms)
        {
            forms = new List<ISheetMetalForm>();
            if (selection == null)
                return false;
            foreach (IEvaluation eval in selection)
            {
                ISheetMetalForm form = GetForm(eval);
                if (form != null && !forms.Contains(form))
                    forms.Add(form);
            }
            return forms.Count > 0;
        }

        private static ISheetMetalForm GetForm(IEvaluation eval)
        {
            ISheetMetalForm form = eval as ISheetMetalForm;
            INominalFace face = eval as INominalFace;
            if (form == null && face != null && !face.IsDeleted)
            {
                IPart part = face.GetParent<IPart>();
                if (part != null)
                {
                    foreach (ISheetMetalForm partForm in part.GetChildren<ISheetMetalForm>())
                    {
                        if (!partForm.IsDeleted && partForm.Faces.Contains(face))
                        {
                            form = partForm;
                            break;
                        }
                    }
                }
            }
            return form != null && !form.IsDeleted ? form : null;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalForms; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            int inverted = 0;
            foreach (ISheetMetalForm form in forms)
            {
                if (form == null || form.IsDeleted)
                    continue;
                IFrame frame = form.Frame;
                form.Frame = new Frame(frame.Origin, frame.DirX, -frame.DirY);
                inverted++;
            }
            if (inverted == 0)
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
