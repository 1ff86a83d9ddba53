using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Removes patterns: the pattern and its members are deleted, the patterned geometry stays in
    /// the bodies as plain geometry.
    /// </summary>
    public sealed class RemovePatternCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly ICollection<IPatternBase> patterns;
        private RemovePatternCommandInitializer initializer;

        public RemovePatternCommand(IInteractionWindow window, ICollection<IPatternBase> patterns)
            : base(window)
        {
            Argument.IsNotNull("patterns", patterns);
            this.patterns = patterns;
        }

        /// <summary>
        /// The patterns the evaluations stand for: patterns, or members of them (their faces,
        /// holes, forms). False when there are none.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<IPatternBase> patterns)
        {
            patterns = null;
            if (selection == null)
                return false;
            var found = new List<IPatternBase>();
            foreach (IEvaluation eval in selection.Where(e => e != null).Select(e => Occurrence.GetMaster(e)))
            {
                IPatternBase pattern = eval as IPatternBase ?? (eval as IPatternMemberBase)?.Pattern;
                IPatternMember member;
                if (pattern == null && Pattern.TryGetMemberFromAnything(eval, out member))
                    pattern = member.Pattern;
                if (pattern != null && !pattern.IsDeleted && !found.Contains(pattern))
                    found.Add(pattern);
            }
            if (found.Count == 0)
                return false;
            patterns = found;
            return true;
        }

        public string Name
        {
            get { return "Remove Pattern"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IPatternBase> alive = this.patterns.Where(p => p != null && !p.IsDeleted).ToList();
            if (alive.Count == 0)
                throw CommandException.Create(Name);
            foreach (IPatternBase pattern in alive)
                pattern.Delete();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = new RemovePatternCommandInitializer(Window.RootContext);
            this.initializer.Target = new List<IEvaluation>(this.patterns);
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }
    }
}
