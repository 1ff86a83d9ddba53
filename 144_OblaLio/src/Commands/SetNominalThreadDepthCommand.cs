using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the depth of nominal threads (null: the thread runs its full length).
    /// </summary>
    public class SetNominalThreadDepthCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalThread> threads;
        private readonly double? depth;

        public SetNominalThreadDepthCommand(IInteractionWindow window, IEnumerable<INominalThread> threads, double? depth)
            : base(window)
        {
            Argument.IsNotNull("threads", threads);
            this.threads = threads.Where(t => t != null).ToList();
            this.depth = depth;
        }

        /// <summary>
        /// Sets the depth of the threads as one command; false when the session did not execute it.
        /// </summary>
        public static bool Execute(IInteractionWindow window, IEnumerable<INominalThread> threads, double? depth)
        {
            return Session.Current.ExecuteCommand(new SetNominalThreadDepthCommand(window, threads, depth));
        }

        /// <summary>The depth the threads take.</summary>
        public double? Depth
        {
            get { return depth; }
        }

        public string Name
        {
            get { return "Set Thread Depth"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (INominalThread thread in threads)
            {
                if (thread.IsDeleted)
                    continue;
                thread.Depth = depth;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
