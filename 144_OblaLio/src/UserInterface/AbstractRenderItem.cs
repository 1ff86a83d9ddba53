/*
 * Abstract base for render items; subclasses supply ICustomRender's Render method.
 */
namespace OblaLio.UserInterface
{
    internal abstract class AbstractRenderItem : ICustomRender
    {
        public abstract bool Render(IGraphics render, double pixelSize, bool highLight);
    }
}
