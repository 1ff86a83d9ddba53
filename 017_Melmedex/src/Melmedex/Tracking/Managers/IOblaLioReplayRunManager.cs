/*
 * Replay run manager and block executor that can also set the block to run from and an update tool
 * with a loop count.
 */
#region Using directives
using OblaLio.Scripting;
using OblaLio.UserInterface;

using RalvoLio.ViewModels.Script;
#endregion

namespace Melmedex.Tracking.Managers
{
  public interface IOblaLioReplayRunManager : IScriptReplayRunManager, IReplayBlockExecutor
  {
    void SetRunFromBlock( IBlockBase block, bool undo );
    void SetUpdateTool( IBlockBase block, System.Func<bool> update, int loopCount );
  }
}
