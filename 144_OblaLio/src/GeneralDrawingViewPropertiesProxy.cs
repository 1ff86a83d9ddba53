using System;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of the general view the add-general-view tool is about to place: its
    /// orientation, scale type, scale and rendering mode. The tool's handler listens to
    /// DrawingViewPropertiesChanged and rebuilds its preview when one of them is changed from the
    /// panel, the mini toolbar or a journal.
    /// </summary>
    public class GeneralDrawingViewPropertiesProxy : DynamicPropertyList
    {
        readonly bool isReadOnly;
        ViewScaleOptions viewScaleOptions;
        ScaleValuePair viewScale;
        DrawingViewRenderingModes renderingModes;
        NamedProjectionView projectionView;
        NamedProjectionView oldProjectionView;

        static string Category { get { return "General View"; } }

        /// <param name="getRootPart">The part the view will show; none of the values kept here depend on it.</param>
        /// <param name="isReadOnly">True shows the values without letting the panel change them.</param>
        public GeneralDrawingViewPropertiesProxy(Func<IPart> getRootPart, ViewScaleOptions viewScaleOptions, ScaleValuePair viewScale,
            DrawingViewRenderingModes renderingModes, NamedProjectionView projectionView, bool isReadOnly)
        {
            this.isReadOnly = isReadOnly;
            this.viewScaleOptions = viewScaleOptions;
            this.viewScale = viewScale;
            this.renderingModes = renderingModes;
            this.projectionView = projectionView;
            this.oldProjectionView = projectionView;

            OrientationModePropertyData = Add("Orientation", "OrientationMode", "Change View Orientation", typeof(NamedProjectionView),
                () => ProjectionViewProperty, value => RestoreView((NamedProjectionView) value));
            ScaleTypePropertyData = Add("Scale Type", "ScaleType", "Change View Scale Type", typeof(ViewScaleOptions),
                () => ViewScaleOptionsProperty, value => SetScaleType((ViewScaleOptions) value));
            ScaleValuePropertyData = Add("Scale", "ScaleValue", "Change View Scale", typeof(ScaleValuePair),
                () => ViewScaleProperty, value => SetScaleValue((ScaleValuePair) value));
            RenderingModePropertyData = Add("Rendering", "RenderingMode", "Change View Rendering Mode", typeof(DrawingViewRenderingModes),
                () => DrawingViewRenderingModesProperty, value => SetRenderingMode((DrawingViewRenderingModes) value));
        }

        /// <summary>
        /// Raised when a value is changed through the Set methods, RestoreView or the property rows.
        /// </summary>
        public event EventHandler DrawingViewPropertiesChanged;

        /// <summary>
        /// Raised when the tool's part changes.
        /// </summary>
        public event EventHandler RootPartChanged;

        public PropertyData OrientationModePropertyData { get; private set; }

        public PropertyData ScaleTypePropertyData { get; private set; }

        public PropertyData ScaleValuePropertyData { get; private set; }

        public PropertyData RenderingModePropertyData { get; private set; }

        public override string JournalIdentifier
        {
            get { return "AddGeneralView"; }
        }

        /// <summary>
        /// The named view the view is oriented to. Setting it here raises no change event.
        /// </summary>
        public NamedProjectionView ProjectionViewProperty
        {
            get { return projectionView; }
            set
            {
                oldProjectionView = projectionView;
                projectionView = value;
            }
        }

        /// <summary>
        /// The named view before the last change of orientation (the spin animation starts from it).
        /// </summary>
        public NamedProjectionView OldProjectionViewProperty
        {
            get { return oldProjectionView; }
        }

        public ViewScaleOptions ViewScaleOptionsProperty
        {
            get { return viewScaleOptions; }
            set { viewScaleOptions = value; }
        }

        public ScaleValuePair ViewScaleProperty
        {
            get { return viewScale; }
            set { viewScale = value; }
        }

        public DrawingViewRenderingModes DrawingViewRenderingModesProperty
        {
            get { return renderingModes; }
            set { renderingModes = value; }
        }

        public void RestoreView(NamedProjectionView namedView)
        {
            ProjectionViewProperty = namedView;
            OnDrawingViewPropertiesChanged(EventArgs.Empty);
        }

        public void SetScaleType(ViewScaleOptions scaleType)
        {
            ViewScaleOptionsProperty = scaleType;
            OnDrawingViewPropertiesChanged(EventArgs.Empty);
        }

        public void SetScaleValue(ScaleValuePair scaleValue)
        {
            ViewScaleProperty = scaleValue;
            OnDrawingViewPropertiesChanged(EventArgs.Empty);
        }

        public void SetRenderingMode(DrawingViewRenderingModes renderMode)
        {
            DrawingViewRenderingModesProperty = renderMode;
            OnDrawingViewPropertiesChanged(EventArgs.Empty);
        }

        public void OnRootPartChanged(EventArgs e)
        {
            EventHandler handler = RootPartChanged;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnDrawingViewPropertiesChanged(EventArgs e)
        {
            EventHandler handler = DrawingViewPropertiesChanged;
            if (handler != null)
                handler(this, e);
        }

        PropertyData Add(string name, string journalName, string undoTag, Type type, Func<object> get, Action<object> set)
        {
            var data = new PropertyData
            {
                Name = name,
                CategoryAttribute = Category,
                TypeName = type.AssemblyQualifiedName,
                JournalName = journalName,
                UndoTag = undoTag,
                GetterDelegate = get,
                SetterDelegate = isReadOnly ? null : set
            };
            Properties.Add(data);
            return data;
        }
    }
}
