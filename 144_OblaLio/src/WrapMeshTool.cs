/*
 * Represents the mesh wrap interaction as a tool: each instance creates its own handler and
 * records whether it begins the operation or finishes one tied to a remote task. The handler
 * supplies the mini toolbar, which is offered for any selection.
 */
using DevComponents.DotNetBar;
using OblaLio.Controls;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System.Windows.Forms;

namespace OblaLio
{
    internal class WrapMeshTool : BaseTool<WrapMeshToolHandler>, IMiniToolbar
    {
        private readonly WrapMeshToolStateEnum wrapMeshToolState;
        private readonly RemoteTask.RemoteTaskWrapMesh remoteTask;

        public enum WrapMeshToolStateEnum
        {
            Starting,
            Finishing
        }

        /// <summary>
        /// Starting state, with RemoteTask left null.
        /// </summary>
        public WrapMeshTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new WrapMeshToolHandler(window, this);
            wrapMeshToolState = WrapMeshToolStateEnum.Starting;
        }

        /// <summary>
        /// Finishing state; the given remote task is exposed through RemoteTask.
        /// </summary>
        public WrapMeshTool(IInteractionWindow window, RemoteTask.RemoteTaskWrapMesh remoteTask)
            : base(window)
        {
            Handler = new WrapMeshToolHandler(window, this);
            wrapMeshToolState = WrapMeshToolStateEnum.Finishing;
            this.remoteTask = remoteTask;
        }

        /// <summary>
        /// Asks the handler on every read instead of keeping the toolbar here.
        /// </summary>
        public MiniToolbarBase MiniToolbarInstance
        {
            get { return Handler.CreateMiniToolbar(); }
        }

        public WrapMeshToolStateEnum WrapMeshToolState
        {
            get
            {
                return wrapMeshToolState;
            }
        }

        public RemoteTask.RemoteTaskWrapMesh RemoteTask
        {
            get
            {
                return remoteTask;
            }
        }

        public bool DisplayedOnSelection(object selectedObject)
        {
            return true;
        }

    }

}
