using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Removes the given sheet metal miters: the live ones among them are deleted.
    /// </summary>
    public class RemoveSheetMetalMiterCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ISheetMetalMiter> miters;

        public RemoveSheetMetalMiterCommand(IInteractionWindow window, ICollection<ISheetMetalMiter> miters)
        {
            Argument.IsNotNull("miters", miters);
            this.window = window;
            this.miters = miters;
        }

        /// <summary>
        /// The live miters of the context's selection; false when there is none.
        /// </summary>
        public static bool TryGetArguments(IInteractionContext context, out ICollection<ISheetMetalMiter> miters)
        {
            miters = new List<ISheetMetalMiter>();
            if (context == null)
                return false;
            foreach (IEvaluation eval in context.Selection)
            {
                ISheetMetalMiter item = eval as ISheetMetalMiter;
                if (item != null && !item.IsDeleted && !miters.Contains(item))
                    miters.Add(item);
            }
            return miters.Count > 0;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalMiters; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ISheetMetalMiter item in new List<ISheetMetalMiter>(miters))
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
