/*
 * Implements a named view whose view data mostly lives on its NamedViewDef definition, together
 * with static helpers that capture and restore per-object visibility. The visibility table is
 * keyed first by the object's instance path as an InstanceMonikerList and then by the object's
 * master definition id. GetEntityVisibilityTable reads current visibility attributes into such a
 * table, and GetViewVisibilityTable re-keys a table under a view's moniker.
 * ApplyEntityVisibilityTable writes stored values back and, for objects with no entry, hides or
 * unhides them according to the restore behavior. Create builds the definition, raises the
 * first-encountered event at most once, and returns the evaluation; occurrences are NamedViewOcc
 * objects that forward to their master.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using OblaLio.AddInLibrary.Constraints;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    [LimitImplementations]
    public class NamedView : Evaluation, INamedView
    {
        /// <summary>
        /// Set only after the event has actually been raised to a handler, so while nobody
        /// subscribes it stays false and a later Create tries again; once set, it stays set for the
        /// process because it is static.
        /// </summary>
        static bool namedViewLogged;

        /// <summary>
        /// Returns null when either argument is null. Each key path is prefixed with the view's
        /// moniker, so a path [A, B] becomes [view, A, B]. The inner dictionaries are shared with
        /// the input, not copied, and Dictionary.Add throws if two prefixed keys compare equal.
        /// </summary>
        public static IDictionary<InstanceMonikerList, Dictionary<ObjectId, Nullable<bool>>> GetViewVisibilityTable(IDictionary<InstanceMonikerList, Dictionary<ObjectId, Nullable<bool>>> input, IInstance view)
        {
            if (input == null || view == null)
                return null;
            Dictionary<InstanceMonikerList, Dictionary<ObjectId, Nullable<bool>>> ret = new Dictionary<InstanceMonikerList, Dictionary<ObjectId, Nullable<bool>>>();
            foreach (KeyValuePair<InstanceMonikerList, Dictionary<ObjectId, Nullable<bool>>> kvp in input)
            {
                // The key is copied into a new list so that the Insert below does not touch the
                // input table's key.
                List<IMoniker<IInstance>> list = new List<IMoniker<IInstance>>(kvp.Key);
                list.Insert(0, view.Moniker);
                InstanceMonikerList im = InstanceMonikerList.Create(list);
                ret.Add(im, kvp.Value);
            }

            return ret;
        }

        /// <summary>
        /// Convenience overload that takes the attribute table from the presentation; presentation
        /// must not be null because it is dereferenced here.
        /// </summary>
        public static void ApplyEntityVisibilityTable(IPresentation presentation, IDictionary<InstanceMonikerList, Dictionary<ObjectId, Nullable<bool>>> table, IList<IHasVisibility> objects, Nullable<RestoreVisibilityBehavior> restoreBehavior, IHasVisualOverride hasOverrides, bool inSelectedView)
        {
            ApplyEntityVisibilityTable(presentation.AttributeTable, table, objects, restoreBehavior, hasOverrides, inSelectedView);
        }

        /// <summary>
        /// Returns without any change when attTable is null, so no restore behavior runs either.
        /// table and objects are used without null checks, and each object must be castable to
        /// IEvaluation or the cast throws.
        /// </summary>
        public static void ApplyEntityVisibilityTable(IAttributeTable attTable, IDictionary<InstanceMonikerList, Dictionary<ObjectId, Nullable<bool>>> table, IList<IHasVisibility> objects, Nullable<RestoreVisibilityBehavior> restoreBehavior, IHasVisualOverride hasOverrides, bool inSelectedView)
        {
            if (attTable == null)
                return;
            // A null behavior is treated as Nothing, which leaves objects that have no table entry
            // at their current visibility.
            RestoreVisibilityBehavior restore = restoreBehavior.HasValue ? restoreBehavior.Value : RestoreVisibilityBehavior.Nothing;
            foreach (IHasVisibility hasVis in objects)
            {
                IList<IInstance> path;
                IEvaluation eval;
                // Splits the object into its instance path and master evaluation, giving the same
                // two keys GetEntityVisibilityTable records, so a captured table maps back onto
                // the same objects.
                Occurrence.GetPathAndMaster((IEvaluation)hasVis, out path, out eval);
                InstanceMonikerList im = InstanceMonikerList.Create(path);

                // A stored null value is passed through to VisibilityAttribute.Create unchanged.
                if (table.ContainsKey(im) && table[im].ContainsKey(eval.Definition.Id))
                    attTable.SetAttribute(hasVis, VisibilityAttribute.Create(table[im][eval.Definition.Id]));
                else if (restore != RestoreVisibilityBehavior.Nothing)
                {
                    // Only objects with no entry in the table reach here; currently visible ones
                    // are hidden, and inSelectedView chooses between the plain setter and the
                    // selected-view setter.
                    if (restore == RestoreVisibilityBehavior.HideObjectsInAddedViews)
                    {
                        if (AppearanceHelper.IsVisible(hasVis,hasOverrides))
                        {
                            if (!inSelectedView)
                                AppearanceHelper.SetVisible(hasVis, false, hasOverrides);//hide objects
                            else
                                AppearanceHelper.SetVisibleInSelectedView(hasVis, false, hasOverrides);
                        }
                    }
                    else
                    {
                        // Any other non-Nothing behavior handles objects that are currently hidden
                        // by passing null as the visibility value rather than true.
                        if (!AppearanceHelper.IsVisible(hasVis,hasOverrides))
                        {
                            if(!inSelectedView)
                                AppearanceHelper.SetVisible(hasVis, null, hasOverrides);//unhide objects
                            else
                                AppearanceHelper.SetVisibleInSelectedView(hasVis, null, hasOverrides);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records every object, including those with no visibility attribute, which are stored as
        /// null; for example, an object at path [A] whose master definition id is X and that has no
        /// attribute yields table[[A]][X] = null.
        /// </summary>
        public static IDictionary<InstanceMonikerList, Dictionary<ObjectId, Nullable<bool>>> GetEntityVisibilityTable(IPresentation presentation, IList<IHasVisibility> objects)
        {
            IAttributeTable attributes = presentation.DemandAttributeTable();
            IDictionary<InstanceMonikerList, Dictionary<ObjectId, Nullable<bool>>> visEntityMap = NamedViewDef.CreateInstanceMonikerTable();
            foreach (IHasVisibility hasVis in objects)
            {
                VisibilityAttribute visAtt = attributes.GetAttribute<VisibilityAttribute>(hasVis);
                IList<IInstance> path;
                IEvaluation eval;
                Occurrence.GetPathAndMaster((IEvaluation)hasVis, out path, out eval);
                if (visAtt == null)
                    NamedViewDef.SetAttributeNoBackup(visEntityMap, InstanceMonikerList.Create(path), eval.Definition.Id, null);
                else
                    NamedViewDef.SetAttributeNoBackup(visEntityMap, InstanceMonikerList.Create(path), eval.Definition.Id, visAtt.IsVisible);
            }
            return visEntityMap;
        }

        /// <summary>
        /// parent is required; the result is null when the parent has no presentation.
        /// storeEntityVisibility and storeEntityAppearance are each passed twice to the definition
        /// constructor.
        /// </summary>
        public static INamedView Create(IEvaluation parent, string name, Matrix matrix, bool isCustom, bool isAutoscale, bool storeEntityVisibility, bool storeEntityAppearance, Nullable<RestoreVisibilityBehavior> restoreBehavior, IList<IHasVisibility> visibilityObjects)
        {
            Argument.IsNotNull("parent", parent);
            IPresentation presentation = Presentation.GetPresentation(parent);
            if (presentation == null)
                return null;

            NamedViewDef definition = new NamedViewDef(parent.Definition, presentation, name, matrix, isCustom, isAutoscale, storeEntityVisibility, storeEntityAppearance, storeEntityVisibility, storeEntityAppearance, restoreBehavior, visibilityObjects);

            // Raised before the evaluation is fetched, so a subscriber runs while the new
            // definition exists but before the caller receives its view.
            LogNamedViewFirstEncountered();

            return definition.GetEvaluation(parent.Context);
        }

        /// <summary>
        /// Constructed with the evaluation context and the named view definition; all property
        /// storage is reached through Definition.
        /// </summary>
        protected internal NamedView(IEvalContext context, INamedViewDef def) : base(context, def)
        {
        }

        /// <summary>
        /// Resolves the moniker relative to the caller's context, whereas Moniker uses this view's
        /// own context.
        /// </summary>
        public IMoniker<INamedView> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<INamedView>(sourceContext);
        }

        public IMoniker<INamedView> Moniker
        {
            get { return base.GetMoniker<INamedView>(base.Context); }
        }

        public INamedViewDef Definition
        {
            get { return (INamedViewDef)base.Definition; }
        }

        /// <summary>
        /// Sealed so that every occurrence of a named view is a NamedViewOcc whose original is this
        /// view.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new NamedViewOcc(instance, this);
        }

        /// <summary>
        /// Each stored moniker list is resolved against this view's context, and lists that do not
        /// resolve to a path are skipped, so the result can hold fewer paths than the definition
        /// stores.
        /// </summary>
        public ICollection<IList<IInstance>> VisibilityPaths
        {
            get
            {
                LazyList<IList<IInstance>> list = new LazyList<IList<IInstance>>();
                IEvalContext context = base.Context;
                foreach (InstanceMonikerList monikerList in Definition.VisibilityPaths)
                {
                    IList<IInstance> path = monikerList.GetPath(context);
                    if(path != null)
                        list.Add(path);
                }

                return list.List;
            } 
        }

        /// <summary>
        /// Both paths are converted to moniker lists, so the definition matches entries by moniker
        /// rather than by instance reference.
        /// </summary>
        public void ReplacePath(IList<IInstance> oldPath, IList<IInstance> newPath)
        {
            Definition.ReplacePath(InstanceMonikerList.Create(oldPath), InstanceMonikerList.Create(newPath));
        }

        public static event EventHandler NamedViewFirstEncountered;

        /// <summary>
        /// The handler is copied to a local before the null check so the check and the call use the
        /// same delegate; the sender is null because the event is static.
        /// </summary>
        internal static void LogNamedViewFirstEncountered()
        {
            if (namedViewLogged)
                return;

            EventHandler handler = NamedViewFirstEncountered;
            if (handler != null)
            {
                handler(null, EventArgs.Empty);
                namedViewLogged = true;
            }
        }
        #region INamedView Members

        public Nullable<RestoreVisibilityBehavior> RestoreBehavior
        {
            get { return Definition.RestoreBehavior; }
            set { Definition.RestoreBehavior = value; }
        }

        /// <summary>
        /// Reports false for every named view without consulting the definition.
        /// </summary>
        public bool HasEntityAppearance
        {
            get { return false; }
        }

        /// <summary>
        /// True only when color, line style and line weight are all stored; any one missing makes
        /// it false.
        /// </summary>
        public bool HasLayerGraphics
        {
            get { return this.HasLayerColor && this.HasLayerLineStyle && this.HasLayerLineWeight; }
        }

        /// <summary>
        /// Derived from Matrix, which reads the definition.
        /// </summary>
        public bool HasMatrix
        {
            get { return (this.Matrix != null); }
        }

        public IList<string> LayerNamesList
        {
            get
            {
                return Definition.LayerNamesList;
            }
            set
            {
                Definition.LayerNamesList = value;
            }
        }

        public IList<bool> LayerVisibilityList
        {
            get
            {
                return Definition.LayerVisibilityList;
            }
            set
            {
                Definition.LayerVisibilityList = value;
            }
        }

        public bool HasLayerColor
        {
            get
            {
                return Definition.HasLayerColor;
            }
        }

        public IList<Color> LayerColorList
        {
            get
            {
                return Definition.LayerColorList;
            }
            set
            {
                Definition.LayerColorList = value;
            }
        }

        public bool HasLayerLineStyle
        {
            get
            {
                return Definition.HasLayerLineStyle;
            }
        }

        public IList<LineStyleId> LayerLineStyleList
        {
            get
            {
                return Definition.LayerLineStyleList;
            }
            set
            {
                Definition.LayerLineStyleList = value;
            }
        }

        public bool HasLayerLineWeight
        {
            get
            {
                return Definition.HasLayerLineWeight;
            }
        }

        public IList<LineWeight> LayerLineWeightList
        {
            get
            {
                return Definition.LayerLineWeightList;
            }
            set
            {
                Definition.LayerLineWeightList = value;
            }
        }

        public bool HasEntityVisibility
        {
            get
            {
                return Definition.HasEntityVisibility;
            }
        }

        public IDictionary<InstanceMonikerList, Dictionary<ObjectId, Nullable<bool>>> EntityVisibilityTable
        {
            get
            {
                return Definition.EntityVisibilityTable;
            }
            set
            {
                Definition.EntityVisibilityTable = value;
            }
        }

        public OblaLio.Geometry.Matrix Matrix
        {
            get
            {
                return Definition.Matrix;
            }
            set
            {
                Definition.Matrix = value;
            }
        }

        public bool IsCustom
        {
            get
            {
                return this.Definition.IsCustom;
            }
        }

        /// <summary>
        /// Standard, non-custom views return a localized name mapped from the stored invariant
        /// name; the setter is ignored for them, so only custom views can be renamed.
        /// </summary>
        public string Name
        {
            get
            {
                if (!this.IsCustom)
                    return GetStandardViewName(Definition.Name);
                return Definition.Name;
            }
            set
            {
                if (this.IsCustom)
                    Definition.Name = value;
            }
        }


        public int Shortcut
        {
            get
            {
                return Definition.Shortcut;
            }
            set
            {
                Definition.Shortcut = value;
            }
        }

        /// <summary>
        /// Always the raw stored name, unlike Name, which is localized for standard views.
        /// </summary>
        public string InvariantName
        {
            get
            {
                return Definition.Name;
            }
        }

        public bool AutoScale
        {
            get
            {
                return Definition.AutoScale;
            }
        }
        #endregion

        /// <summary>
        /// Matching uses string ==, so it is ordinal and case-sensitive: "Top" gives
        /// Resources.ViewTop, but "top" or any unlisted name gives the literal "Unknown".
        /// "PlanViewAtPoint" maps to ViewFlat.
        /// </summary>
        static string GetStandardViewName(string invariant)
        {
            if (invariant == "Isometric")
                return Resources.ViewIsometric;
            else if (invariant == "Top")
                return Resources.ViewTop;
            else if (invariant == "Bottom")
                return Resources.ViewBottom;
            else if (invariant == "Left")
                return Resources.ViewLeft;
            else if (invariant == "Right")
                return Resources.ViewRight;
            else if (invariant == "Trimetric")
                return Resources.ViewTrimetric;
            else if (invariant == "Front")
                return Resources.ViewFront;
            else if (invariant == "Back")
                return Resources.ViewBack;
            else if (invariant == "Home")
                return Resources.ViewHome;
            else if (invariant == "PlanView")
                return Resources.ViewPlan;
            else if (invariant == "PlanViewAtPoint")
                return Resources.ViewFlat;
            else
                return "Unknown";
        }
    }
}
