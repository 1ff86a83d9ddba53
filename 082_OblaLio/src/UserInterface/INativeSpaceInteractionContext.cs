namespace OblaLio.UserInterface
{
    /// <summary>
    /// An interaction context that works in the native space of what it edits (a design's own model
    /// space), as opposed to a context that shows that space within another (a view on a drawing
    /// sheet). Native objects are found, converted and dragged in such a context; everything it offers
    /// is that of <see cref="IInteractionContext"/>.
    /// </summary>
    public interface INativeSpaceInteractionContext : IInteractionContext
    {
    }
}
