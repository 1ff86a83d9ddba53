/*
 * Dimension over a single derived geometry, ItemA, with moniker and Definition narrowed to this
 * type; IDiameterDimension builds on it.
 */
namespace OblaLio
{
    public interface IDiaRadDimension : IDimension
    {
        new IMoniker<IDiaRadDimension> Moniker { get; }
        new IMoniker<IDiaRadDimension> GetTargetMoniker(IEvalContext sourceContext);
        new IDiaRadDimensionDef Definition { get; }       
        IDerivedGeometry ItemA { get; set; }
    }
}
