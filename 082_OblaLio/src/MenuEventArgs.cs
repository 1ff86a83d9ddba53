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
        BoundaryConditions

    }



    /// <summary>
    /// Handler signature for the menu events above.
    /// </summary>
    public delegate void MenuEventHandler(object sender, MenuEventArgs e);
}
