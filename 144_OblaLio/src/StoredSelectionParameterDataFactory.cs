/*
 * Chooses the parameter wrapper for a stored selection: named selections and named script
 * parameters get their own types, and any other kind gives null.
 */
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class StoredSelectionParameterDataFactory
    {
        public static IStoredSelectionParameterData Create(IStoredSelection storedSelection)
        {
            var namedSelection = storedSelection as INamedSelection;
            if (namedSelection != null)
                return new NamedSelectionParameterData(namedSelection);

            var namedScriptParameter = storedSelection as INamedScriptParameter;
            if (namedScriptParameter != null)
                return new NamedScriptParameterData(namedScriptParameter);

            return null;
        }

        /// <summary>
        /// Looks at the stored parameter's Reference and returns null when it is not a stored
        /// selection or is neither known kind. Named selections are tested first, so an object of
        /// both kinds gets the named-selection wrapper.
        /// </summary>
        public static IStoredSelectionParameterData Create(ISrDesignParameter editParameter)
        {
            var storedSelection = editParameter.Reference as IStoredSelection;
            if (storedSelection == null) return null;

            if (storedSelection is INamedSelection)
                return new NamedSelectionParameterData(editParameter);

            if (storedSelection is INamedScriptParameter)
                return new NamedScriptParameterData(editParameter);

            return null;
        }
    }
}
