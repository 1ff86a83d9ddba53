using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Identifies each given group of faces as a user-defined form of its sheet metal part.
    /// </summary>
    public class IdentifyFormsCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ICollection<INominalFace>> faceGroups;

        public IdentifyFormsCommand(IInteractionWindow window, ICollection<ICollection<INominalFace>> faceGroups)
        {
            Argument.IsNotNull("faceGroups", faceGroups);
            this.window = window;
            this.faceGroups = faceGroups;
        }

        /// <summary>
        /// A user-defined form of each group, framed on the sheet face that holds the longest edges
        /// of the group. A group that is empty, has a face that is gone or spans several bodies is
        /// left out.
        /// </summary>
        public static ICollection<ISheetMetalForm> IdentifyAndCreateForms(IEnumerable<ICollection<INominalFace>> faceGroups)
        {
            List<ISheetMetalForm> forms = new List<ISheetMetalForm>();
            if (faceGroups == null)
                return forms;
            foreach (ICollection<INominalFace> group in faceGroups)
            {
                if (group == null || group.Count == 0 || !group.AreAlive())
                    continue;
                IFrame frame = SheetMetalFormHelper.IdentifyFormFrame(group);
                ISheetMetalForm form = SheetMetalFormHelper.CreateUserDefinedFormObject(frame, group);
                if (form != null)
                    forms.Add(form);
            }
            return forms;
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
            IdentifyAndCreateForms(faceGroups);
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
