namespace OblaLio.Api.V19
{
    /// <summary>
    /// The program's context menus an add-in can extend; members in V13's order.
    /// </summary>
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
