/*
 * Abstract initializer base that stores a root context, rejecting null at construction, for
 * derived initializers to pass to the commands they build.
 */
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	public abstract class ContextCommandInitializer: CommandInitializer
	{
		protected ContextCommandInitializer(IRootContext context)
		{
			Argument.IsNotNull("context", context);
			this.context = context;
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
		private IRootContext context;
	}
}
