using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands
{
    /// <summary>
    /// Loads lightweight parts in full: completes the documents of the parts (with recursive, also
    /// the documents their components refer to), the reverse of <see cref="MakeLightweightCommand"/>.
    /// </summary>
    public sealed class LoadPartCommand : ICommand
    {
        readonly ICollection<IPart> parts;
        readonly bool recursive;

        public LoadPartCommand(ICollection<IPart> parts, bool recursive)
        {
            this.parts = parts;
            this.recursive = recursive;
        }

        public string Name
        {
            get { return UICommands.UICommandManager.Instance.GetUICommand(this.recursive ? "LoadComponent" : "LoadComponentOnly").Text; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            PartHelper.CompleteDocuments(this.parts.Cast<IEvaluation>().ToList(), this.recursive, false);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted => false;
    }
}
