using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Inverts the face visibility of the bodies of the given faces in the window (see
    /// HideFaceCommand): their hidden faces are shown and their visible faces hidden.
    /// </summary>
    public sealed class InvertFaceVisibilityCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly ICollection<SelectionPoint> selectionPoints;
        private InverseFaceVisibilityCommandInitializer initializer;

        public InvertFaceVisibilityCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints)
            : base(window)
        {
            this.selectionPoints = selectionPoints;
        }

        public string Name
        {
            get { return "Invert Face Visibility"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalFace> faces = HideFaceCommand.GetFaces(SelectionPoints);
            if (faces.Count == 0)
                throw CommandException.Create(Name);
            Dictionary<INominalBody, HashSet<INominalFace>> hidden = HideFaceCommand.GetHiddenFaces(Window);
            foreach (INominalBody body in faces.Select(f => f.Parent).Distinct())
            {
                HashSet<INominalFace> set;
                if (!hidden.TryGetValue(body, out set))
                    set = new HashSet<INominalFace>();
                hidden[body] = new HashSet<INominalFace>(body.Faces.Where(f => !set.Contains(f)));
            }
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
            this.initializer = new InverseFaceVisibilityCommandInitializer(SelectionPoints.ToList());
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
