using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Removes the given sheet metal corner reliefs: the live ones among them are deleted.
    /// </summary>
    public class RemoveSheetMetalCornerReliefCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ISheetMetalCornerRelief> reliefs;

        public RemoveSheetMetalCornerReliefCommand(IInteractionWindow window, ICollection<ISheetMetalCornerRelief> reliefs)
        {
            Argument.IsNotNull("reliefs", reliefs);
            this.window = window;
            this.reliefs = reliefs;
        }

        /// <summary>
        /// The live corner reliefs of the context's selection; false when there is none.
        /// </summary>
        public static bool TryGetArguments(IInteractionContext context, out ICollection<ISheetMetalCornerRelief> reliefs)
        {
            reliefs = new List<ISheetMetalCornerRelief>();
            if (context == null)
                return false;
            foreach (IEvaluation eval in context.Selection)
            {
                ISheetMetalCornerRelief item = eval as ISheetMetalCornerRelief;
                if (item != null && !item.IsDeleted && !reliefs.Contains(item))
                    reliefs.Add(item);
            }
            return reliefs.Count > 0;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalCornerReliefs; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ISheetMetalCornerRelief item in new List<ISheetMetalCornerRelief>(reliefs))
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
