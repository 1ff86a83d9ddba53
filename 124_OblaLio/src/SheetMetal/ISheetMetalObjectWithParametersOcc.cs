/*
 * Describes a parameterized object reached as an occurrence. Original and Master return the plain
 * parameterized interface, so parameter lookups work on either without casting.
 */
namespace OblaLio.SheetMetal
{
    public interface ISheetMetalObjectWithParametersOcc<TEnum> : ISheetMetalObjectWithParameters<TEnum>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<TEnum>>, IOccurrence<ISheetMetalObjectWithParameters<TEnum>>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation> where TEnum : struct
    {
        ISheetMetalObjectWithParameters<TEnum> Original { get; }
        ISheetMetalObjectWithParameters<TEnum> Master { get; }
    }
}
