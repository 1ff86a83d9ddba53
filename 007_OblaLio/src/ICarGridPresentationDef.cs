namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;

    /// <summary>
    /// Definition side of <see cref="ICarGridPresentation"/>: the car grid and view it presents,
    /// the extents and interval of its lines, which lines and labels are drawn, and its text.
    /// </summary>
    public interface ICarGridPresentationDef : IVersionedDefinition, IDefinitionWithUpdate, IHasLayerDef, IHasMasterColorDef,
        IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLineWeightDef, IHasLineStyleDef, ICarGridFormatSettings
    {
        ICarGridPresentation GetEvaluation(IEvalContext context);

        IMoniker<ICarGrid> CarGridMoniker { get; }

        IMoniker<IAnnotationView> ViewMoniker { get; set; }

        BoxUV Extents { get; set; }

        double Interval { get; set; }

        int IntervalsPerGridLine { get; set; }

        double? MinimumNumberOfIntervals { get; set; }

        bool ShowBaselinesOnly { get; set; }

        bool AllowLinearGrid { get; set; }

        bool? ShowOrigin { get; set; }

        bool DrawBalloon { get; set; }

        CarGridDescriptionSide HorizontalAxisDescriptionLocation { get; set; }

        CarGridDescriptionSide VerticalAxisDescriptionLocation { get; set; }

        ITextRunProperties TextProperties { get; set; }
    }
}
