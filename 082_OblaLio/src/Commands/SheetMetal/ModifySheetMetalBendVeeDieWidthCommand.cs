using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Sets the vee die width of the given bends; null clears it, so the bend takes the width of
    /// its bend table again.
    /// </summary>
    public class ModifySheetMetalBendVeeDieWidthCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ISheetMetalJunction> bends;
        private readonly double? veeDieWidth;

        public ModifySheetMetalBendVeeDieWidthCommand(IInteractionWindow window, ICollection<ISheetMetalJunction> bends, double? veeDieWidth)
        {
            Argument.IsNotNull("bends", bends);
            this.window = window;
            this.bends = bends;
            this.veeDieWidth = veeDieWidth;
        }

        public string Name
        {
            get { return Properties.Resources.SmtVeeDieWidthLabel; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ISheetMetalJunction bend in bends)
            {
                if (!bend.IsDeleted)
                    bend.VeeDieWidth = veeDieWidth;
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
