/*
 * Eight menu locations, numbered 0 to 7 in the order they are declared.
 */
namespace OblaLio.Api.V9
{
  public enum ContextMenuId
  {
    GraphicsWindow,
    GraphicsTab,
    StructurePanel,
    LayersPanel,
    SelectionPanel,
    GroupsPanel,
    ViewsPanel,
    MarkupPanel
  }
}
