using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Removes the given sheet metal hems: the live ones among them are deleted.
    /// </summary>
    public class RemoveSheetMetalHemCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ISheetMetalHem> hems;

        public RemoveSheetMetalHemCommand(IInteractionWindow window, ICollection<ISheetMetalHem> hems)
        {
            Argument.IsNotNull("hems", hems);
            this.window = window;
            this.hems = hems;
        }

        /// <summary>
        /// The live hems of the context's selection; false when there is none.
        /// </summary>
        public static bool TryGetArguments(IInteractionContext context, out ICollection<ISheetMetalHem> hems)
        {
            hems = new List<ISheetMetalHem>();
            if (context == null)
                return false;
            foreach (IEvaluation eval in context.Selection)
            {
                ISheetMetalHem item = eval as ISheetMetalHem;
                if (item != null && !item.IsDeleted && !hems.Contains(item))
                    hems.Add(item);
            }
            return hems.Count > 0;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalHems; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ISheetMetalHem item in new List<ISheetMetalHem>(hems))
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
