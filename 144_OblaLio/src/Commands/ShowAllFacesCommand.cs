using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shows again the faces hidden in the window (see HideFaceCommand): those of the bodies of the
    /// given faces or bodies, or, when none is given, every hidden face of the window.
    /// </summary>
    public sealed class ShowAllFacesCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly ICollection<SelectionPoint> selectionPoints;
        private ShowAllFacesCommandInitializer initializer;

        public ShowAllFacesCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints)
            : base(window)
        {
            this.selectionPoints = selectionPoints;
        }

        public string Name
        {
            get { return "Show All Faces"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalBody> bodies = HideFaceCommand.GetFaces(SelectionPoints).Select(f => f.Parent)
                .Concat(SelectionPoints.Where(p => p != null).Select(p => p.Target).OfType<INominalBody>()).Distinct().ToList();
            Dictionary<INominalBody, HashSet<INominalFace>> hidden = HideFaceCommand.GetHiddenFaces(Window);
            if (hidden.Count == 0)
                return;
            if (bodies.Count == 0)
                hidden.Clear();
            foreach (INominalBody body in bodies)
                hidden.Remove(body);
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
            this.initializer = new ShowAllFacesCommandInitializer(SelectionPoints.ToList());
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
