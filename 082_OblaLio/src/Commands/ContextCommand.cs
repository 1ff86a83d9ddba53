/*
 * Base class for commands that hold a root context, taken either directly or from an initializer's
 * Context, and carry an abort flag that Abort sets and IsAborted reports.
 */
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	public class ContextCommand
	{
		protected ContextCommand(IRootContext context)
		{
			Argument.IsNotNull("context", context);
			this.context = context;
		}
		protected ContextCommand(ContextCommandInitializer commandInitializer)
		{
			Argument.IsNotNull("context", commandInitializer.Context);
			this.context = commandInitializer.Context;
		}
		public IRootContext Context
		{
			get
			{
				return this.context;
			}
			protected set
			{
				this.context = value;
			}
		}
		/// <summary>
		/// Virtual so subclasses can decide abort differently; DesignContextCommand replaces this
		/// check entirely.
		/// </summary>
		public virtual bool IsAborted
		{
			get
			{
				return this.aborted;
			}
		}
		public void Abort()
		{
			this.aborted = true;
		}
		private IRootContext context;
		private bool aborted;
	}
}
