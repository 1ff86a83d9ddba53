using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shows, hides or clears (null) the visibility of evaluations in a window, through the window's
    /// visual overrides; in the selected view when inSelectedView is set. Toggle mode flips each
    /// evaluation's current visibility instead of setting one value.
    /// </summary>
    public class ChangeObjectVisibilityCommand : ICommand, ICommandReplayable
    {
        public const string ChangeAppearanceInSelectedViewCommandNameString = "Change Appearance in Selected View";

        private readonly IInteractionWindow window;
        private readonly bool? visibility;
        private readonly bool toggle;
        private readonly bool inSelectedView;
        private readonly bool faceLevel;

        /// <summary>
        /// The evaluations whose visibility is changed; the script recorder merges several commands'
        /// evaluations into one command.
        /// </summary>
        public ICollection<IEvaluation> Evals { get; set; }

        /// <param name="expandAfterShow">Asked by the structure tree; the command itself has no tree to expand.</param>
        public ChangeObjectVisibilityCommand(IInteractionWindow window, bool? show, ICollection<IEvaluation> evals, bool toggle, bool expandAfterShow)
            : this(window, show, evals, toggle, false, false)
        {
        }

        internal ChangeObjectVisibilityCommand(IInteractionWindow window, bool? visibility, ICollection<IEvaluation> evals, bool toggle, bool inSelectedView, bool faceLevel)
        {
            Argument.IsNotNull("evals", evals);
            this.window = window;
            this.visibility = visibility;
            this.toggle = toggle;
            this.inSelectedView = inSelectedView;
            this.faceLevel = faceLevel;
            Evals = evals;
        }

        public static bool Execute(IInteractionWindow window, bool? visibility, ICollection<IEvaluation> evals, bool inSelectedView = false, bool faceLevel = false)
        {
            return Session.Current.ExecuteCommand(new ChangeObjectVisibilityCommand(window, visibility, evals, false, inSelectedView, faceLevel));
        }

        public static bool TryGetArguments(IRootContext context, out ICollection<IEvaluation> evals)
        {
            return TryGetArguments(context, false, false, out evals);
        }

        public static bool TryGetArguments(IRootContext context, bool inSelectedView, bool faceLevel, out ICollection<IEvaluation> evals)
        {
            if (context == null)
            {
                evals = null;
                return false;
            }
            return TryGetArguments(context.Selection, inSelectedView, faceLevel, out evals);
        }

        /// <summary>
        /// Keeps the evaluations that carry a visibility; below face level a selected face stands
        /// for its body. True when at least one is left.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, bool inSelectedView, bool faceLevel, out ICollection<IEvaluation> evals)
        {
            var result = new List<IEvaluation>();
            if (selection != null)
            {
                foreach (IEvaluation eval in selection)
                {
                    IEvaluation target = eval;
                    if (!faceLevel && eval is INominalFace face && face.Parent != null)
                        target = face.Parent;
                    if (target is IHasVisibility && !result.Contains(target))
                        result.Add(target);
                }
            }
            evals = result;
            return result.Count > 0;
        }

        /// <summary>
        /// The parts whose objects carry visibility in a view of the root part: the root part itself,
        /// whose part walk reaches every part below it. False without a root part.
        /// </summary>
        public static bool TryGetVisibilityObjectsForView(IPart rootPart, bool inSelectedView, out ICollection<IPart> parts)
        {
            if (rootPart == null)
            {
                parts = null;
                return false;
            }
            parts = new List<IPart> { rootPart };
            return true;
        }

        public static bool IsValidSelection(IRootContext context, bool inSelectedView = false)
        {
            return TryGetArguments(context, inSelectedView, false, out _);
        }

        /// <summary>
        /// True when there is a selection and every selected object is hidden in the window.
        /// </summary>
        public static bool SelectionsAreHidden(IRootContext context, IInteractionWindow window)
        {
            if (window == null || !TryGetArguments(context, out var evals))
                return false;
            IHasVisualOverride overrides = window.RootContext.VisualOverrides;
            return evals.All(eval => !AppearanceHelper.IsVisible((IHasVisibility)eval, overrides));
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            return GetExecutableCommand();
        }

        /// <summary>
        /// The recorded show or hide of the current evaluations; a toggle is recorded as the
        /// visibility it gave the first of them.
        /// </summary>
        public IHasExecutableCommand GetExecutableCommand()
        {
            bool? visible = visibility;
            if (toggle)
            {
                IHasVisualOverride overrides = window == null ? null : window.RootContext.VisualOverrides;
                IHasVisibility first = Evals.OfType<IHasVisibility>().FirstOrDefault();
                visible = first == null ? visibility : AppearanceHelper.IsVisible(first, overrides);
            }
            return new ChangeObjectVisibilityCommandInitializer(Evals, visible, inSelectedView, faceLevel);
        }

        public string Name
        {
            get
            {
                if (inSelectedView)
                    return ChangeAppearanceInSelectedViewCommandNameString;
                return toggle ? "Toggle Visibility" : visibility == false ? "Hide" : "Show";
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IHasVisualOverride overrides = window == null ? null : window.RootContext.VisualOverrides;
            foreach (IHasVisibility eval in Evals.OfType<IHasVisibility>().ToList())
            {
                bool? visible = toggle ? !AppearanceHelper.IsVisible(eval, overrides) : visibility;
                AppearanceHelper.SetVisible(eval, visible, overrides, inSelectedView);
            }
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
