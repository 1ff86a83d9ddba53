namespace OblaLio
{
    /// <summary>
    /// Occurrence view of a <see cref="IBillOfMaterials"/> which has been moved through an Assembly Parent.
    /// </summary>
    public interface IBillOfMaterialsOcc : IBillOfMaterials, IOccurrence<IBillOfMaterials>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <inheritdoc />
        new IBillOfMaterials Original { get; }

        /// <inheritdoc />
        IBillOfMaterials Master { get; }
    }
}
