using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Journal;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// What the journal runner asks of the window: the sheet metal objects made when a journal's
    /// version is read, the selection a right click sets up before the scene's context menu opens,
    /// and the scene's context menu built for a journal's menu validation.
    /// </summary>
    public abstract partial class GraphicsWindow
    {
        /// <summary>
        /// Makes the window's sheet metal objects: the upselector that adds the sheet metal features
        /// under the pointer to the preselection (made once), and the sheet metal highlight.
        /// </summary>
        public void UpdateSheetMetalObjects()
        {
            if (sheetMetalUpselector == null)
                sheetMetalUpselector = new SheetMetalUpselector(this);
            UpdateSheetMetalHighlighter();
        }

        /// <summary>
        /// Before the scene's context menu opens: an object under the cursor that is not selected
        /// becomes the selection, so the menu is built for it; over a selected object or in
        /// whitespace the selection stays.
        /// </summary>
        public void SetupSelectionForContextMenu(GraphicsScene scene, ICursorRay cursorRay)
        {
            SelectionHit hit = GetPreselectionHit(scene, cursorRay);
            if (hit.IsEmpty || hit.TargetEvaluation == null)
                return;
            IRootContext context = RootContext;
            if (context == null || SelectionPoint.WalkEvaluations(context.SelectionPoints).Contains(hit.TargetEvaluation))
                return;
            context.SelectionPoints = new SelectionPointSet(new[] { new SelectionPoint(hit, null) });
        }

        /// <summary>
        /// Builds the scene's context menu for the single selected object (none: the whitespace menu)
        /// off screen, as the structure tree does for its menu, and hands it to the journal's menu
        /// validation.
        /// </summary>
        public void CreateContextMenuForValidation()
        {
            CancelEventArgs e = new CancelEventArgs(false);
            ContextMenuStrip ctx = new ContextMenuStrip();
            MenuInfo menuInfo = new MenuInfo(ctx, MenuId.GraphicsScene);
            MenuEventArgs args = new MenuEventArgs(e, menuInfo);
            IRootContext context = RootContext;
            args.Target = context == null ? null : context.SingleSelection;
            IEvaluation target = args.Target as IEvaluation;
            if (target != null && args.ShowObjectCommands)
            {
                IObjectContextMenu provider = MenuManager.Instance.GetExtension(target);
                if (provider != null)
                    provider.MenuOpening(args);
            }
            AddModeContextMenuItems(args);
            AddViewContextMenuItems(args);
            AddPropertiesContextMenuItems(args);
            if (Options.Default.ValidateContextMenus)
            {
                UICommandManager.Instance.DoOnIdle(true, false);
                JournalManager.Instance.WriteJournalClick(JournalKeyNames.WC, JournalScenes.MainForm, "CreateContextMenuForValidation", JournalKeyNames.JAE, MenuId.ContextMenu);
                MenuValidation.ValidateContextMenuCommand.ForceValidation(MenuId.GraphicsScene, ctx);
            }
            ctx.Dispose();
        }
    }
}
