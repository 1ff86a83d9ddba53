/*
 * Wraps the given task as a command: Apply invokes the task, while Prepare, Complete and Finally
 * do nothing and IsAborted is always false.
 */
using OblaLio.Commands;

namespace OblaLio
{
	public class CustomCommand : ICommand, ICustomInterruptibleCommand, ICustomCommand
	{
		private readonly string name;
		private readonly Task task;
		private readonly bool canInterrupt;

		public CustomCommand(string name, Task task, bool canInterrupt = true, bool ignoreReplay = false)
		{
			this.name = name;
			this.task = task;
			this.canInterrupt = canInterrupt;
			// The ignoreReplay argument is stored as IgnoreFeatureTracking. It and canInterrupt
			// are fixed at construction.
			IgnoreFeatureTracking = ignoreReplay;
		}

		public string Name
		{
			get { return name; }
		}

		public void Prepare()
		{
		}

		public void Apply()
		{
			task();
		}

		public void Complete()
		{
		}

		public void Finally(bool succeeded)
		{
		}

		public bool IsAborted
		{
			get { return false; }
		}

		public bool CanInterrupt
		{
			get { return canInterrupt; }
		}

		public bool IgnoreFeatureTracking { get; }
	}
}
