namespace OblaLio
{
    /// <summary>
    /// A convenience interface that encapsulates the functionality of the Datum Point, Datum Line, and Datum Plane Occurrence interfaces.
    /// </summary>
    public interface IDatumOcc : IDatum, IOccurrence<IDatum>, IOccurrence<IDatumPlanarBase>, IOccurrence<IPlanarEvaluation>, IOccurrence<IFramedEvaluation>, IOccurrence<IHasLayer>, IDatumBaseOcc, ITransformOcc
    {
        /// <summary>Gets the original datum</summary>
        new IDatum Original { get; }

        /// <summary>Gets the master datum</summary>
        new IDatum Master { get; }
    }
}
