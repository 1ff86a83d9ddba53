using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Stores a selection as a named selection group: the primary and secondary selection of a
    /// context (or the evaluations given), in the stored selection table of the window's root part
    /// or of its current part, under a new unique group name. Given a named selection to replace,
    /// that group takes the new selection instead.
    /// </summary>
    public class CreateNamedSelectionGroupCommand : WindowCommand, ICommand
    {
        private readonly IInteractionContext context;
        private readonly ICollection<IEvaluation> primary;
        private readonly ICollection<IEvaluation> secondary;
        private readonly bool useRootPart;
        private readonly INamedSelection toReplace;
        private readonly bool forScript;

        /// <summary>
        /// The group of the context's primary and secondary selection. useRootPart puts it in the
        /// root part's table, else in the current part's; forScript makes a group that could not be
        /// made a failed result (Result null) instead of an error shown to the user.
        /// </summary>
        public CreateNamedSelectionGroupCommand(IInteractionWindow window, IInteractionContext context, bool useRootPart, bool forScript)
            : this(window, context, null, null, useRootPart, null, forScript)
        {
        }

        /// <summary>
        /// The group of the given evaluations (the context's selection where they are null);
        /// toReplace, when given, is the group that takes them.
        /// </summary>
        public CreateNamedSelectionGroupCommand(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> primary,
            ICollection<IEvaluation> secondary, bool useRootPart, INamedSelection toReplace, bool forScript)
            : base(window)
        {
            Argument.IsNotNull("context", context);
            this.context = context;
            this.primary = primary;
            this.secondary = secondary;
            this.useRootPart = useRootPart;
            this.toReplace = toReplace;
            this.forScript = forScript;
        }

        /// <summary>The named selection made or replaced; null before the command runs or when nothing was stored.</summary>
        public INamedSelection Result { get; private set; }

        public string Name
        {
            get { return "Create Named Selection"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ICollection<IEvaluation> primarySelection = (primary ?? context.Selection ?? new List<IEvaluation>()).Where(e => e != null).ToList();
            ICollection<IEvaluation> secondarySelection = (secondary ?? context.SecondarySelection ?? new List<IEvaluation>()).Where(e => e != null).ToList();
            var selections = new List<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>>
            {
                new KeyValuePair<SelectionBucket, ICollection<IEvaluation>>(SelectionBucket.Primary, primarySelection),
                new KeyValuePair<SelectionBucket, ICollection<IEvaluation>>(SelectionBucket.Secondary, secondarySelection),
            };

            if (toReplace != null)
            {
                toReplace.SetSelection(SelectionBucket.Primary, primarySelection);
                toReplace.SetSelection(SelectionBucket.Secondary, secondarySelection);
                Result = toReplace;
                return;
            }

            IPart part = useRootPart ? CurrentPartHelper.GetRootPart(Window) : CurrentPartHelper.GetCurrentPart(Window);
            if (part == null)
                part = CurrentPartHelper.GetRootPart(Window);
            IStoredSelectionTable table = StoredSelectionHelper.DemandStoredSelectionTable(part);
            string name = CaptionHelper.GetUniqueName(table.GetChildren<INamedSelection>(), ObjectNameFactory.Instance.GetName(ObjectNameType.Group));
            Result = NamedSelection.Create(table, selections, name);
            if (Result == null && !forScript)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
