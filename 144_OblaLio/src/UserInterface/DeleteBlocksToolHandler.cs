/*
 * Lets the user delete block volumes by clicking them: each click first commits the pick to the
 * window's selection, then the selected block volumes are removed either as their whole parent
 * body or as a subset of its blocks. Enabling the tool registers the tool-guide command handlers
 * and the preselection listener, and disabling removes them, so the two transitions must stay
 * paired. The tool-guide button shows as checked while any block volume is selected.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class DeleteBlocksToolHandler : BaseToolHandler
    {
        static DeleteBlocksToolHandler()
        {
        }
        public DeleteBlocksToolHandler(IInteractionWindow window) : base(window) { }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning on a repeated value keeps the handlers from being attached twice, or
                // detached when they were never attached.
                if (value == IsEnabled)
                    return;
                
                base.IsEnabled = value;
                SetCommandHandlers(value);

                if (value)
                    Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                else
                    Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
            }
        }

        void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            // Under this tool only block volumes are accepted as preselection or pick targets.
            return target is IBlockVolume;
        }

        public override void StartClick(ILine cursorRay)
        {
            // The click is committed to the selection first, because the blocks read next come
            // from that updated selection.
            Window.HandleSelection();

            var blocks = Window.RootContext.Selection.OfType<IBlockVolume>().ToList();
            if (blocks != null && blocks.Count > 0)
            {
                // The first block's parent serves as the reference body; the whole-body case below
                // needs every selected block to share it.
                var parentBody = blocks.FirstOrDefault().GetParent<IEvaluation>();
                var blocking = parentBody as IBlocking;
                
                //start delete the entire body
                if (blocks.All(b => b.GetParent<IEvaluation>() == parentBody) && blocks.Count == blocking.BlockVolumes.Count)
                {
                    // Reached when the selection covers every block of one body: with 6 of a
                    // body's 6 blocks selected, the body itself is deleted through
                    // DeleteObjectsCommand. With 4 of 6, or with blocks from two bodies, the else
                    // branch deletes just those blocks.
                    var evals = new List<IEvaluation>();
                    evals.Add(parentBody);
                    var task = new Task(() => DeleteSelectedHelper.DeleteSelection(Window, evals));
                    Session.Current.ExecuteCommand(DeleteObjectsCommand.CommandName, task);
                }
                //end delete the entire body
                else //Start delete a subset of blocks of a body
                    Session.Current.ExecuteCommand(new DeleteBlocksCommand(Window, blocks, true, null));
               
            }
        }
        
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtonGroup(new UICommand[]
            {
                UICommandManager.Instance.GetUICommand("ToolGuideDeleteBlocksAddSelectBodies"),
            }, ButtonGroupAlignment.Middle);
           
        }

        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideDeleteBlocksAddSelectBodies", 
              ToolGuideDeleteBlocksAddSelectBodies_Execute, 
              ToolGuideDeleteBlocksAddSelectBodies_Update, add);
        }
        
        private void ToolGuideDeleteBlocksAddSelectBodies_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
        }
        
        private void ToolGuideDeleteBlocksAddSelectBodies_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            var command = (UICommand)sender;
            // The button is always enabled, and its checked state follows whether the current
            // selection holds any block volume.
            command.Enabled = true;

            var blocks = Window.RootContext.Selection.OfType<IBlockVolume>().ToList();
            command.Checked = blocks != null && blocks.Count > 0;
        }
    }
}
