namespace OblaLio.UserInterface
{
    /// <summary>
    /// A design context that edits the bodies of a model space (a design window's context, or a
    /// sheet's context seen in the model space of one of its views), as against a sheet's paper
    /// space: what callers walk to reach every root part a window shows in 3D.
    /// </summary>
    public interface IModelSpaceDesignContext : IDesignContext
    {
    }
}
