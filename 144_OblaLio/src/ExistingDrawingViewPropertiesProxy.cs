using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more existing drawing views as the properties panel shows them:
    /// the scale type, the scale, the orientation and the rendering mode, and whether the projection
    /// arrow and the projected view label show. A value that differs between the views is shown empty.
    /// </summary>
    public class ExistingDrawingViewPropertiesProxy : DynamicPropertyList
    {
        readonly IDrawingView[] drawingViews;

        public static string FlipSectionString { get { return "Flip Section"; } }
        public static string ToggleShowProjectionArrowString { get { return "Toggle Show Projection Arrow"; } }
        public static string ToggleShowProjectionLabelString { get { return "Toggle Show Projection Label"; } }
        public static string SingleProjectionArrowString { get { return "Single"; } }
        public static string DoubleProjectionArrowString { get { return "Double"; } }

        static string Category { get { return "Drawing View"; } }

        public ExistingDrawingViewPropertiesProxy(IDrawingView[] drawingViews)
        {
            this.drawingViews = drawingViews.Where(v => v != null).ToArray();

            // The scale belongs to the view that determines it (a projected view takes its parent's).
            ScaleTypePropertyData = Add("Scale Type", "ScaleType", "Change View Scale Type", typeof(ViewScaleOptions),
                v => DrawingViewHelper.FindDeterminantView(v).Scaling.ScaleOption,
                (v, value) =>
                {
                    var option = (ViewScaleOptions) value;
                    IDrawingView determinantView = DrawingViewHelper.FindDeterminantView(v);
                    if (option == ViewScaleOptions.Independent)
                        DrawingViewHelper.SetDrawingViewScaleIndependentCommand(determinantView, determinantView.Scaling.Scale);
                    else if (option == ViewScaleOptions.LinkedToSheet)
                        DrawingViewHelper.SetDrawingViewScaleLinkedToSheet(determinantView);
                });
            ScaleValuePropertyData = Add("Scale", "ScaleValue", "Change View Scale", typeof(ScaleValuePair),
                v =>
                {
                    IDrawingView determinantView = DrawingViewHelper.FindDeterminantView(v);
                    return new ScaleValuePair(determinantView.Scaling.Scale, determinantView.Scaling.ScaleText);
                },
                (v, value) =>
                {
                    var scaleValue = (ScaleValuePair) value;
                    IDrawingView determinantView = DrawingViewHelper.FindDeterminantView(v);
                    if (ScaleHelper.IsValidScale(scaleValue.Scale) && determinantView != null)
                        DrawingViewHelper.SetDrawingViewScaleIndependentCommand(determinantView, scaleValue);
                });
            // The view does not keep the named view it was turned to, so the orientation shows empty.
            OrientationModePropertyData = Add("Orientation", "OrientationMode", "Change View Orientation", typeof(NamedProjectionView),
                null,
                (v, value) =>
                {
                    var orientationMode = (NamedProjectionView) value;
                    if (orientationMode.ViewEval != null)
                        DrawingViewHelper.TryRestoreNamedViewOnDrawingView(orientationMode.ViewEval, v);
                    if (((ISpinnable) v).IsReorientable)
                        DrawingViewHelper.SetDrawingViewOrientationMode(v, orientationMode);
                });
            // A view that takes its parent's rendering mode shows LinkedToParent.
            RenderingModePropertyData = Add("Rendering", "RenderingMode", "Change View Rendering Mode", typeof(DrawingViewRenderingModes),
                v => v.UseParentRenderingMode ? DrawingViewRenderingModes.LinkedToParent : (DrawingViewRenderingModes) v.RenderingMode,
                (v, value) => DrawingViewHelper.SetDrawingViewRenderingMode(v, (DrawingViewRenderingModes) value));
            Add("Show Projection Arrow", "ShowProjectionArrow", ToggleShowProjectionArrowString, typeof(bool),
                v => v.ShowProjectionArrow,
                (v, value) => v.ShowProjectionArrow = Convert.ToBoolean(value));
            Add("Show Projection Label", "ShowProjectedViewLabel", ToggleShowProjectionLabelString, typeof(bool),
                v => v.ShowProjectedViewLabel,
                (v, value) => v.ShowProjectedViewLabel = Convert.ToBoolean(value));
        }

        public PropertyData ScaleTypePropertyData { get; private set; }

        public PropertyData ScaleValuePropertyData { get; private set; }

        public PropertyData OrientationModePropertyData { get; private set; }

        public PropertyData RenderingModePropertyData { get; private set; }

        public override string JournalIdentifier
        {
            get { return "DrawingView"; }
        }

        PropertyData Add(string name, string journalName, string undoTag, Type type, Func<IDrawingView, object> get, Action<IDrawingView, object> set)
        {
            var data = new PropertyData
            {
                Name = name,
                CategoryAttribute = Category,
                TypeName = type.AssemblyQualifiedName,
                JournalName = journalName,
                UndoTag = undoTag,
                GetterDelegate = get == null ? (Func<object>) null : () =>
                {
                    var values = drawingViews.Select(get).Distinct().ToArray();
                    return values.Length == 1 ? values[0] : null;
                },
                SetterDelegate = value =>
                {
                    foreach (IDrawingView drawingView in drawingViews)
                        set(drawingView, value);
                }
            };
            Properties.Add(data);
            return data;
        }
    }
}
