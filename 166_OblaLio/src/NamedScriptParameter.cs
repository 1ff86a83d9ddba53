/*
 * Implements a named script parameter as a stored selection whose value and script-side behaviour
 * come from one INamedScriptParameterProxy child. Create builds a NamedScriptParameterDef under
 * the parent table's definition and returns its evaluation. Value, SetValueFromApi and
 * SetPendingValue pass straight through to the proxy. Name and UnitType are kept on the
 * definition. Renaming and deletion are also applied to the proxy.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class NamedScriptParameter : StoredSelection, INamedScriptParameter
    {
        /// <summary>
        /// Wraps the given evaluations as the single Primary bucket and passes them to the general
        /// overload.
        /// </summary>
        public static INamedScriptParameter Create(IStoredSelectionTable parent, ICollection<IEvaluation> primarySelections, string name)
        {
            ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> selections =
                CollectionHelper.Create(new KeyValuePair<SelectionBucket, ICollection<IEvaluation>>(SelectionBucket.Primary, primarySelections));
            return Create(parent, selections, name, false);
        }

        public static INamedScriptParameter Create(IStoredSelectionTable parent, ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> selections, string name, bool allowEmpty = false)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(selections), selections);
            // The name is trimmed, and the parameter is created even when filtering leaves no
            // selections.
            name = name.Trim();

            var selectionsList = GetFilteredSelections(selections, out int primaryCount, out int secondaryCount, true);

            NamedScriptParameterDef def = new NamedScriptParameterDef(parent.Definition, selectionsList, name);
            return def.GetEvaluation(parent.Context);
        }

        protected internal NamedScriptParameter(IEvalContext context, INamedScriptParameterDef def) : base(context, def)
        {
        }

        public IMoniker<INamedScriptParameter> GetTargetMoniker(IEvalContext sourceContext) =>
            GetMoniker<INamedScriptParameter>(sourceContext);

        public new IMoniker<INamedScriptParameter> Moniker =>
            GetMoniker<INamedScriptParameter>(Context);

        public new INamedScriptParameterDef Definition => (INamedScriptParameterDef)base.Definition;

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // The proxy's update state is added to the stored selection's own state, so a change
            // on the script side also shows up as a change of this parameter.
            if (ScriptProxy != null)
            {
                state.AddState(ScriptProxy.UpdateState);
            }
        }

        public override void Delete()
        {
            ScriptProxy?.Delete();
            // Parent is read before base.Delete so that it can still be updated once the parameter
            // has been removed.
            IEvaluation parent = Parent;
            base.Delete();
            parent.Update();
        }

        #region IHasName

        public string Name
        {
            get => Definition.Name;
            set
            {
                if (Definition.Name == value) return;
                // The order here is the reverse of the group's: the definition is renamed first,
                // and the proxy is told the new and the old name only when the definition accepted
                // the new one.
                string oldName = Definition.Name;
                // the name can be taken, and the value wont change if that is the case.
                Definition.Name = value;
                if (Definition.Name == value)
                {
                    ScriptProxy.Rename(value, oldName);
                }
            }
        }
        #endregion

        #region INamedScriptParameter interface
        public void SetValueFromApi(double value) => ScriptProxy.SetValueFromApi(value);

        /// <summary>
        /// The proxy's result, a collection of named script groups, is returned unchanged.
        /// </summary>
        public ICollection<INamedScriptGroup> SetPendingValue(double value) => ScriptProxy.SetPendingValue(value);

        public double Value { get => ScriptProxy.Value; set => ScriptProxy.Value = value; }

        public NamedScriptParameterUnitType UnitType
        {
            get => Definition.UnitType;
            set => Definition.UnitType = value;
        }

        /// <summary>
        /// Returns the first proxy child, or null when there is none.
        /// </summary>
        public INamedScriptParameterProxy ScriptProxy => GetChildren<INamedScriptParameterProxy>().FirstOrDefault();

        #endregion INamedScriptParameter interface
    }
}
