using System.Drawing;
using System.Windows;
using RalvoLio.Controls.Immersive.Options.Controls;
using RalvoLio.Controls.Immersive.Options.Primitives;
using OblaLio.Properties;
using OblaLio.UIObjects;
namespace OblaLio.UserInterface
{
    internal sealed class SubDConvertOptionsGroup : DynamicToolOptionsPanelGroupBuilder, IHasIsActive
    {
        private readonly SubDConvertHandler _handler;
        private readonly IOptionGroup _subDToMeshContainer;
        private readonly IOptionGroup _meshToSubDContainer;

        /// <summary>
        /// Adds nothing beyond the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel applies only while a design window is open, since ActiveWindow is null
        /// otherwise.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return InteractionWindow.ActiveWindow != null;
            }
        }

        protected override string HeaderText
        {
            get
            {
                // Header shows no text; only the image appears.
                return string.Empty;
            }
        }

        protected override Image HeaderImage
        {
            get
            {
                return ImageResources.Placeholder16;
            }
        }

        public void UpdateVisibility()
        {
            // Sets each container's visibility from the handler's current state, so at most one
            // option group shows; if State matches neither value, both stay hidden.
            _meshToSubDContainer.Visible = (_handler.State == SubDConvertHandler.ConvertState.MeshToSubD);
            _subDToMeshContainer.Visible = (_handler.State == SubDConvertHandler.ConvertState.SubDToMesh);
        }

	}
}
