/*
 * Declares one element of a tolerance value handle, with a settable parent, that can create an
 * occurrence for an instance and reports its type, placement, size, value text, position, length
 * and tooltip.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;
    using System;

    public interface IToleranceValueElementHandle : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        IToleranceValueHandle Parent { get; set; }
        IOccurrence CreateOccurrence(IInstance instance);
        //
        // Properties
        //
        ToleranceValueElementType Type { get; }
        Point3D Origin { get; }
        double Width { get; }
        double Height { get; }
        string Value { get; }
        double Position { get; }
        double Length { get; }
        string Tooltip { get; }
        string TooltipTitle { get; }
    }
}
