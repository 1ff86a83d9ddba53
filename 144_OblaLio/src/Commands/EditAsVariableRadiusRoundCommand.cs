using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets whether round faces are edited as variable-radius rounds (their variable fillet info's
    /// EditAsVariable). A round with no variable fillet info is given one, with no fillet points,
    /// when it is made variable; one without info is already not variable.
    /// </summary>
    public sealed class EditAsVariableRadiusRoundCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;
        private readonly bool editAsVariable;

        public EditAsVariableRadiusRoundCommand(IInteractionWindow window, ICollection<INominalFace> faces, bool editAsVariable)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces;
            this.editAsVariable = editAsVariable;
        }

        /// <summary>Sets the mode of the round faces selected in the window; true when it was set.</summary>
        public static bool Execute(IInteractionWindow window, bool editAsVariable)
        {
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new EditAsVariableRadiusRoundCommand(window, window.RootContext.FilterSelection<INominalFace>(), editAsVariable));
        }

        public string Name
        {
            get { return "Edit as Variable Radius Round"; }
        }

        public void Prepare()
        {
            if (!faces.Any(f => f != null && !f.IsDeleted && f.IsFilletFace()))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            foreach (INominalFace face in faces)
            {
                if (face == null || face.IsDeleted || !face.IsFilletFace())
                    continue;
                IVariableFilletInfo info = Fillet3DHelper.GetVariableFilletInfo(face);
                if (info == null)
                {
                    if (!editAsVariable)
                        continue;
                    Fillet3DHelper.SetFilletPoints(face, new List<FilletPoint>());
                    info = Fillet3DHelper.GetVariableFilletInfo(face);
                    if (info == null)
                        throw CommandException.Create(Name);
                }
                info.EditAsVariable = editAsVariable;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
