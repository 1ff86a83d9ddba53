using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using Point = OblaLio.Api.V23.Geometry.Point;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Scripting;
using OblaLio.Structure;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.PowerSelection
{
    //
    //     Represents a group of related objects, calculated from a single relation.
    //
    internal class PowerRelationGroup : PowerRelation
    {
        //
        //     Constructs a PowerRelationGroup from a set of relations.
        internal PowerRelationGroup(ICollection<PowerRelation> innerRelations)
        {
            // The group takes its relation and select options from the first inner relation, so
            // the collection must not be empty; First throws on an empty one.
            this.Relation = innerRelations.First().Relation;
            this.SelectOptions = innerRelations.First().SelectOptions;
            // Only hole-edge groups get loop search criteria; every other group has no GroupUpdate
            // and Update always returns false for it.
            if (this.Relation is SurfaceHoleEdgeRelation)
            {
                LoopSearchInfo loopSearchInfo = new LoopSearchInfo(this.SelectOptions.ConvertToSearchInfo());
                this.GroupUpdate = new LoopSearchCriteria(loopSearchInfo, default(SizeComparison));
            }
            this.InnerRelations = innerRelations.ToList();
        }

        //
        //     Gets the set of relations in this group.
        public ICollection<PowerRelation> InnerRelations { get; private set; }

        //
        //     Gets the items in this group.
        public override ICollection<IDocObject> Items
        {
            get
            {
                // A Set drops items shared by several inner relations, so each object appears once
                // in the merged list.
                Set<IDocObject> set = new Set<IDocObject>();
                foreach (PowerRelation item in this.InnerRelations)
                {
                    set.AddRange(item.Items);
                }
                return set.ToList();
            }
        }

        //
        //     Gets the items in this group filtered by a specific type.
        //
        //
        //     T: Constrains the type of the items to return
        public override ICollection<T> GetItems<T>()
        {
            Set<T> set = new Set<T>();
            foreach (PowerRelation item in this.InnerRelations)
            {
                set.AddRange(item.GetItems<T>());
            }
            return set.ToList();
        }

        //
        //     Filters the group by a specific type.
        //
        //
        //     T: Constrains the type of the items to filter by
        public override ISelection Filter<T>()
        {
            Set<T> set = new Set<T>();
            foreach (PowerRelation item in this.InnerRelations)
            {
                set.AddRange(item.GetItems<T>());
            }
            return Selection.Selection.CreateByObjects(set.ToList());
        }

        //
        //     Determines if this relation is valid and able to be activated.
        public override bool IsValid()
        {
            // Validity is checked on the main thread, and the group is valid only if every inner
            // relation is; a group with no inner relations counts as valid.
            return ScriptHelper.ExecuteAllOnMainThread(() => this.InnerRelations.All((PowerRelation relation) => relation.IsValid()));
        }

        //
        //     Updates the set of relations in this group.Value becomes false when the set is no longer valid
        //     and cannot be updated. This can occur when you make certain modifications to the object or objects that make
        //     up the relation.
        public override bool Update()
        {
            if (this.GroupUpdate == null)
            {
                return false;
            }
            try
            {
                // Passing null asks the criteria to search the current model again; a null result
                // means the loop group can no longer be found, so the inner relations are emptied.
                ICollection<IInferredRelation> collection = this.GroupUpdate.ExecuteFindGroup(null);
                if (collection == null)
                {
                    this.InnerRelations.Clear();
                    return false;
                }
                // The old inner relations are replaced, not merged, so the group reflects only the
                // loops found after the model changed; an empty result makes Update return false.
                this.InnerRelations = collection.Select((IInferredRelation relation) => new PowerRelation(relation, this.SelectOptions)).ToList();
                return this.InnerRelations.Count > 0;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        internal ISearchCriteriaGroup GroupUpdate { get; set; }

        //
        // Summary:
        //     Gets a collection of evaluations of all the items in the power group
        protected override ICollection<IEvaluation> GetEvaluations()
        {
            return DocObjectGeneral.Unwrap("evals", this.Items);
        }

        //
        // Summary:
        //     Sets the active selection to the items in this PowerRelation
        public override void SetActive()
        {
            // The window's root context is cast to a selectable context, so the active window must
            // expose one; the selection is set on the main thread.
            ScriptHelper.ExecuteAllOnMainThread(() => (((IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).Selection = this.GetEvaluations().ToList()));
        }
    }
}
