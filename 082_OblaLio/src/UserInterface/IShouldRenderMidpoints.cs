/*
 * Lets an object report whether midpoints should be rendered for it.
 */
namespace OblaLio.UserInterface
{
    public interface IShouldRenderMidpoints
    {
        bool ShouldRenderMidPoints { get; }
    }
}
