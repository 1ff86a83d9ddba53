namespace OblaLio.Api.V13
{
	/// <summary>
	/// Wraps a delegate in a keep-alive object so it can be handed across a remoting boundary and
	/// run on the far side.
	/// </summary>
	internal class TaskShim : KeepAliveObject
	{
		private readonly Task task;

		public TaskShim(Task task)
		{
			this.task = task;
		}

		public void Execute()
		{
			// A null task given to the constructor throws here, not at construction.
			task();
		}
	}
}
