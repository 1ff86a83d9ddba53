/*
 * Registers an enhanced-properties extension for block faces that builds a panel hosting the
 * blocking options for element shape and element order. The panel's constructor creates the
 * options group, initializes both choices and then attaches command handlers. Dispose detaches
 * those handlers before disposing the group. IsActive ties the panel to the window it was built
 * for.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio
{
    [Extension(typeof(IBlockFace))]
    internal class
        AnalysisMeshBlockFaceEnhancedPropertiesExtension : IEnhancedPropertiesExtension
    {
        #region IEnhancedPropertiesExtension Members

        public IDisposable CreatePanel(IDynamicToolOptionsPanel panel,IInteractionWindow window)
        {
            return new BlockFacePropertiesOptionsPanel(panel, window);
        }
        #endregion
    }

    internal partial class
        BlockFacePropertiesOptionsPanel : IDisposable, IHasIsActive
    {
        private readonly IInteractionWindow window;
        private readonly BlockingPropertiesOptionsGroup blockingPropetiesOptionsGroup;

        /// <summary>
        /// The blocking options of the face (element shape and order), as BlockVolumePropertiesOptionsPanel makes them.
        /// </summary>
        public BlockFacePropertiesOptionsPanel(IDynamicToolOptionsPanel panel, IInteractionWindow window)
        {
            this.window = window;
            blockingPropetiesOptionsGroup = new BlockingPropertiesOptionsGroup(panel, window, this);
            blockingPropetiesOptionsGroup.InitializeElementShapeType();
            blockingPropetiesOptionsGroup.InitializeElementOrderType();
            // Handlers are attached only after both choices are initialized, so they start from
            // filled-in values.
            blockingPropetiesOptionsGroup.SetupCommandHandlers(true);
        }
        public bool IsActive
        {
            get
            {
                // A null active window gives false, even when the stored window is also null.
                return (InteractionWindow.ActiveWindow != null) && (InteractionWindow.ActiveWindow == window);
            }
        }

        public void Dispose()
        {
            if (blockingPropetiesOptionsGroup != null)
            {
                // Detaching first mirrors the constructor, so no handler fires on a group that is
                // being disposed.
                this.blockingPropetiesOptionsGroup.SetupCommandHandlers(false);
                this.blockingPropetiesOptionsGroup.Dispose();
            }
        }
    }
}
