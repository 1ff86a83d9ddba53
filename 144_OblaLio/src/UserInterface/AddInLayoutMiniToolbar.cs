using System.Collections.Generic;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Mini toolbar of an add-in tool laid out in code (<see cref="ToolbarLayout"/>): one button a
    /// command, each button group after the first beginning with a separator.
    /// </summary>
    internal class AddInLayoutMiniToolbar : DynamicMiniToolbar
    {
        public AddInLayoutMiniToolbar(ToolbarLayout layout)
        {
            bool firstGroup = true;
            foreach (ICollection<UICommand> group in layout.ButtonGroups)
            {
                bool beginGroup = !firstGroup;
                foreach (UICommand command in group)
                {
                    ItemContainer.SubItems.Add(DynamicControlHelper.CreateButton(command, eButtonStyle.Default, beginGroup));
                    beginGroup = false;
                }
                firstGroup = false;
            }
        }
    }
}
