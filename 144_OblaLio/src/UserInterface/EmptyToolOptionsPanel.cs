/*
 * Adds nothing to its base; the flyouts show it when no options control exists.
 */
namespace OblaLio.UserInterface
{
    internal class EmptyToolOptionsPanel : DynamicToolOptionsPanel
    {
        public EmptyToolOptionsPanel()
        {
        }
    }
}
