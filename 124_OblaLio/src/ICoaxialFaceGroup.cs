using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A named group of faces that share one axis.
    /// </summary>
    public interface ICoaxialFaceGroup : IFaceGroup, IHasMoniker<ICoaxialFaceGroup>
    {
        new IMoniker<ICoaxialFaceGroup> Moniker { get; }
        new IMoniker<ICoaxialFaceGroup> GetTargetMoniker(IEvalContext sourceContext);
        new ICoaxialFaceGroupDef Definition { get; }

        ILine Axis { get; }
    }
}
