/*
 * Drives the drawing-view mini toolbar for a projected view through a
 * ProjectedDrawingViewPropertiesProxy. Construction hides the scale combo, the trimetric
 * orientation command and the scale label, and disposal shows the same three again. Values are
 * read from the proxy. Of the change notifications, only the rendering mode is overridden here: it
 * writes to the proxy and then journals the change.
 */
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The driver that is currently driving the mini toolbar for a projected drawing view
    /// </summary>
    internal class DrawingViewProjectDriver : DrawingViewMiniToolbarDriver
    {
        /// <summary>
        /// Proxy supplied by the creator. Every Get override reads it, and the render mode override
        /// writes to it.
        /// </summary>
        private readonly ProjectedDrawingViewPropertiesProxy properties;

        /// <summary>
        /// A projected view takes its scale and orientation from its parent view, so the scale
        /// combo, the trimetric orientation command and the scale label are hidden while this
        /// driver drives the toolbar (Dispose shows them again).
        /// </summary>
        public DrawingViewProjectDriver(IInteractionWindow window, IDrawingSheet sheet, DrawingViewMiniToolbar drivenMiniToolbar, ProjectedDrawingViewPropertiesProxy properties)
            : base(window, sheet, drivenMiniToolbar)
        {
            this.properties = properties;
            DrawingViewMiniToolbarDriver.SafelySetVisible(this.DrawingViewScaleComboCommand, false);
            DrawingViewMiniToolbarDriver.SafelySetVisible(this.DrawingViewOrientationModeTrimetricCommand, false);
            DrawingViewMiniToolbarDriver.SafelySetVisible(this.DrawingViewScaleLabelCommand, false);
        }

        public ProjectedDrawingViewPropertiesProxy Properties
        {
            get
            {
                return properties;
            }
        }

        /// <summary>
        /// Visibility is restored only on an explicit dispose. The finally makes base disposal run
        /// even if restoring a command throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    DrawingViewMiniToolbarDriver.SafelySetVisible(this.DrawingViewScaleComboCommand, true);
                    DrawingViewMiniToolbarDriver.SafelySetVisible(this.DrawingViewOrientationModeTrimetricCommand, true);
                    DrawingViewMiniToolbarDriver.SafelySetVisible(this.DrawingViewScaleLabelCommand, true);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Value Change Notification

        /// <summary>
        /// The mode is set on the proxy before it is journaled as a one-entry list with the
        /// rendering mode PropertyData.
        /// </summary>
        protected override void OnRenderModeChanged(DrawingViewRenderingModes renderMode)
        {
            this.Properties.SetRenderingMode(renderMode);
            PropertyGridJournaler.JournalPropertyValueChanged(new List<Pair<PropertyData, object>> {
				new Pair<PropertyData, object>(Properties.RenderingModePropertyData, renderMode)
			});
        }

        #endregion Value Change Notification

        #region Value Retrieval

        protected override DrawingViewRenderingModes? GetCurrentRenderingMode()
        {
            return Properties.DrawingViewRenderingModesProperty;
        }

        /// <summary>
        /// Scale type and value are read through proxy methods, not properties. They are still
        /// reported to the base even though the scale controls are hidden while this driver is
        /// active.
        /// </summary>
        protected override ViewScaleOptions? GetCurrentScaleType()
        {
            return Properties.GetScaleType();
        }

        protected override ScaleValuePair? GetCurrentScaleValue()
        {
            return Properties.GetScaleValue();
        }

        #endregion Value Retrieval
    }
}
