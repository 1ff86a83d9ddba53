
namespace OblaLio.UserInterface
{
    /// <summary>
    /// The style painter tool's click action, which its handler calls.
    /// </summary>
    internal interface IStylePainterTool
    {
        void Click();
    }
}
