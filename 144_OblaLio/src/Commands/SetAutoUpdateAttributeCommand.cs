using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns automatic update on or off for the objects that can update themselves (their auto
    /// update attribute).
    /// </summary>
    public sealed class SetAutoUpdateAttributeCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> evals;
        private readonly bool enableAutoUpdate;

        public SetAutoUpdateAttributeCommand(IInteractionWindow window, ICollection<IEvaluation> evals, bool enableAutoUpdate)
            : base(window)
        {
            Argument.IsNotNull("evals", evals);
            this.evals = evals;
            this.enableAutoUpdate = enableAutoUpdate;
        }

        public string Name
        {
            get { return this.enableAutoUpdate ? "Enable Auto Update" : "Disable Auto Update"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IEvaluation eval in this.evals.Where(e => e != null && !e.IsDeleted && AutoUpdateAttributeHelper.CanAutoUpdate(e)).ToList())
                AutoUpdateAttributeHelper.SetAutoUpdate(eval, this.enableAutoUpdate);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
