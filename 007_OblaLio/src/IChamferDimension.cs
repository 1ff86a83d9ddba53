/*
 * Narrows IDimension to a chamfer dimension whose monikers and definition are chamfer-typed,
 * measured from one derived geometry, ItemOne.
 */
namespace OblaLio
{
    public interface IChamferDimension : IDimension
    {
        new IMoniker<IChamferDimension> Moniker { get; }
        new IMoniker<IChamferDimension> GetTargetMoniker(IEvalContext sourceContext);
        IChamferDimensionDef Definition { get; }
        IDerivedGeometry ItemOne { get; set; }
    }
}
