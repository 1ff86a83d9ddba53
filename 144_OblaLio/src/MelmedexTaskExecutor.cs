/*
 * Runs a task on the UI thread: it goes through InvokeHelper only when invoking is required and
 * the caller is not on the scripting thread, and otherwise runs directly on the calling thread.
 */
using System.Diagnostics;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal static class MelmedexTaskExecutor
    {
        /// <summary>
        /// Ensures this task executes on the OblaLio UI thread.
        /// </summary>
        internal static void ExecuteOnMainThread(Task task)
        {
            if (task == null)
            {
                Debug.Fail("Cannot execute null task");
                return;
            }

            if (InvokeHelper.InvokeRequired && !ScriptHelper.OnScriptingThread)
            {
                InvokeHelper.Invoke(task);
            }
            else
            {
                task.Invoke();
            }
        }
    }
}
