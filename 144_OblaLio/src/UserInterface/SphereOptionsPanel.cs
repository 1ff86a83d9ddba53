using System.Drawing;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Options panel for the sphere tool, with the general options text and the sphere image.
    /// </summary>
    internal class SphereOptionsPanel : Sketch3dGeometryOptionsPanel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="SphereOptionsPanel" /> class.
        /// </summary>
        /// <param name="panel">The parent tool options panel.</param>
        /// <param name="handler">The object handling the managed active state.</param>
        public SphereOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel, handler)
        { }

        protected override string ItemText
        {
            get { return Properties.Resources.GeneralOptionsGroup; }
        }

        protected override Image ItemImage
        {
            get { return Properties.ImageResources.SphereTool; }
        }
    }
}
