/*
 * Connects the drawing-view mini toolbar to a GeneralDrawingViewPropertiesProxy. The three Get
 * overrides read the current scale type, scale value and rendering mode from the proxy. Each
 * change override first writes the new value into the proxy, then journals it through
 * PropertyGridJournaler as a one-entry list that pairs the proxy's PropertyData with the value. A
 * scale value change also runs the scale type change to Independent before it stores the value.
 */
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.UserInterface;
using Drawing = OblaLio.Drawing;

namespace OblaLio
{
    /// <summary>
    /// The driver that is currently driving the mini toolbar for a general drawing view
    /// </summary>
    internal class DrawingViewGeneralDriver : DrawingViewMiniToolbarDriver
    {
        /// <summary>
        /// Proxy given at construction and never replaced; every read and write in this driver goes
        /// through it.
        /// </summary>
        private readonly GeneralDrawingViewPropertiesProxy properties;

        public GeneralDrawingViewPropertiesProxy Properties
        {
            get
            {
                return properties;
            }
        }

        public DrawingViewGeneralDriver(IInteractionWindow window, IDrawingSheet sheet, DrawingViewMiniToolbar drivenMiniToolbar, GeneralDrawingViewPropertiesProxy properties)
            : base(window, sheet, drivenMiniToolbar)
        {
            this.properties = properties;
        }

        #region Value Retrieval

        /// <summary>
        /// The Get overrides hand back the proxy's nullable properties unchanged, so a null from
        /// the proxy reaches the toolbar as no value.
        /// </summary>
        protected override ViewScaleOptions? GetCurrentScaleType()
        {
            return Properties.ViewScaleOptionsProperty;
        }

        protected override DrawingViewRenderingModes? GetCurrentRenderingMode()
        {
            return Properties.DrawingViewRenderingModesProperty;
        }

        protected override ScaleValuePair? GetCurrentScaleValue()
        {
            return Properties.ViewScaleProperty;
        }

        #endregion Value Retrieval

        #region Value Change Notification

        /// <summary>
        /// The proxy restores the view first, and then the orientation PropertyData is journaled
        /// with the whole named view as its value.
        /// </summary>
        protected override void OnRestoreView(NamedProjectionView namedView)
        {
            Properties.RestoreView(namedView);
            var list = new List<Pair<PropertyData, object>> {
                new Pair<PropertyData, object>(this.Properties.OrientationModePropertyData, namedView)
            };
            PropertyGridJournaler.JournalPropertyValueChanged(list);
        }

        protected override void OnScaleTypeChanged(Drawing.ViewScaleOptions scaleType)
        {
            Properties.SetScaleType(scaleType);
            var list = new List<Pair<PropertyData, object>> {
                new Pair<PropertyData, object>(this.Properties.ScaleTypePropertyData, scaleType)
            };
            PropertyGridJournaler.JournalPropertyValueChanged(list);
        }

        protected override void OnScaleValueChanged(ScaleValuePair scaleValue)
        {
            // The full scale type change runs first, so the proxy is set to Independent before the
            // value is stored, and a ScaleType journal entry comes before the ScaleValue one. For
            // example, picking 1:2 journals Independent and then 1:2.
            OnScaleTypeChanged(Drawing.ViewScaleOptions.Independent);
            Properties.SetScaleValue(scaleValue);
            var list = new List<Pair<PropertyData, object>> {
                new Pair<PropertyData, object>(this.Properties.ScaleValuePropertyData, scaleValue)
            };
            PropertyGridJournaler.JournalPropertyValueChanged(list);
        }

        protected override void OnRenderModeChanged(DrawingViewRenderingModes renderMode)
        {
            // The proxy is updated before the journal call, matching the order used by the other
            // change overrides.
            Properties.SetRenderingMode(renderMode);
            var list = new List<Pair<PropertyData, object>> {
                new Pair<PropertyData, object>(this.Properties.RenderingModePropertyData, renderMode)
            };
            PropertyGridJournaler.JournalPropertyValueChanged(list);
        }

        #endregion Value Change Notification
    }
}
