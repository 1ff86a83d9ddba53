/*
 * A tool that hands its work to a BackToCADToolHandler. It registers a pickbox plugin for meshes
 * and bodies that shares the handler, and it forwards the selection-bucket queries to the handler.
 * A tree click on an object the handler accepts either goes to handler.TreeClick, returning false
 * in IsDisco mode, or starts a click with no argument and returns true. Objects the handler
 * rejects return true with no action.
 */
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class BackToCADTool : BaseTool<BackToCADToolHandler>, ICustomSelectionBucket, ITreeHandler
    {
        private readonly PickboxPlugin pickboxPlugin;

        public BackToCADTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new BackToCADToolHandler(window, this);
            pickboxPlugin = new BackToCADPickboxPlugin(this, PickBoxFilter.Mesh | PickBoxFilter.Bodies, Handler);
            RegisterPlugin(pickboxPlugin);
        }

        SelectionBucket ICustomSelectionBucket.NextSelectionBucket
        {
            get
            {
                return Handler.NextSelectionBucket;
            }
        }
        bool? ICustomSelectionBucket.ControlSelection { get { return Handler.ControlSelection; } }

        public bool TreeClicked(IEvaluation obj)
        {
            BackToCADToolHandler handler = Handler;
            if (handler.IsValid(obj, true, false))
            {
                if (ApplicationHelper.Instance.IsDisco)
                {
                    handler.TreeClick(obj);
                    return false;
                }
                handler.StartClick(null);
            }
            return true;
        }
    }
}
