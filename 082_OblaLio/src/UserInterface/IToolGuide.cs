/*
 * A tool guide fills an IToolGuideDialog it is given and reports Locked and a Reset event; the
 * dialog takes UI commands as single buttons, a flat list or groups.
 */
using System;

namespace OblaLio.UserInterface
{
    public interface IToolGuide
    {
        void InitializeToolGuideDialog(IToolGuideDialog dialog);
        bool Locked { get; }
        event EventHandler Reset;
    }

    public interface IToolGuideDialog
    {
        void AddButton(UICommands.UICommand command);
        void AddButtons(System.Collections.Generic.ICollection<UICommands.UICommand> commands);
        void AddButtonGroup(System.Collections.Generic.ICollection<UICommands.UICommand> commands);
        /// <summary>
        /// This overload adds a ButtonGroupAlignment to the plain group.
        /// </summary>
        void AddButtonGroup(System.Collections.Generic.ICollection<UICommands.UICommand> commands, ButtonGroupAlignment alignment);
        /// <summary>
        /// This overload takes the group's size in buttons wide and high instead of an alignment.
        /// </summary>
        void AddButtonGroup(System.Collections.Generic.ICollection<UICommands.UICommand> commands, int buttonsWide, int buttonsHigh);
    }
}
