using DevComponents.DotNetBar;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The explorer bar of the analysis tools options panel: one group per analysis tool, the
    /// panel showing only the active tool's group. It draws as the stock explorer bar.
    /// </summary>
    public class AnalysisExplorerBar : ExplorerBar
    {
    }
}
