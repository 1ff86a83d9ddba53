namespace OblaLio.Pmi
{
    /// <summary>
    /// What an associative link ties an annotation to: geometry of the model, a semantic
    /// (characteristic) relation, a relevant annotation, or a datum target's point.
    /// </summary>
    public enum AssociativeType
    {
        Geometrical,
        Semantic,
        Relevant,
        TargetPoint,
        Source,
    }
}
