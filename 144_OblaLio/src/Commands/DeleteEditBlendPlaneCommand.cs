using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Removes layout planes (sections) from the blend edit of a window: the sections the given
    /// edit-blend sketch curves lie in, or, with none given, those of the curves selected. Each
    /// section goes from every face's grid and from its sketch (EditBlend
    /// .PreparedBlendPlaneToDelete), as an undoable step.
    /// </summary>
    public class DeleteEditBlendPlaneCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEditBlendSketchCurve> curves;

        public DeleteEditBlendPlaneCommand(IInteractionWindow window, ICollection<IEditBlendSketchCurve> curves)
            : base(window)
        {
            this.curves = curves ?? new List<IEditBlendSketchCurve>();
        }

        /// <summary>Removes the sections of the curves (none: of the selected curves); false when none is found.</summary>
        public static bool Execute(IInteractionWindow window, ICollection<IEditBlendSketchCurve> curves)
        {
            if (window == null || !((IEditBlend)window).IsEditBlend())
                return false;
            return Session.Current.ExecuteCommand(new DeleteEditBlendPlaneCommand(window, curves));
        }

        public string Name
        {
            get { return "Remove Blend Plane"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            EditBlend editBlend = ((IEditBlend)Window).EditBlend;
            ICollection<IEditBlendSketchCurve> targets = curves.Count > 0
                ? curves
                : Window.RootContext.Selection.OfType<IEditBlendSketchCurve>().ToList();
            targets = targets.Where(c => !c.IsDeleted).ToList();
            if (editBlend == null || targets.Count == 0)
                throw CommandException.Create(Name);

            IUndoableState<EditBlendState> undoEditBlend = editBlend.GetUndoableState();
            EditBlendState stateBefore = undoEditBlend.GetState();
            if (curves.Count == 0)
                Window.RootContext.ClearSelection();
            foreach (IGrouping<IEditBlendSketch, IEditBlendSketchCurve> group in targets.GroupBy(c => c.Parent))
            {
                ICollection<int> sections = group.Select(c => c.ImplicitEvalIndex.Second).Distinct().ToList();
                editBlend.PreparedBlendPlaneToDelete(group.Key, sections);
            }
            UIStateChangeHelper.AddUIStateUndoAction(undoEditBlend, stateBefore, undoEditBlend.GetState());
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
