/*
 * Gives a window a mesh statistics handler and offers that handler's mini toolbar for any selected
 * object.
 */
using System.Windows;

namespace OblaLio.UserInterface
{
    internal class AmiMeshStatisticsTool : BaseTool<AmiMeshStatisticsHandler>, IMiniToolbar
    {
        public AmiMeshStatisticsTool(IInteractionWindow window)
          : base(window)
        {
            Handler = new AmiMeshStatisticsHandler(window);
        }

        #region IMiniToolbar

        public MiniToolbarBase MiniToolbarInstance
        {
            get
            {
                // A new toolbar is created on every read.
                return Handler.CreateMiniToolbar();
            }
        }

        /// <summary>
        /// Returns true for every object.
        /// </summary>
        public bool DisplayedOnSelection(object selectedObject)
        {
            return true;
        }

        #endregion

    }
}
