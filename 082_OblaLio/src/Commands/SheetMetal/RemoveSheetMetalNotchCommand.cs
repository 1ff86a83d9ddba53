using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Removes the given sheet metal notches: the live ones among them are deleted.
    /// </summary>
    public class RemoveSheetMetalNotchCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ISheetMetalNotch> notches;

        public RemoveSheetMetalNotchCommand(IInteractionWindow window, ICollection<ISheetMetalNotch> notches)
        {
            Argument.IsNotNull("notches", notches);
            this.window = window;
            this.notches = notches;
        }

        /// <summary>
        /// The live notches of the context's selection; false when there is none.
        /// </summary>
        public static bool TryGetArguments(IInteractionContext context, out ICollection<ISheetMetalNotch> notches)
        {
            notches = new List<ISheetMetalNotch>();
            if (context == null)
                return false;
            foreach (IEvaluation eval in context.Selection)
            {
                ISheetMetalNotch item = eval as ISheetMetalNotch;
                if (item != null && !item.IsDeleted && !notches.Contains(item))
                    notches.Add(item);
            }
            return notches.Count > 0;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalNotches; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ISheetMetalNotch item in new List<ISheetMetalNotch>(notches))
            {
                if (item != null && !item.IsDeleted)
                    item.Delete();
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
