/*
 * Lets the user box-select bodies and passes them to SharePrepToolHandler to prepare the model for
 * sharing. The constructor registers a SharePrepPickboxPlugin restricted to bodies. The cursor
 * switches between two embedded cursor resources depending on whether the handler accepts the
 * current preselection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class SharePrepTool : BaseTool<SharePrepToolHandler>, ICustomCursor
    {
        private ColorCursor targetCursor;
        private ColorCursor targetCursorDisabled;

        public SharePrepTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new SharePrepToolHandler(window);
            RegisterPlugin(new SharePrepPickboxPlugin(this, PickBoxFilter.Bodies, null));
            InitializeCursors();
        }

        /// <summary>
        /// resolves the selection when a box is used for preselection
        /// </summary>
        /// <param name="selection">the selection in the box</param>
        public void OnPickBoxSelect(ICollection<IEvaluation> selection)
        {
            // Objects in the box that are not bodies are discarded.
            var bodies = selection.OfType<INominalBody>().ToList();

            // A box that is empty or holds no bodies does nothing.
            if (bodies.Any())
            {
                Handler.PrepareModelForShare(bodies);
            }
        }

        private void InitializeCursors()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            targetCursor = new ColorCursor(assembly, "OblaLio.Resources.IntersectTarget.cur");
            targetCursorDisabled = new ColorCursor(assembly, "OblaLio.Resources.IntersectTargetDisabled.cur");
        }

        /// <summary>
        /// gets the cursor for this context
        /// </summary>
        public Cursor Cursor
        {
            get
            {
                bool isPickable = false;
                // Each cursor query checks the preselection with the handler's IsValid, passing
                // true.
                if (Handler.IsValid(CurrentContext.Preselection, true))
                {
                    isPickable = true;
                }

                if (isPickable)
                {
                    return targetCursor.Cursor;
                }
                else
                {
                    return targetCursorDisabled.Cursor;
                }
            }
        }

    }
}
