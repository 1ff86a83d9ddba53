namespace OblaLio.Api.V23
{
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface ICoordinateSystem : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasVisibility, OblaLio.Api.V23.Geometry.IHasFrame, ITransformable, OblaLio.Api.V23.Geometry.IHasCurveShape<OblaLio.Api.V23.Geometry.PointCurve>, OblaLio.Api.V23.Geometry.IHasCurveShape, IHasShape, IHasSuppressState
    {
        Moniker<ICoordinateSystem> Moniker { get; }
        CoordinateSystem Master { get; }
        ICoordinateSystem Original { get; }
        ICoordinateSystem GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICoordinateSystem GetOccurrence(Instance instance);
        ICoordinateSystem GetOccurrence(IDocObject companionOcc);
        IPart Parent { get; }
        /// <summary>
        /// Reports whether the system can be changed; IsLeftHanded below is still declared with a
        /// setter.
        /// </summary>
        bool IsReadOnly { get; }
        System.Collections.Generic.ICollection<ICoordinateAxis> Axes { get; }
        /// <summary>
        /// Looks up a single axis by type from the Axes collection.
        /// </summary>
        ICoordinateAxis GetAxis(AxisType axisType);
        /// <summary>
        /// Settable handedness of the frame.
        /// </summary>
        bool IsLeftHanded { get; set; }
    }
}
