namespace OblaLio
{
    using System.Collections.Generic;
    using System.Drawing;
    using OblaLio.Annotations;
    using OblaLio.Geometry;

    /// <summary>
    /// The presentation of a <see cref="ICarGrid"/> on an annotation plane or drawing views: its
    /// extents, interval, labels and the chains it renders.
    /// </summary>
    public interface ICarGridPresentation : IEvaluation, IHasMoniker<ICarGridPresentation>, IHasLayer, IHasMasterColor, IHasModifiableMasterVisibility, IHasDrawingViewReferences, IDeleteParent
    {
        new IMoniker<ICarGridPresentation> GetTargetMoniker(IEvalContext sourceContext);

        new IMoniker<ICarGridPresentation> Moniker { get; }

        new ICarGridPresentationDef Definition { get; }

        bool AllowLinearGrid { get; set; }

        bool ShowBaselinesOnly { get; set; }

        bool ShowOrigin { get; set; }

        string GetAxisName(AxisId id);

        IList<ArrowHeadDisplay> GetArrowHeads(IPlane presentationPlane);

        ILineStyleRenderItem GetRenderedArrowChains(IPlane presentationPlane);

        ILineStyleRenderItem GetRenderedBaloonChains(IPlane presentationPlane);

        ILineStyleRenderItem GetRenderedLineChains(IPlane presentationPlane, bool baseline);

        bool DrawBalloon { get; set; }

        BoxUV DisplayExtents { get; }

        ICarGridGeometry GetGeometry(IPlane presentationPlane);

        bool TryGetLabelStrings(IPlane presentationPlane, out string horNegativeSuffix, out string horPositiveSuffix, out string horZeroSuffix, out string horNegativeAxisPrefix, out string horPositiveAxisPrefix, out string verNegativeSuffix, out string verPositiveSuffix, out string verZeroSuffix, out string verNegativeAxisPrefix, out string verPositiveAxisPrefix, out string horAxisName, out string verAxisName, out bool horReverse, out bool verReverse);

        bool TryGetFontProperties(out IFontProperties fontProperties);

        Font Font { get; }

        ITextRunProperties GridTextProperties { get; }

        CarGridDescriptionSide VerticalAxisDescriptionLocation { get; set; }

        CarGridDescriptionSide HorizontalAxisDescriptionLocation { get; set; }

        string FontName { get; set; }

        double DescriptionFontSize { get; set; }

        double Interval { get; set; }

        int IntervalsPerGridLine { get; set; }

        ICarGrid CarGrid { get; }

        void SetGridExtents(BoxUV boxUV);

        void SetGridExtentsOnSideByOffset(LocationUV location, double offset, double minimumSize);

        BoxUV Extents { get; set; }

        IList<IMoniker<IAnnotationView>> ViewMonikers { get; }

        IList<IAnnotationView> Views { get; }

        IList<Matrix> ViewTransforms { get; }
    }
}
