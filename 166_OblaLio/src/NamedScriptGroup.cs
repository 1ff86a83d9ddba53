/*
 * Implements a named script group as a stored selection whose script-side behaviour comes from one
 * INamedScriptGroupProxy child. The Create overloads turn evaluations into a NamedScriptGroupDef
 * under the parent table's definition and return that definition's evaluation in the parent's
 * context. Name, State and IsOutdated pass through to the definition. Renaming and deleting also
 * act on the proxy, so the proxy and the group stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class NamedScriptGroup : StoredSelection, INamedScriptGroup
    {
        /// <summary>
        /// Wraps the given evaluations as the single Primary bucket and passes them to the general
        /// overload.
        /// </summary>
        public static INamedScriptGroup? Create(IStoredSelectionTable parent,
            ICollection<IEvaluation> primarySelections, string name)
        {
            ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> selections =
                CollectionHelper.Create(new KeyValuePair<SelectionBucket, ICollection<IEvaluation>>(SelectionBucket.Primary,
                    primarySelections));

            return Create(parent, selections, name, false);
        }

        public static INamedScriptGroup? Create(IStoredSelectionTable parent,
            ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> selections, string name,
            bool allowEmpty = false)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(selections), selections);
            // The name is trimmed before it is stored, so leading and trailing spaces never become
            // part of a group's name.
            name = name.Trim();

            // Unlike NamedSelection.Create, no count check follows, so a group is created even
            // when filtering leaves no selections.
            var selectionsList = GetFilteredSelections(selections, out int primaryCount, out int secondaryCount, true);

            NamedScriptGroupDef def = new NamedScriptGroupDef(parent.Definition, selectionsList, name);
            return def.GetEvaluation(parent.Context);
        }

        protected internal NamedScriptGroup(IEvalContext context, INamedScriptGroupDef def) : base(context, def)
        {
        }

        public IMoniker<INamedScriptGroup> GetTargetMoniker(IEvalContext sourceContext) =>
            GetMoniker<INamedScriptGroup>(sourceContext);

        public new IMoniker<INamedScriptGroup> Moniker =>
            GetMoniker<INamedScriptGroup>(Context);

        public new INamedScriptGroupDef Definition => (INamedScriptGroupDef)base.Definition;

        public override void Delete()
        {
            // The script proxy is deleted before the group itself.
            ScriptProxy?.Delete();
            // Parent is read before base.Delete so that it can still be updated once the group has
            // been removed.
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
                // The proxy is renamed first, while the group still has its old name (the proxy
                // finds its script group by that name). If the definition refuses the new name,
                // for example a duplicate, the proxy is renamed back.
                string oldName = Definition.Name;
                ScriptProxy.Rename(value);
                Definition.Name = value;
                if (Definition.Name != value) ScriptProxy.Rename(oldName);
            }
        }

        #endregion

        #region INamedScriptGroup interface

        public NamedScriptGroupState State
        {
            get => Definition.State;
            set => Definition.State = value;
        }

        /// <summary>
        /// Returns the first proxy child, or null when the group has none.
        /// </summary>
        public INamedScriptGroupProxy ScriptProxy => GetChildren<INamedScriptGroupProxy>().FirstOrDefault();

        public bool IsOutdated => Definition.IsOutdated;

        #endregion INamedScriptGroup interface
    }
}
