using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Deletes the given objects of a window (see DeleteSelectedHelper).
    /// </summary>
    public class DeleteObjectsCommand : WindowCommand, ICommand
    {
        /// <summary>
        /// The name deletions run under, as a command or as a task.
        /// </summary>
        public const string CommandName = DeleteSelectedHelper.Name;

        private readonly ICollection<IEvaluation> objects;

        public DeleteObjectsCommand(IInteractionWindow window, ICollection<IEvaluation> objects)
            : base(window)
        {
            this.objects = objects;
        }

        public string Name
        {
            get { return CommandName; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            DeleteSelectedHelper.DeleteSelection(Window, objects);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
