/*
 * Represents an evaluated drawing sheet inside an IDrawing: a planar, bounded evaluation space
 * carrying detail settings, units, paper size and view scale. It lists its views three ways and
 * walks sketch curves across the sheet. It also gives a scale, label and index, a paper-space
 * sketch and a centre line table. A format sheet is read through Try methods or the Format
 * property and applied with SetFormat, whose longer overload also reports results through out
 * parameters.
 */
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    public interface IDrawingSheet : IPatternContainer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasOverrideDetailSettings, IHasDetailSettings<IOverrideDetailSettings>,
        IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IUseLocalDetailSettings, IHasVisualOverrideEvaluation, IHasVisualOverride, IHasAttributeTable,
        IHasDrawingSheetProperties, IPartProvider, IHasEvaluationWithUnits<IOverrideUnits>, IHasEvaluationWithUnits, IHasEvaluationWithUnits<IObjectUnits>, ISelectable, IHasMoniker<IDrawingSheet>,
        IEvalSpace, IHasMoniker<IEvalSpace>, IBounded, ISpatial, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IHasPaperSize, IHasModifiableViewScale,
        IHasViewScale, IVersionedEvaluation
    {
        // These are all required for XML Serialization interactions
        new IDrawingSheetDef Definition { get; }
        /// <summary>
        /// Typed as the owning IDrawing; the new modifier hides any same-named inherited Parent.
        /// </summary>
        new IDrawing Parent { get; }

        IOverrideUnits OverrideUnitsEval { get; }
        IOverrideUnits DemandOverrideUnitsEval { get; }

        /// <summary>
        /// Each pair couples a curve container with its curves; the two flags widen the walk to
        /// hidden views and hidden sheet curves, and a host window is required.
        /// </summary>
        IEnumerable<Pair<ISketchCurveContainer,IEnumerable<ISketchCurve>>> WalkAllSketchCurves(bool includeHiddenViews, bool includeHiddenSheetCurves, IHostWindow window);
        
        new IMoniker<IDrawingSheet> Moniker { get; }
        IMoniker<IDrawingSheet> GetTargetMoniker(IEvalContext sourceContext);

        IEnumerable<IDrawingView> Views { get; }

        IEnumerable<IDrawingView> VisibleViews { get; }

        IEnumerable<IDrawingView> VisibleThenBlankedViews { get; }

        /// <summary>
        /// Its signature fits an event handler taking SubjectEventArgs&lt;IDrawingView&gt;, so it
        /// can be subscribed to an event raised with that argument type.
        /// </summary>
        void OnDrawingViewDeleted(object sender, SubjectEventArgs<IDrawingView> e);

        ISheetScale Scaling { get; }

        string Label { get; }

        int Index { get; }

        /// <summary>
        /// The Try forms report through a bool whether a format exists, while the Format property
        /// returns the sheet directly.
        /// </summary>
        bool TryGetFormatOverlay(out IFormatOverlay formatOverlay);
        bool TryGetFormat(out IDrawingSheet formatSheet);
        IDrawingSheet Format { get; }
        void SetFormat(IPart rootPart, IDrawingSheet formatSheet, SetFormatOption allSheets, bool resetSize, bool copyBoms, bool copyViews);
        /// <summary>
        /// Same inputs as the first overload, plus out values telling whether views were copied,
        /// whether auto-scale views exist and which root part was used.
        /// </summary>
        void SetFormat(IPart rootPart, IDrawingSheet formatSheet, SetFormatOption allSheets, bool resetSize, bool copyBoms, bool copyViews, out bool viewsCopied, out bool hasAutoScaleViews, out IPart rootPartUsed);
        bool HasFormat { get; }
        bool HasFormatLoaded { get; }

        /// <summary>
        /// Takes a ray rather than a point and returns the resulting sheet point.
        /// </summary>
        Point3D ToSheet(ILine ray);

        ICollection<IPart> RootPartMasters { get; }

        ISketch PaperSpaceSketch { get; }

        ICenterLinesTable CenterLinesTable { get; }

        /// <summary>
        /// Nullable, so a sheet may leave the mode unset; IDrawingView.GetRendering likewise
        /// accepts a nullable default mode.
        /// </summary>
        RenderingMode? RenderingMode { get; set; }

        ICollection<IDrawingSheet> DisplayedSheets { get; }
    }
}
