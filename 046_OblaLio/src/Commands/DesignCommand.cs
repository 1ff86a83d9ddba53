/*
 * Base for window commands that get their design and interaction contexts from the window's root
 * context through DesignContextHelper, and that count as aborted while Escape is held. Both
 * context properties share the cached lastDesignContext field, which is passed by reference.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Win32;

namespace OblaLio.Commands
{
    public abstract class DesignCommand : WindowCommand
    {
        public static Flag IgnoreEscape = new Flag(false);

        IInteractionContext lastContext;
        IDesignContext lastDesignContext;

        public DesignCommand(IInteractionWindow window) : base(window)
        {
            
        }

        /// <summary>
        /// The cast throws InvalidCastException if the window does not implement IHasRootContext,
        /// and the helper is called again on every read.
        /// </summary>
        public IDesignContext DesignContext =>
            DesignContextHelper.GetDesignContext(
                ((IHasRootContext) Window).RootContext,
                DefiningEvaluations,
                DefiningEvaluation,
                ref lastDesignContext);

        public IInteractionContext InteractionContext =>
            DesignContextHelper.GetNativeContext(
                ((IHasRootContext) Window).RootContext,
                DefiningEvaluations,
                DefiningEvaluation,
                ref lastDesignContext,
                ref lastContext);

        /// <summary>
        /// By default there is no single evaluation and the collection is empty; subclasses
        /// override these to pick the evaluations that define the context.
        /// </summary>
        protected virtual IEvaluation DefiningEvaluation => null;

        protected virtual ICollection<IEvaluation> DefiningEvaluations => Collections.EmptyCollection<IEvaluation>.Default;

        private static bool CheckEscape()
        {
            return UnsafeNativeMethods.IsKeyDown(Keys.Escape);
        }

        public override bool IsAborted
        {
            get
            {
                if (!IgnoreEscape && CheckEscape()) return true;
                return false;
            }
        }
    }
}
