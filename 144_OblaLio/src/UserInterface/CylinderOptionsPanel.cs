using System.Drawing;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Options panel for the cylinder tool, with the general options text and the cylinder image.
    /// </summary>
    internal class CylinderOptionsPanel : Sketch3dGeometryOptionsPanel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="CylinderOptionsPanel" /> class.
        /// </summary>
        /// <param name="panel">The parent tool options panel.</param>
        /// <param name="handler">The object handling the managed active state.</param>
        public CylinderOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel, handler)
        { }

        protected override string ItemText
        {
            get { return Properties.Resources.GeneralOptionsGroup; }
        }

        protected override Image ItemImage
        {
            get { return Properties.ImageResources.SideCylinder; }
        }
    }
}
