/*
 * Abstract initializer base for design-context commands; it only forwards the root context to its
 * base.
 */
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	public abstract class DesignContextCommandInitializer: ContextCommandInitializer
	{
		protected DesignContextCommandInitializer(IRootContext context) : 
			base(context)
		{
		}
	}
}
