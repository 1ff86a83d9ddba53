using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Takes members out of their patterns: each member is deleted from its pattern (its faces
    /// stay in the body as plain geometry) and the pattern's generator records the removed
    /// places, so that the pattern does not fill them again.
    /// </summary>
    public sealed class RemovePatternMemberCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly ICollection<IPatternMember> members;
        private RemovePatternMemberCommandInitializer initializer;

        public RemovePatternMemberCommand(IInteractionWindow window, ICollection<IPatternMember> members)
            : base(window)
        {
            Argument.IsNotNull("members", members);
            this.members = members;
        }

        /// <summary>
        /// The pattern members the evaluations stand for (members, their faces, holes, sheet metal
        /// forms). False when there are none.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<IPatternMember> members)
        {
            members = null;
            if (selection == null)
                return false;
            return Pattern.TryGetMembersFromAnything(selection.Where(e => e != null).Select(e => Occurrence.GetMaster(e)).ToList(), out members);
        }

        public string Name
        {
            get { return "Remove Pattern Member"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IPatternMember> alive = this.members.Where(m => m != null && !m.IsDeleted).Distinct().ToList();
            if (alive.Count == 0)
                throw CommandException.Create(Name);
            MultiValueDictionary<IPattern, Pair<IPatternMember, int>> pattern2Members =
                Pattern.GetPatternGeneratorToPatternMemberAndIndex(alive.Cast<IEvaluation>().ToList());
            foreach (IPatternMember member in alive)
                member.Delete();
            Pattern.RecordRemovedPatternMembers(pattern2Members);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = new RemovePatternMemberCommandInitializer(Window.RootContext);
            this.initializer.Target = new List<IEvaluation>(this.members);
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }
    }
}
