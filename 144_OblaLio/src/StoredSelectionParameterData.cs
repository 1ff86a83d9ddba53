/*
 * Thin base for selection-backed parameter data: both constructors pass their argument to
 * ParameterData and add no behavior.
 */
namespace OblaLio
{
    internal class StoredSelectionParameterData : ParameterData, IStoredSelectionParameterData
    {
        internal StoredSelectionParameterData(ISrDesignParameter editParameter)
            : base(editParameter)
        {
        }

        internal StoredSelectionParameterData(IStoredSelection storedSelection)
            : base(storedSelection)
        {
        }
    }
}
