/*
 * Extends the sheet metal object with a parameter list keyed by TEnum, which the struct constraint
 * limits to value types. Callers can read the list, look up one entry, set one entry, or replace
 * the whole list.
 */
namespace OblaLio.SheetMetal
{
    public interface ISheetMetalObjectWithParameters<TEnum> : ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<TEnum>> where TEnum : struct
    {
        new IMoniker<ISheetMetalObjectWithParameters<TEnum>> Moniker { get; }

        new IMoniker<ISheetMetalObjectWithParameters<TEnum>> GetTargetMoniker(IEvalContext sourceContext);


        new ISheetMetalObjectWithParametersDef<TEnum> Definition { get; }

        new IPart Parent { get; set; }

        SheetMetalObjectParameterList<TEnum> Parameters { get; }

        /// <summary>
        /// Returns whether a value exists for the key and passes that value out through the out
        /// parameter.
        /// </summary>
        bool TryGetParameter(TEnum paramType, out ISheetMetalObjectParameterValue value);

        void SetParameter(TEnum paramType, ISheetMetalObjectParameterValue value);

        /// <summary>
        /// Replaces the whole list at once, whereas SetParameter changes a single entry.
        /// </summary>
        void ReplaceParameters(SheetMetalObjectParameterList<TEnum> parameters);
    }
}
