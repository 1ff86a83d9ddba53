using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Replaces each given joggle by the two bends it is made of.
    /// </summary>
    public class ExplodeSheetMetalJogglesCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ISheetMetalJoggle> joggles;

        public ExplodeSheetMetalJogglesCommand(IInteractionWindow window, ICollection<ISheetMetalJoggle> joggles)
        {
            Argument.IsNotNull("joggles", joggles);
            this.window = window;
            this.joggles = joggles;
        }

        /// <summary>
        /// The joggles of the selected faces (or the selected joggles) of the window; false when
        /// there are none.
        /// </summary>
        public static bool TryGetArguments(IRootContext rootContext, out ICollection<ISheetMetalJoggle> joggles)
        {
            joggles = new List<ISheetMetalJoggle>();
            if (rootContext == null)
                return false;
            foreach (IEvaluation selected in rootContext.Selection)
            {
                ISheetMetalJoggle joggle = selected as ISheetMetalJoggle ?? SheetMetalJoggle.GetJoggle(selected as INominalFace);
                if (joggle != null && !joggle.IsDeleted && !joggles.Contains(joggle))
                    joggles.Add(joggle);
            }
            return joggles.Count > 0;
        }

        /// <summary>
        /// Replaces the joggle by the junctions of its two bends. False, with the joggle left as
        /// it is, when the joggle is not made of exactly two bends.
        /// </summary>
        public static bool TryExplodeJoggle(ISheetMetalJoggle joggle, out ISheetMetalJunction junctionA, out ISheetMetalJunction junctionB)
        {
            junctionA = null;
            junctionB = null;
            if (joggle == null || joggle.IsDeleted || SheetMetalJoggle.GetJoggleBendGeoms(joggle).Count != 2)
                return false;
            return CollectionHelper.TryGetMembers(SheetMetalJoggle.DissolveJoggle(joggle, true), out junctionA, out junctionB);
        }

        public string Name
        {
            get { return joggles.Count == 1 ? Properties.NameResources.SheetMetalJoggle : Properties.NameResources.SheetMetalJoggles; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ISheetMetalJoggle joggle in joggles)
            {
                if (!joggle.IsDeleted)
                    TryExplodeJoggle(joggle, out _, out _);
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
