/*
 * Implements a named selection as a stored selection with a name, optional stored objects, an
 * optional section plane, and at most one tool proxy child and one flag child. Create returns null
 * when filtering leaves nothing to store. RecordUpdateState folds the tool proxy's state and the
 * states of the objects it affects into the selection's own state. CreateCopyInPart rebuilds a
 * selection in another table through an OccurrenceTransform and carries over its plane, tool proxy
 * and flag.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using static OblaLio.Collections.CollectionHelper;

namespace OblaLio
{
    public class NamedSelection : StoredSelection, INamedSelection
    {
        public static INamedSelection? Create(IStoredSelectionTable parent, ICollection<IEvaluation> primarySelections, string name)
        {
            ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> selections =
                CollectionHelper.Create(new KeyValuePair<SelectionBucket, ICollection<IEvaluation>>(SelectionBucket.Primary, primarySelections));
            // Wraps the given evaluations as the single Primary bucket and passes them to the
            // general overload.
            return Create(parent, selections, name);
        }

        public static INamedSelection? Create(IStoredSelectionTable parent, ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> selections, string name)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(selections), selections);
            name = name.Trim();

            var selectionsList = GetFilteredSelections(selections, out var primaryCount, out var secondaryCount, true);

            // A selection whose filtered primary and secondary counts are both 0 is never created,
            // so callers must handle null.
            if (primaryCount + secondaryCount == 0)
            {
                // valid is true, but there is nothing to store
                return null;
            }

            NamedSelectionDef def = new NamedSelectionDef(parent.Definition, selectionsList, name);
            return def.GetEvaluation(parent.Context);
        }

        protected internal NamedSelection(IEvalContext context, INamedSelectionDef def) : base(context, def) { }

        public IMoniker<INamedSelection> GetTargetMoniker(IEvalContext sourceContext) => 
            GetMoniker<INamedSelection>(sourceContext);

        public new IMoniker<INamedSelection> Moniker => 
            GetMoniker<INamedSelection>(Context);

        public new INamedSelectionDef Definition => (INamedSelectionDef)base.Definition;

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            // The tool proxy is fetched only once here, because each read of ToolProxy searches
            // the children again.
            IToolProxy? proxy = ToolProxy;
            if (proxy != null)
            {
                state.AddState(proxy.UpdateState);
                // Objects the proxy reports as affected also count, so a change in any of them
                // changes this selection's update state.
                foreach (IEvaluation affectedObject in proxy.AdditionalAffectedObjects(this))
                {
                    state.AddState(affectedObject.UpdateState);
                }
            }
        }

        public override void Delete()
        {
            // Parent is read before base.Delete so that it can still be updated once the selection
            // has been removed.
            IEvaluation parent = Parent;
            base.Delete();
            parent.Update();
        }

        #region IHasName

        public string Name
        {
            get => Definition.Name;
            set => Definition.Name = value;
        }

        #endregion

        // hosts 1 or no tool proxies
        public IToolProxy? ToolProxy => GetChildren<IToolProxy>().FirstOrDefault();

        // hosts 1 or no NamedSelectionFlags
        public INamedSelectionFlag? NamedSelectionFlag
        {
            get
            {
                ICollection<INamedSelectionFlag> flags = GetChildren<INamedSelectionFlag>();
                return flags.Count > 0 ? flags.GetFirstMember() : null;
            }
        }

        public ICollection<IStoredSelectionObject>? StoredObjects
        {
            // Returns a read-only view over the definition's array, so callers cannot replace its
            // elements through this property.
            get { return Definition.StoredObjects == null ? null : System.Array.AsReadOnly(Definition.StoredObjects); }
            set
            {
                if (value == null)
                {
                    Definition.StoredObjects = null;
                }
                else
                {
                    // The incoming collection is copied into a new array, so later changes to it
                    // do not reach the definition.
                    Definition.StoredObjects = value.ToArray();
                }
            }
        }

        public bool HasStoredObjects => Definition.StoredObjects != null && Definition.StoredObjects.Length > 0;

        public IPlane? SectionPlane
        {
            get => Definition.SectionPlane;
            set => Definition.SectionPlane = value;
        }

        public ICollection<IEvaluation> GetReplaceableReferences()
        {
            // Primary and secondary selections are merged into one set without duplicates.
            HashSet<IEvaluation> references = new (PrimarySelection);
            references.AddUnique(SecondarySelection);

            return references;
        }

        public static INamedSelection? CreateCopyInPart(IStoredSelectionTable newTable, OccurrenceTransform transform, INamedSelection namedSelection)
        {
            // Fillet selections and selections holding stored objects are never copied, and null
            // is returned for them.
            if (namedSelection is INamedFilletSelection || namedSelection.HasStoredObjects)
            {
                return null;
            }

            Dictionary<SelectionBucket, ICollection<IEvaluation>> dupSelection =
                new Dictionary<SelectionBucket, ICollection<IEvaluation>>();
            foreach (SelectionBucket bucket in namedSelection.Definition.Buckets)
            {
                List<IEvaluation> buckSel = new List<IEvaluation>();
                foreach (IEvaluation oldSelection in namedSelection.GetSelectionSurvivors(bucket))
                {
                    // Survivors that have no transformed version are dropped.
                    IEvaluation? transeval = transform.GetTransformedVersion(oldSelection);
                    if (transeval != null)
                    {
                        buckSel.Add(transeval);
                    }
                }

                // Buckets left empty after the transform are omitted, and if every bucket is empty
                // no copy is made.
                if (buckSel.Count > 0)
                {
                    dupSelection[bucket] = buckSel;
                }
            }

            if (dupSelection.Count == 0)
            {
                return null;
            }

            INamedSelection namedSelection1 = Create(newTable, dupSelection, namedSelection.Name);
            if (namedSelection.SectionPlane != null)
            {
                // The plane is copied with the transform's matrix rather than shared, so the copy
                // sits in the new part's coordinates.
                namedSelection1.SectionPlane = namedSelection.SectionPlane.CreateTransformedCopy(ComponentHelper.GetMatrix(transform));
            }

            if (namedSelection.ToolProxy != null)
            {
                // The tool proxy and the flag each create their own transformed copy attached to
                // the new selection.
                namedSelection.ToolProxy.CreateTransformedCopy(namedSelection1, transform);
            }

            if (namedSelection.NamedSelectionFlag != null)
            {
                namedSelection.NamedSelectionFlag.CreateTransformedCopy(namedSelection1, transform);
            }

            return namedSelection1;
        }
    }
}
