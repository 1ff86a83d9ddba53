/*
 * Tracks evaluations that get temporary overlay appearances in a window, recording each one's
 * earlier master appearance the first time so that Clear can drop the temporary appearances and
 * put the earlier ones back. The other classes are three blocking tools, each binding a handler to
 * the window, two of them with pick box plugins; the split tool also picks its cursor from its
 * mode and the current selection.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.BlockModeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A helper tool used to highlight evals that have overlay rules applied.
    /// </summary>
    internal class OverlayAppearanceTracker
    {
        /// <summary>
        /// Every master evaluation given an appearance since the last Clear.
        /// </summary>
        public readonly Set<IEvaluation> Evals = new Set<IEvaluation>();
        /// <summary>
        /// Appearance an evaluation had before its first temporary one; there is no entry when it
        /// had none.
        /// </summary>
        private readonly IDictionary<IEvaluation, OverlayAppearance> replacements = new Dictionary<IEvaluation, OverlayAppearance>();

        public void SetOverlayAppearance(IInteractionWindow window, IEvaluation eval, OverlayAppearance appear)
        {
            if (window == null)
                return;

            // Normalized to the master, so all variants of an evaluation share one entry.
            eval = eval.GetMaster();

            // Only the first call for an evaluation records its prior appearance, so later calls
            // cannot overwrite it with a temporary one.
            if (!Evals.Contains(eval))
            {
                OverlayAppearance overlayAppearance = ( (IHostWindow) window ).GetMasterOverlayAppearance(eval);

                if ( overlayAppearance != null )
                    replacements[eval] = overlayAppearance;
                Evals.Add(eval);
            }
            ( (IHostWindow) window ).SetOverlayAppearance(eval, appear);
        }

        public void Clear(IInteractionWindow window)
        {
            if (window == null)
                return;
            // While Evals is being enumerated, removals go through the modifier taken from it, not
            // through the set itself.
            using (CollectionModifier<IEvaluation> modifier = Evals.GetModifier())
            {
                foreach (IEvaluation obj in Evals)
                {
                    ((IHostWindow)window).RemoveOverlayAppearance(obj);

                    OverlayAppearance overlayAppearance;
                    // An evaluation that had an earlier appearance gets it back after removal; the
                    // others are left without an overlay.
                    if ( replacements.TryGetValue(obj, out overlayAppearance) )
                    {
                        ( (IHostWindow) window ).SetOverlayAppearance(obj, overlayAppearance);
                        replacements.Remove(obj);
                    }

                    modifier.Remove(obj);
                }
            }
        }
    }

    internal class InitBlockingTool : BaseTool<InitBlockingToolHandler>
    {
        public InitBlockingTool(IInteractionWindow window)
            : base(window)
        {
            this.Handler = new InitBlockingToolHandler(window);

            // Initialization picks faces.
            PickBoxFilter pickBoxFilter = PickBoxFilter.Faces;
            PickboxPlugin plugin = new PickboxPlugin(this, pickBoxFilter, null, true);
            this.RegisterPlugin(plugin);
        }
    }

    internal class DeleteBlocksTool : BaseTool<DeleteBlocksToolHandler>
    {
        public DeleteBlocksTool(IInteractionWindow window)
            : base(window)
        {
            this.Handler = new DeleteBlocksToolHandler(window);
        }
    }

    //****************************************************************
    // Split Block Point Tool
    //****************************************************************
    internal class SplitBlockTool : BaseTool<SplitBlockToolHandler>, ICustomCursor
    {
        public SplitBlockTool(IInteractionWindow window)
            : base(window)
        {
            this.Handler = new SplitBlockToolHandler(window);

            // Splitting picks points and curves.
            PickBoxFilter pickBoxFilter = (PickBoxFilter.Point | PickBoxFilter.Curves);
            PickboxPlugin plugin = new PickboxPlugin(this, pickBoxFilter, null, true);
            this.RegisterPlugin(plugin);

            InitializeCursors();
        }

        /// <summary>
        /// Loaded once from an embedded resource and shared by every instance.
        /// </summary>
        static ColorCursor vertexCursor;

        static void InitializeCursors()
        {
            if (vertexCursor != null)
                return;

            vertexCursor = new ColorCursor(Assembly.GetExecutingAssembly(), "OblaLio.Resources.SphereTool.cur");
        }

        public Cursor Cursor
        {
            get
            {
                // Dynamic plane mode takes precedence; otherwise the sphere cursor shows only in
                // point mode while the selection holds a block vertex.
                if (this.DynamicPlaneMode) return DynamicPlanePlugin.Cursor;

                if (this.Handler.Mode == SplitBlockToolHandler.ToolMode.Point)
                {
                    IBlockVertex blockVertex = this.CurrentContext.Selection.OfType<IBlockVertex>().FirstOrDefault();

                    if ( blockVertex == null )
                        return Cursors.Default;

                    return vertexCursor.Cursor;
                }

                return Cursors.Default;
            }
        }
    }
}
