/*
 * Stores parameters in a map keyed by ExtensibleEnum<TEnum>, while the accessors take a plain
 * TEnum. Evaluation yields the parameterized object for a context.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalObjectWithParametersDef<TEnum> : ISheetMetalObjectDef, IDefinition, ICloneable where TEnum : struct
    {
        new ISheetMetalObjectWithParameters<TEnum> GetEvaluation(IEvalContext context);

        IDictionary<ExtensibleEnum<TEnum>, ISheetMetalObjectParameterValue> ParameterMap { get; }

        /// <summary>
        /// Reports whether the key has a value and passes that value out, in the same shape as the
        /// evaluated object's TryGetParameter.
        /// </summary>
        bool TryGetParameterValue(TEnum paramType, out ISheetMetalObjectParameterValue value);

        void SetParameterValue(TEnum paramType, ISheetMetalObjectParameterValue value);

        void ReplaceParameters(SheetMetalObjectParameterList<TEnum> parameters);
    }
}
