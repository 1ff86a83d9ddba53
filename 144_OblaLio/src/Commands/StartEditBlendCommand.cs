using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Starts the blend edit of faces in a window: the faces (of one body) are sorted into chains
    /// and each chain gets its blend set with the default layout sections (EditBlend
    /// .CreateDefaultBlendLayoutCurves), as an undoable step. With ignoreSelection the faces are
    /// not the window's selection: they are selected afterwards.
    /// </summary>
    public class StartEditBlendCommand : WindowCommand, ICommand
    {
        private readonly bool ignoreSelection;
        private readonly IList<INominalFace> faces;

        public StartEditBlendCommand(IInteractionWindow window, bool ignoreSelection, ICollection<IEvaluation> subject)
            : base(window)
        {
            this.ignoreSelection = ignoreSelection;
            this.faces = subject == null ? new List<INominalFace>() : subject.OfType<INominalFace>().Where(f => !f.IsDeleted).Distinct().ToList();
        }

        /// <summary>
        /// Starts the blend edit of the faces of the subject; false (nothing done) when it holds no
        /// face or the faces give no blend set.
        /// </summary>
        public static bool Execute(IInteractionWindow window, bool ignoreSelection, ICollection<IEvaluation> subject)
        {
            if (window == null || subject == null || !subject.OfType<INominalFace>().Any(f => !f.IsDeleted))
                return false;
            return Session.Current.ExecuteCommand(new StartEditBlendCommand(window, ignoreSelection, subject));
        }

        /// <summary>The layout sections of each blend set made, once the command has run.</summary>
        public IList<IList<IList<ITrimmedCurve>>> Sections { get; private set; }

        public string Name
        {
            get { return "Edit Blend"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            EditBlend editBlend = ((IEditBlend)Window).EditBlend;
            if (editBlend == null || faces.Count == 0)
                throw CommandException.Create(Name);

            IUndoableState<EditBlendState> undoEditBlend = editBlend.GetUndoableState();
            EditBlendState stateBefore = undoEditBlend.GetState();
            IList<IList<IList<ITrimmedCurve>>> sections;
            if (!editBlend.CreateDefaultBlendLayoutCurves(faces, out sections))
            {
                undoEditBlend.RestoreState(stateBefore);
                throw CommandException.Create(Name, faces);
            }
            Sections = sections;
            UIStateChangeHelper.AddUIStateUndoAction(undoEditBlend, stateBefore, undoEditBlend.GetState());

            if (ignoreSelection)
                ((IHasSelection)Window.RootContext).Selection = faces.Cast<IEvaluation>().ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
