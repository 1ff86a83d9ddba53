/*
 * Lets the user pick bodies and sketch curves, from the model tree or with a pickbox, and hands
 * them to DisplayConnectedBodyToolHandler to update their display. A tree click replaces the
 * current selection unless Ctrl is held. A component click expands to every body and sketch curve
 * of its source occurrence. The cursor switches between two embedded cursor resources depending on
 * whether the handler accepts the current preselection.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class DisplayConnectedBodyTool : BaseTool<DisplayConnectedBodyToolHandler>, ITreeHandler, ICustomizePickboxRadialMenu, ICustomCursor
    {
        private readonly PickboxPlugin pickboxPlugin;
        private ColorCursor targetCursor;
        private ColorCursor targetCursorDisabled;

        public DisplayConnectedBodyTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new DisplayConnectedBodyToolHandler(window);
            // The pickbox is limited to bodies and sketches and is registered with the tool as a
            // plugin.
            pickboxPlugin = new PickboxPlugin(this, PickBoxFilter.Bodies | PickBoxFilter.Sketches, null, true);
            RegisterPlugin(pickboxPlugin);
            InitializeCursors();
        }

        /// <summary>
        /// Method to handle tree click command when selecting Caebodies or Coincidence
        /// </summary>
        public bool TreeClicked(IEvaluation obj)
        {
            #region get the selection
            // Without Ctrl the handler's previous selection is cleared first, so the click
            // replaces it; with Ctrl the click adds to it.
            if (!ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
            {
                Handler.CleanUpSelection();
            }
            // A HashSet, so an object reached more than once is passed only once; an object of any
            // other type leaves the set empty, and the empty set is still passed on.
            var selection = new HashSet<IEvaluation>();

            if (obj is INominalBody || obj is ISketchCurve)
            {
                selection.Add(obj);
            }
            if (obj is IComponent)
            {
                selection.AddRange(((IComponent)obj).SourceOccurrence.WalkAllBodies);
                selection.AddRange(((IComponent)obj).SourceOccurrence.GetChildren<ISketchCurve>());
            }
            #endregion

            #region Update Color
            Handler.AddTopologies(selection);
            #endregion

            // Always reports the click as handled.
            return true;
        }

        AllowedPickboxSelectionModeFlags ICustomizePickboxRadialMenu.SupportedSelectionModes
        {
            get
            {
                return AllowedPickboxSelectionModeFlags.CornerToCorner | AllowedPickboxSelectionModeFlags.LeftToRight | AllowedPickboxSelectionModeFlags.RightToLeft;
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
