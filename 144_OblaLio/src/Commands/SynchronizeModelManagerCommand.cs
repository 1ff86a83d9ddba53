using OblaLio.Properties;
using OblaLio.UserInterface;
using System.Linq;

namespace OblaLio.Commands
{
    public class SynchronizeModelManagerCommand : ICommand
    {
        public SynchronizeModelManagerCommand()
        {
        }

        #region ICommand Members

        public string Name
        {
            get { return Resources.SynchronizeModelManagerCommand; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // First throws if the modeling module is not loaded.
            var plugin = ModuleManager.Instance.Modules.OfType<MelmedexModelingModule>().First();
            //If we can kick off automatic synchronization, that's preferred
            if (!plugin.HandleEnableModelDelayLoading())
            {
                //However, if not and there is a user controlling this from a
                //script, we can deal with forcing synchronization of everything
                //Don't do this if we're processing a command from the scripting thread
                //as the script may intend to control things without
                //synchronization in between
                if (ScriptHelper.IsScriptRunning && !ScriptHelper.OnScriptingThread)
                {
                    // Runs only when a script is active and this command did not come from the
                    // scripting thread.
                    plugin.HandleForcedSynchronization();
                }
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false;
            }
        }

        #endregion


    }
}
