using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// Makes smart variables of one kind and keeps the search and refine characteristics
    /// registered for the object types they apply to (external ones from add-ins, custom
    /// refinements from the program). A variable made for an object takes the characteristics
    /// registered for every type the object is of.
    /// </summary>
    public class SmartVariableFactory
    {
        readonly Func<SmartVariableFactory, object, SmartVariable> _create;
        readonly List<KeyValuePair<Type, ISearchCharacteristic>> _externalSearches = new List<KeyValuePair<Type, ISearchCharacteristic>>();
        readonly List<KeyValuePair<Type, IRefineCharacteristic>> _externalRefinements = new List<KeyValuePair<Type, IRefineCharacteristic>>();
        readonly List<KeyValuePair<Type, IRefineCharacteristic>> _customRefinements = new List<KeyValuePair<Type, IRefineCharacteristic>>();

        public SmartVariableFactory(Func<SmartVariableFactory, object, SmartVariable> create)
        {
            _create = create;
        }

        public void AddExternalSearch(ISearchCharacteristic characteristic, Type type)
        {
            lock (_externalSearches)
                _externalSearches.Add(new KeyValuePair<Type, ISearchCharacteristic>(type, characteristic));
        }

        public void AddExternalRefinement(IRefineCharacteristic characteristic, Type type)
        {
            lock (_externalRefinements)
                _externalRefinements.Add(new KeyValuePair<Type, IRefineCharacteristic>(type, characteristic));
        }

        public void AddCustomRefinement(IRefineCharacteristic characteristic, Type type)
        {
            lock (_customRefinements)
                _customRefinements.Add(new KeyValuePair<Type, IRefineCharacteristic>(type, characteristic));
        }

        /// <summary>
        /// A new variable for obj (an evaluation, a selection point or a smart variable object),
        /// searching up to searchLevel (null: no limit); null for null.
        /// </summary>
        public ISmartVariable Wrap(object obj, ushort? searchLevel = null)
        {
            if (obj == null)
                return null;
            var variable = _create(this, obj);
            if (variable == null)
                return null;
            variable.MaxSearchOrder = searchLevel;
            variable.SetCharacteristics(GetSearches(variable.Target), GetRefinements(variable.Target));
            return variable;
        }

        /// <summary>
        /// Raises the search level of a variable this program made to searchLevel (null: no
        /// limit) and takes the characteristics registered since it was made.
        /// </summary>
        public void Upgrade(IMasterSmartVariable smartVariable, ushort? searchLevel)
        {
            if (!(smartVariable is SmartVariable variable))
                return;
            if (searchLevel == null || variable.MaxSearchOrder == null || variable.MaxSearchOrder < searchLevel)
                variable.MaxSearchOrder = searchLevel;
            variable.SetCharacteristics(GetSearches(variable.Target), GetRefinements(variable.Target));
            smartVariable.UpdateSearchOrder();
        }

        IList<ISearchCharacteristic> GetSearches(object target)
        {
            lock (_externalSearches)
                return _externalSearches.Where(p => p.Key.IsInstanceOfType(target)).Select(p => p.Value).ToList();
        }

        IList<IRefineCharacteristic> GetRefinements(object target)
        {
            var result = new List<IRefineCharacteristic>();
            lock (_externalRefinements)
                result.AddRange(_externalRefinements.Where(p => p.Key.IsInstanceOfType(target)).Select(p => p.Value));
            lock (_customRefinements)
                result.AddRange(_customRefinements.Where(p => p.Key.IsInstanceOfType(target)).Select(p => p.Value));
            return result;
        }
    }
}
