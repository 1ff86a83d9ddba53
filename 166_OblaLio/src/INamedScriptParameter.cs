/*
 * Declares a named numeric script parameter, its definition and a proxy that mirrors the
 * parameter's value. The parameter and its proxy can each set a pending value, which returns a
 * collection of script groups, or set the value from the API. The definition adds only a unit type
 * to the inherited stored selection data.
 */
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Only three distinct values exist. Unitless is 0 and is also spelled Default, None and
    /// Undefined. Length is 1 and is also spelled Linear. Angle is 2 and is also spelled Angular.
    /// Because the aliases share numbers, Default compares equal to None.
    /// </summary>
    public enum NamedScriptParameterUnitType
    {
        Linear = Length,
        Default = Unitless,
        None = Unitless,
        Undefined = Unitless,
        Unitless = 0,
        Length = 1,
        Angle = 2,
        Angular = Angle
    }

    public interface INamedScriptParameter : IStoredSelection, IHasMoniker<INamedScriptParameter>, IHasName
    {
        new IMoniker<INamedScriptParameter> Moniker { get; }
        new IMoniker<INamedScriptParameter> GetTargetMoniker(IEvalContext sourceContext);
        new INamedScriptParameterDef Definition { get; }

        ICollection<INamedScriptGroup> SetPendingValue(double value);
        void SetValueFromApi(double value);
        double Value { get; set; }
        NamedScriptParameterUnitType UnitType { get; set; }
        INamedScriptParameterProxy ScriptProxy { get; }
    }

    public interface INamedScriptParameterDef : IStoredSelectionDef, IHasName
    {
        new INamedScriptParameter GetEvaluation(IEvalContext context);

        NamedScriptParameterUnitType UnitType { get; set; }
    }

    public interface INamedScriptParameterProxy : IEvaluation
    {
        INamedScriptParameter Parent { get; }
        double Value { get; set; }
        ICollection<INamedScriptGroup> SetPendingValue(double value);
        void SetValueFromApi(double value);
        void Rename(string newName, string oldName);
    }
}
