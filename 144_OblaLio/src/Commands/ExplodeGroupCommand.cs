using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Explodes sketch curve groups: each group is emptied and removed, its curves staying where
    /// they are as single curves. The groups are those selected in the window and those of the
    /// selected curves.
    /// </summary>
    public sealed class ExplodeGroupCommand : WindowCommand, ICommand
    {
        private readonly ICollection<ISketchCurveGroup> groups;

        public ExplodeGroupCommand(IInteractionWindow window, ICollection<ISketchCurveGroup> groups)
            : base(window)
        {
            this.groups = groups;
        }

        /// <summary>Explodes the groups of the window's selection.</summary>
        public static bool Execute(IInteractionWindow window)
        {
            return Session.Current.ExecuteCommand(new ExplodeGroupCommand(window, null));
        }

        /// <summary>Whether something is selected in the window and every selected object is a curve group or a curve of one.</summary>
        public static bool CanExplodeAll(IInteractionWindow window)
        {
            if (window == null)
                return false;
            ICollection<IEvaluation> selection = window.RootContext.Selection;
            return selection != null && selection.Count > 0 && selection.All(e => GetGroup(e) != null);
        }

        /// <summary>Whether there are curves and every one belongs to a curve group.</summary>
        public static bool CanExplodeAll(ICollection<ISketchCurve> curves)
        {
            return curves != null && curves.Count > 0 && curves.All(c => SketchCurveGroup.GetSketchCurveGroup(c) != null);
        }

        public string Name
        {
            get { return "Explode Group"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<ISketchCurveGroup> toExplode = (this.groups ?? Window.RootContext.Selection.Select(GetGroup).ToList())
                .Where(g => g != null && !g.IsDeleted).Distinct().ToList();
            if (toExplode.Count == 0)
                throw CommandException.Create(Name);
            foreach (ISketchCurveGroup group in toExplode)
            {
                group.ReplaceSketchCurves(new List<ISketchCurve>());
                group.Delete();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private static ISketchCurveGroup GetGroup(IEvaluation eval)
        {
            var group = eval as ISketchCurveGroup;
            if (group != null)
                return group;
            var curve = eval as ISketchCurve;
            return curve == null ? null : SketchCurveGroup.GetSketchCurveGroup(curve);
        }
    }
}
