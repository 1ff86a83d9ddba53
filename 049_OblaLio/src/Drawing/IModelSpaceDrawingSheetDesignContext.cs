namespace OblaLio.Drawing
{
    /// <summary>
    /// The design context of a sheet seen in the model space of one of its views (its current part
    /// instance path starts at the view).
    /// </summary>
    public interface IModelSpaceDrawingSheetDesignContext : IDrawingSheetDesignContext, OblaLio.UserInterface.IModelSpaceDesignContext
    {
    }
}
