using System;
using OblaLio.Annotations;
using OblaLio.Drawing;

namespace OblaLio
{
    /// <summary>
    /// The properties of the projected view the add-projected-view tool is about to place. Only its
    /// rendering mode can be chosen: a projected view takes its orientation and its scale from the
    /// view it is projected from. The tool's handler listens to DrawingViewPropertiesChanged and
    /// re-applies its command when the rendering mode changes.
    /// </summary>
    public class ProjectedDrawingViewPropertiesProxy : DynamicPropertyList
    {
        DrawingViewRenderingModes renderingModes = DrawingViewRenderingModes.LinkedToParent;

        static string Category { get { return "Projected View"; } }

        public ProjectedDrawingViewPropertiesProxy()
        {
            RenderingModePropertyData = new PropertyData
            {
                Name = "Rendering",
                CategoryAttribute = Category,
                TypeName = typeof(DrawingViewRenderingModes).AssemblyQualifiedName,
                JournalName = "RenderingMode",
                UndoTag = "Change View Rendering Mode",
                GetterDelegate = () => DrawingViewRenderingModesProperty,
                SetterDelegate = value => SetRenderingMode((DrawingViewRenderingModes) value)
            };
            Properties.Add(RenderingModePropertyData);
        }

        /// <summary>
        /// Raised when the rendering mode is changed through SetRenderingMode or the property row.
        /// </summary>
        public event EventHandler DrawingViewPropertiesChanged;

        public PropertyData RenderingModePropertyData { get; private set; }

        public override string JournalIdentifier
        {
            get { return "AddProjectedView"; }
        }

        public DrawingViewRenderingModes DrawingViewRenderingModesProperty
        {
            get { return renderingModes; }
        }

        public void SetRenderingMode(DrawingViewRenderingModes renderMode)
        {
            renderingModes = renderMode;
            EventHandler handler = DrawingViewPropertiesChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// A projected view is scaled as the view it is projected from.
        /// </summary>
        public ViewScaleOptions? GetScaleType()
        {
            return ViewScaleOptions.LinkedToView;
        }

        /// <summary>
        /// The scale is the parent view's, so the tool has none of its own to show.
        /// </summary>
        public ScaleValuePair? GetScaleValue()
        {
            return null;
        }
    }
}
