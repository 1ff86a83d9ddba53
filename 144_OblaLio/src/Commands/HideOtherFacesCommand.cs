using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Hides every other face of the bodies of the given faces in the window (through the
    /// window's hidden faces, see HideFaceCommand): the given faces stay visible. With no points
    /// given it takes the window's selection.
    /// </summary>
    public sealed class HideOtherFacesCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly ICollection<SelectionPoint> selectionPoints;
        private HideOtherFacesCommandInitializer initializer;

        public HideOtherFacesCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints)
            : base(window)
        {
            this.selectionPoints = selectionPoints;
        }

        public string Name
        {
            get { return "Hide Other Faces"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalFace> keep = HideFaceCommand.GetFaces(SelectionPoints);
            if (keep.Count == 0)
                throw CommandException.Create(Name);
            Dictionary<INominalBody, HashSet<INominalFace>> hidden = HideFaceCommand.GetHiddenFaces(Window);
            foreach (INominalBody body in keep.Select(f => f.Parent).Distinct())
                hidden[body] = new HashSet<INominalFace>(body.Faces.Where(f => !keep.Contains(f)));
            HideFaceCommand.SetHiddenFaces(Window, hidden);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = new HideOtherFacesCommandInitializer(SelectionPoints.ToList());
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }

        /// <summary>The points the command was given, else the window's selection.</summary>
        private ICollection<SelectionPoint> SelectionPoints
        {
            get { return this.selectionPoints ?? Window.RootContext.SelectionPoints ?? new List<SelectionPoint>(); }
        }
    }
}
