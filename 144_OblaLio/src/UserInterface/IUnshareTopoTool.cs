
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks the unshare topology tool.
    /// </summary>
    internal interface IUnshareTopoTool
    {
    }
}
