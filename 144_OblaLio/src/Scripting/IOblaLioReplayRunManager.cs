/*
 * Extends the replay run and block executor contracts with SetRunFromBlock.
 */
using RalvoLio.ViewModels;

using OblaLio.UserInterface;

namespace OblaLio.Scripting
{
  public interface IOblaLioReplayRunManager : IScriptReplayRunManager, IReplayBlockExecutor
  {
    void SetRunFromBlock(IBlockBase block, bool undo);
  }
}
