/*
 * Extends the context command with design and interaction contexts, both resolved by
 * DesignContextHelper from the root context and the defining evaluations, with the last resolved
 * contexts cached in two fields passed by reference. A command counts as aborted only while Escape
 * is held outside visual debugging.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Win32;

namespace OblaLio.Commands
{
	public abstract class DesignContextCommand : ContextCommand
	{
		protected DesignContextCommand(IRootContext context) : 
			base(context)
		{
		}
		protected DesignContextCommand(DesignContextCommandInitializer commandInitializer) : 
			base(commandInitializer)
		{
		}
		private static bool CheckEscape()
		{
			return !Session.InVisualDebug && UnsafeNativeMethods.IsKeyDown(Keys.Escape);
		}
		public IDesignContext DesignContext
		{
			get
			{
				// Context is cast to IInteractionContext, so a root context that does not
				// implement it throws InvalidCastException here.
				return DesignContextHelper.GetDesignContext((IInteractionContext)Context, DefiningEvaluations, DefiningEvaluation, ref lastDesignContext);
			}
		}
		public IInteractionContext InteractionContext
		{
			get
			{
				return DesignContextHelper.GetNativeContext(Context, DefiningEvaluations, DefiningEvaluation, ref lastDesignContext, ref lastContext);
			}
		}
		/// <summary>
		/// The base abort flag is not consulted; the Escape key alone decides the result.
		/// </summary>
		public override bool IsAborted
		{
			get
			{
				if (CheckEscape())
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Defaults mean no defining evaluations; subclasses override these to supply them.
		/// </summary>
		protected virtual IEvaluation DefiningEvaluation
		{
			get
			{
				return null;
			}
		}
		protected virtual IEnumerable<IEvaluation> DefiningEvaluations
		{
			get
			{
				return Collections.EmptyCollection<IEvaluation>.Default;
			}
		}
		private IInteractionContext lastContext;
		private IDesignContext lastDesignContext;
	}
}
