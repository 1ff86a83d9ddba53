using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the modification lock of bodies (locked bodies cannot be changed by the modeling tools).
    /// </summary>
    public class LockBodiesCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ModificationLockType lockType;
        private readonly ICollection<INominalBody> bodies;

        public LockBodiesCommand(IInteractionWindow window, ModificationLockType lockType, ICollection<INominalBody> bodies)
        {
            Argument.IsNotNull("bodies", bodies);
            this.window = window;
            this.lockType = lockType;
            this.bodies = bodies;
        }

        /// <summary>
        /// The bodies the command works on: the selected bodies and the bodies of the selected faces and edges
        /// (their masters, each once). False when there are none.
        /// </summary>
        public static bool TryGetArguments(IRootContext rootContext, out ICollection<INominalBody> bodies)
        {
            bodies = null;
            if (rootContext == null)
                return false;
            List<INominalBody> result = new List<INominalBody>();
            HashSet<INominalBody> seen = new HashSet<INominalBody>();
            foreach (IEvaluation eval in rootContext.Selection)
            {
                if (eval == null || eval.IsDeleted)
                    continue;
                IEvaluation master = Occurrence.GetMaster(eval);
                INominalBody body = master as INominalBody;
                if (body == null && master is INominalFace)
                    body = ((INominalFace)master).Parent;
                if (body == null && master is INominalEdge)
                    body = ((INominalEdge)master).Parent;
                if (body != null && seen.Add(body))
                    result.Add(body);
            }
            if (result.Count == 0)
                return false;
            bodies = result;
            return true;
        }

        public string Name
        {
            get { return lockType == ModificationLockType.Unlocked ? "Unlock Bodies" : "Lock Bodies"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (INominalBody body in bodies)
            {
                if (!body.IsDeleted && body.ModificationLock != lockType)
                    body.ModificationLock = lockType;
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
