namespace OblaLio.Pmi
{
    /// <summary>
    /// The kind of an imported annotation. Undefined (None) is one of no known kind.
    /// </summary>
    public enum AnnotationType
    {
        None,
        Undefined = None,
        Note,
        FlagNote,
        Dimension,
        GDT,
        DatumSymbol,
        DatumFeatureSymbol = DatumSymbol,
        DatumFeature,
        DatumTarget,
        DatumTargetPoint,
        DatumTargetLine,
        DatumTargetCircle,
        RoughFinish,
        Rough = RoughFinish,
        Welding,
        WeldingSymbol = Welding,
        BlockInstance,
        BLEU,
        FreeLeader,
        DatumTargetArea,
        DatumTargetSetDatumFeature,
        Flag = FlagNote,
        Text = Note,
        FeatureControlFrame = GDT,
    }
}
