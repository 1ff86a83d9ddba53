/*
 * Extension methods that look tasks up in a progress monitor by exact runtime type and cast them
 * to the concrete task class. The Get methods only fetch a task, while the Activate methods also
 * make it the one whose weight later progress steps use.
 */
namespace SyreNor.Progress
{
    /// <summary>
    /// Convenience class to access tasks from the progress monitor based on their type
    /// </summary>
    internal static class ProgressTaskHelper
    {
        public static ComponentTransferProgressTask GetComponentTransferProgressTask(this ProgressMonitor progressMonitor)
        {
            return progressMonitor.GetTaskByType(typeof(ComponentTransferProgressTask)) as ComponentTransferProgressTask;
        }

        /// <summary>
        /// If no task matches, null is returned and the monitor's active task is cleared as well.
        /// </summary>
        public static ComponentTransferProgressTask ActivateComponentTransferProgressTask(this ProgressMonitor progressMonitor)
        {
            return progressMonitor.MakeTaskByTypeActive(typeof(ComponentTransferProgressTask)) as ComponentTransferProgressTask;
        }

        public static PreProcessProgressTask GetPreProcessProgressTask(this ProgressMonitor progressMonitor)
        {
            return progressMonitor.GetTaskByType(typeof(PreProcessProgressTask)) as PreProcessProgressTask;
        }

        public static PreProcessProgressTask ActivatePreprocessingProgressTask(this ProgressMonitor progressMonitor)
        {
            return progressMonitor.MakeTaskByTypeActive(typeof(PreProcessProgressTask)) as PreProcessProgressTask;
        }
    }
}
