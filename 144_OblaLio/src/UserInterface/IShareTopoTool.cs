
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks the share topology tool.
    /// </summary>
    internal interface IShareTopoTool
    {
    }
}
