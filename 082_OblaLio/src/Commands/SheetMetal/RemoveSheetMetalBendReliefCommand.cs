using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Removes the given sheet metal bend reliefs: the live ones among them are deleted.
    /// </summary>
    public class RemoveSheetMetalBendReliefCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ISheetMetalBendRelief> reliefs;

        public RemoveSheetMetalBendReliefCommand(IInteractionWindow window, ICollection<ISheetMetalBendRelief> reliefs)
        {
            Argument.IsNotNull("reliefs", reliefs);
            this.window = window;
            this.reliefs = reliefs;
        }

        /// <summary>
        /// The live bend reliefs of the context's selection; false when there is none.
        /// </summary>
        public static bool TryGetArguments(IInteractionContext context, out ICollection<ISheetMetalBendRelief> reliefs)
        {
            reliefs = new List<ISheetMetalBendRelief>();
            if (context == null)
                return false;
            foreach (IEvaluation eval in context.Selection)
            {
                ISheetMetalBendRelief item = eval as ISheetMetalBendRelief;
                if (item != null && !item.IsDeleted && !reliefs.Contains(item))
                    reliefs.Add(item);
            }
            return reliefs.Count > 0;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalBendReliefs; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ISheetMetalBendRelief item in new List<ISheetMetalBendRelief>(reliefs))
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
