/*
 * Typed shortcuts over ProgressMonitor: the Get methods find the registered task of a given type,
 * and the Activate methods also make it the task whose weight scales later progress steps. Each
 * returns null if no task of exactly that type is registered.
 */
namespace SyreNor.Progress
{
	internal static class ProgressTaskHelper
	{
		public static ComponentTransferProgressTask GetComponentTransferProgressTask(this ProgressMonitor progressMonitor)
		{
			return progressMonitor.GetTaskByType(typeof(ComponentTransferProgressTask)) as ComponentTransferProgressTask;
		}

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
