namespace OblaLio
{
    /// <summary>
    /// Identifies which menu an event refers to.
    /// </summary>
    public enum MenuId
    {
        GraphicsScene,
        Redline,
        Layer,
        Selection,
        StructureTree,
        Groups,
        Document,
        NamedViews,
        BoundaryConditions,

        // API V19's spellings: the graphics window, the layers, markup, selection, structure, groups
        // and views panels, and the document's graphics tab.
        GraphicsWindow = GraphicsScene,
        StructurePanel = StructureTree,
        GroupsPanel = Groups,
        GraphicsTab = Document,
        Views = NamedViews,
        Tab = Document,
        LayersPanel = Layer,
        MarkupPanel = Redline,
        SelectionPanel = Selection,
        // The main form's and API V9's spellings: the layers and views panels, the graphics tab.
        Layers = Layer,
        ViewsPanel = NamedViews,
        // The panels' own spellings: the graphics window's (main) context menu, the structure tree's (and its
        // bodies'), the redline files', the selection panels' (inferred, select multiple), the old groups panel's,
        // the layer tree's; the dock bars' menu takes a new number.
        ContextMenu = GraphicsScene,
        Main = GraphicsScene,
        StructureTreeContextMenu = StructureTree,
        Body = StructureTree,
        RedlineFiles = Redline,
        InferredSelection = Selection,
        SelectMultiple = Selection,
        OldNamedGroup = Groups,
        Tree = Layer,
        Bar = 9,
        // No menu: none is registered under it, so GetMenu gives null.
        None = -1
    }



    /// <summary>
    /// Handler signature for the menu events above.
    /// </summary>
    public delegate void MenuEventHandler(object sender, MenuEventArgs e);
}
