using System.Windows.Automation.Peers;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls.Automation;
using Melmedex.Toolkit.Wpf.Controls.Geometry;
using Melmedex.Toolkit.Wpf.Guides;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// A radial custom items list control.
    /// </summary>
    public partial class MelmedexRadialList : IMelmedexControlGuideGeometryProvider
    {
        /// <summary>
        /// Creates an automation peer.
        /// </summary>
        /// <returns></returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexRadialListAutomationPeer(this);
        }

        /// <summary>
        /// Gets the control geometry.
        /// </summary>
        /// <returns></returns>
        public virtual System.Windows.Media.Geometry GetControlGuideGeometry()
        {
            // Returns null when the control has no actual radial geometry yet.
            var def = RadialGeometry.GetActualGeometry(this);
            return def?.Geometry;
        }
    }
}
