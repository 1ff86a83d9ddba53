/*
 * Base mini toolbar whose subclasses call AddCommonButtonRow to append one horizontal row of
 * CreateRulerDimension, ToolGuideUpToMinitoolbar and Full buttons to ItemContainer.
 */
namespace OblaLio
{
    using UserInterface;

    internal class BasePullMiniToolbar : DynamicMiniToolbar
    {
        protected void AddCommonButtonRow()
        {
            var basicItem = ItemContainer.AddContainer(DevComponents.DotNetBar.eOrientation.Horizontal);
            basicItem.AddButton("CreateRulerDimension");
            basicItem.AddButton("ToolGuideUpToMinitoolbar");
            basicItem.AddButton("Full");
        }
    }
}
