/*
 * Contract for items that can be drawn highlighted in a scene with a given selection style.
 */
namespace OblaLio.UserInterface
{
    public interface IHighlightable
    {
        void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle);
        bool RenderingIsClipped { get; }
    }
}
