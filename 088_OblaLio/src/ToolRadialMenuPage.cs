/*
 * A radial menu page offering five tool commands, looked up by name from the command manager when
 * the page is built; RadialMenuManager creates it once and reuses it on each opening.
 */
using OblaLio.UICommands;
using System.Collections.Generic;

namespace OblaLio
{
    public class ToolRadialMenuPage : SimpleRadialMenuPage
    {

        public ToolRadialMenuPage()
            : base(GetCommands(), false)
        {
        }

        private static IList<UICommand> GetCommands()
        {
            return new UICommand[]
            {
                UICommandManager.Instance.GetUICommand("PullTool"),
                UICommandManager.Instance.GetUICommand("Transform"),
                UICommandManager.Instance.GetUICommand("Fill"),
                UICommandManager.Instance.GetUICommand("IntersectTool"),
                UICommandManager.Instance.GetUICommand("Select")
            };
        }
    }
}
