/*
 * Script environment contract that can be given a script object manager.
 */
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script
{
  public interface IOblaLioBackgroundScriptEnvironment : IScriptEnvironment, IScriptEnvironmentBase, IStoredScriptEnvironment
  {
    void SetManager( IScriptObjectManager manager );
  }
}
