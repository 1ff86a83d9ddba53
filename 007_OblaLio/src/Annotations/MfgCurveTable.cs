/*
 * Evaluation-side object for a manufacturing curve table. Create builds a definition from a
 * parent, a curve list, a coordinate system and option flags, obtains that definition's evaluation
 * in the parent's context, and registers a caption for it in the structure tree. The curve list
 * and coordinate system are resolved lazily from the definition's monikers and cached in fields.
 * Update clears those caches so the next read resolves them again, and several getters call
 * CheckUpdate before reading. RecordUpdateState collects the update states of the coordinate
 * system and curves, and forces an Update as soon as one of them is not alive. Deleting any child
 * deletes the whole table.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Sketch;

namespace OblaLio.Annotations
{
    public class MfgCurveTable : Evaluation, IMfgCurveTable
    {
        public const ulong CurveId = 1UL;

        public const string MfgCurveTableChartDataSourceType = "MfgCurveTable";

        public static IMfgCurveTable Create(IEvaluation parent, List<ISketchCurve> mfgCurves, ICoordinateSystem mfgCurveCoordinateSystem, bool userSelectedOrder, bool createTableForMfg, bool useDiamAboutAxis, MfgCurveTableTurningAxis turningAxis, bool useIJKForArcCenter, bool useAbsIJKForArcCenter, string nodeNameInStrucTree = null)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("mfgCurveTableCurves", mfgCurves);
            Argument.IsNotNull("mfgCurveTableCoordinateSystem", mfgCurveCoordinateSystem);

            var def = new MfgCurveTableDef(parent.Definition, mfgCurves, mfgCurveCoordinateSystem, userSelectedOrder, createTableForMfg, useDiamAboutAxis, turningAxis, useIJKForArcCenter, useAbsIJKForArcCenter);

            // The as cast yields null when the definition's evaluation is of another type.
            var evaluation = def.GetEvaluation(parent.Context) as MfgCurveTable;

            // A caller-supplied name gets a Temporary caption. A null or empty name is replaced by
            // a generated MfgCurveTable name and gets a Demand caption instead.
            var captionType = CaptionType.Temporary;
            if (string.IsNullOrEmpty(nodeNameInStrucTree))
            {
                nodeNameInStrucTree = ObjectNameFactory.Instance.GetName(ObjectNameType.MfgCurveTable);
                captionType = CaptionType.Demand;
            }
               
            Caption.Demand(Presentation.GetPresentation(parent), evaluation, nodeNameInStrucTree, captionType);  // adding to structure tree

            return evaluation;
        }

        /// <summary>
        /// Protected internal, so other code obtains instances through Create, which asks the
        /// definition for its evaluation.
        /// </summary>
        protected internal MfgCurveTable(IEvalContext context, IMfgCurveTableDef def)
          : base(context, def)
        { }

    #region Fields

        /// <summary>
        /// Holds the last layer seen; the Layer getter refreshes it through LayerHelper on every
        /// read.
        /// </summary>
        private ILayer cachedLayer;

        private CachedDataStateInDefAndEvalAndDocManager cachedDataState;
        /// <summary>
        /// Null until Curves is first enumerated after construction or after Update.
        /// </summary>
        private List<ISketchCurve> mfgCurveTableCurves; // resolved from def
        /// <summary>
        /// Null until MfgCurveTableCoordinateSystem is read after construction or after Update.
        /// </summary>
        private ICoordinateSystem mfgCurveCoordinateSystem;
        /// <summary>
        /// Overwritten on every IsDegenerate read, so it only stores the most recent result.
        /// </summary>
        private bool? isDegenerate;
    #endregion Fields

    #region Methods

        /// <summary>
        /// Rebuilds the table under newParent from this table's curves, coordinate system and
        /// flags, then carries over layer, visibility, the copy mapping and custom attributes.
        /// </summary>
        public void Copy(IPart newParent, bool sameName = false, ICopyMappingTable mapTable = null)
        {
            ICaption originalCaption = CaptionHelper.GetCaption(this);
            // With sameName false, Names.GetCopyName derives the new name from this table's
            // caption name, checked against the captions of this table's presentation.
            string copyName = sameName ? originalCaption.Name : Names.GetCopyName(Presentation.GetPresentation(this).Captions, originalCaption.Name);

            // Create Mfg Curve Table Eval
            var copy = (MfgCurveTable)MfgCurveTable.Create(
                newParent,
                new List<ISketchCurve>(Curves),
                MfgCurveTableCoordinateSystem,
                UserSelectedOrder,
                CreateTableForMfg,
                UseDiamAboutAxis,
                (MfgCurveTableTurningAxis)TurningAxis,
                UseIJKForArcCenter,
                UseAbsIJKForArcCenter,
                copyName);

            // If Create returned no table, no layer, visibility, mapping or attributes are copied.
            if (copy == null)
                return;

            copy.Layer = Layer;
            AppearanceHelper.SetVisible(copy,
                AppearanceHelper.GetOverrideVisualProperties(this).IsVisible, null);

            // The mapping table is optional; when given, it records this table as the source of
            // the copy.
            if (mapTable != null)
                mapTable[this] = copy;
            CustomAttribute.CopyAll(this, copy);
        }

        /// <inheritdoc cref = "ITarget{T}" />
        public IMoniker<IMfgCurveTable> GetTargetMoniker(IEvalContext sourceContext)
        {
            // Builds the moniker in the caller's context rather than in this table's own Context.
            return GetMoniker<IMfgCurveTable>(sourceContext);
        }

        #endregion Methods

    #region Properties

        /// <inheritdoc cref = "BaseObj" />
        public IMoniker<IMfgCurveTable> Moniker
        {
            get
            {
                // The same moniker as GetTargetMoniker, but built in this table's own Context.
                return GetMoniker<IMfgCurveTable>(Context);
            }
        }

        /// <inheritdoc path = "/doc/usage-notes/node[@name='general-gets-create']/*" />
        public IMfgCurveTableDef Definition { get { return (IMfgCurveTableDef)base.Definition; } }

        public new IEvaluation Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        protected void CheckUpdate()
        {
            // Passes this table to the cached data state's CheckUpdate; every getter that reads
            // cached fields or definition-backed data calls this first.
            this.cachedDataState.CheckUpdate(this);
        }

        /// <see cref="Evaluation.RecordUpdateState" />
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            // Resolves from the definition's moniker rather than the cached field, so a stale
            // cache does not hide a deleted coordinate system.
            var mfgCurveTableCoordinateSys = Definition.MfgCurveTableCoordinateSystem.Resolve(Context);

            if (mfgCurveTableCoordinateSys.IsAlive())
                state.AddState(mfgCurveTableCoordinateSys.UpdateState);
            else
            {
                // A dead coordinate system clears the caches and returns without recording any
                // curve states.
                Update();
                return;
            }

            // Curves are resolved again here through EvalContext rather than read from the Curves
            // cache.
            var mfgCurveTableCurves = EvalContext.GetEvaluations(Context, Definition.Curves.Create()).CreateNonNull();
            foreach (var mfgCurveTableCurve in mfgCurveTableCurves)
            {
                if (mfgCurveTableCurve.IsAlive())
                    state.AddState(mfgCurveTableCurve.UpdateState);
                else
                {
                    // The first dead curve triggers Update and stops the loop; states already
                    // added for earlier curves stay recorded.
                    Update();
                    return;
                }
            }
        }

        /// <inheritdoc />
        public new void Update()
        {
            // Only the curve and coordinate system caches are cleared; cachedLayer and
            // isDegenerate are left as they are.
            base.Update();
            // Reset cached values
            this.mfgCurveTableCurves = null;
            this.mfgCurveCoordinateSystem = null;
        }

        /// <inheritdoc path = "/doc/usage-notes/node[@name='general-gets-create']/*" />
        public override IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", this);

            // Copies the base children into a new list, so the result can be changed without
            // touching the base collection.
            var children = new List<TChild>(base.GetChildren<TChild>());
            CheckUpdate();
            // No additional children currently need to be passed back to the structure tree

            return children;
        }

        /// <inheritdoc path = "/doc/usage-notes/node[@name='occurrence-gets']/*" />
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, or the cast throws.
            return new MfgCurveTableOcc((ITransformInstance)instance, this);
        }

        /// <inheritdoc path = "/doc/usage-notes/node[@name='general-hasLayer']/*" />
        public bool IsLayerReadOnly { get { return false; } }

        /// <inheritdoc />
        public ILayer Layer
        {
            set
            {
                // The early return only applies when the definition already has a layer id. With
                // an empty LayerId, the value is assigned even when it equals the current layer.
                if (!this.Definition.LayerId.IsEmpty && Layer == value)
                    return;

                cachedLayer = LayerHelper.AssignLayer(value, this);
            }

            get
            {
                // Every read refreshes the cached layer through LayerHelper before returning it.
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
        }

        /// <inheritdoc path = "/doc/usage-notes/node[@name='general-hasLayer']/*" />
        bool IHasLayer.IsLocked { get { return false; } set { } }

        /// <inheritdoc path = "/doc/usage-notes/node[@name='general-hasLayer']/*" />
        ILineStyle IHasLayer.LineStyle { get { return null; } set { } }

        /// <inheritdoc path = "/doc/usage-notes/node[@name='general-hasLayer']/*" />
        LineWeight IHasLayer.LineWeight { get { return LineWeight.None; } set { } }

        /// <inheritdoc />
        public IEnumerable<ISketchCurve> Curves
        {
            // Because this is an iterator, CheckUpdate and curve resolution run when the sequence
            // is enumerated, not when the property is read.
            get
            {
                CheckUpdate();

                if (mfgCurveTableCurves == null)
                {
                    mfgCurveTableCurves = new List<ISketchCurve>();
                    foreach (var curveMoniker in this.Definition.Curves)
                    {
                        ISketchCurve curve = curveMoniker.Resolve(Context);

                        // Monikers that resolve to curves that are not alive are skipped. For
                        // example, a definition with 3 monikers, one of whose curves is deleted,
                        // caches 2 curves.
                        if (curve.IsAlive())
                            mfgCurveTableCurves.Add(curve);
                    }

                }

                foreach (var mfgCurveTableCurve in mfgCurveTableCurves)
                    yield return mfgCurveTableCurve;
            }
        }

        /// <inheritdoc />
        public ICoordinateSystem MfgCurveTableCoordinateSystem
        {
            get
            {
                CheckUpdate();

                // A null result is not remembered as resolved, so the next read tries the moniker
                // again.
                if (mfgCurveCoordinateSystem is null)
                    mfgCurveCoordinateSystem = Definition.MfgCurveTableCoordinateSystem.Resolve(Context);

                return mfgCurveCoordinateSystem;
            }
        }

        /// <inheritdoc />
        public IEnumerable<IMfgCurveTableColumn> Columns
        {
            get
            {
                CheckUpdate();
                return this.Definition.Columns;
            }
        }

        /// <inheritdoc />
        public bool IsDegenerate
        {
            get
            {
                CheckUpdate();

                // Degenerate means the coordinate system is missing or deleted, or no live curve
                // remains. For example, 3 curve monikers that all point at deleted curves give an
                // empty Curves sequence, so the result is true.
                this.isDegenerate = (MfgCurveTableCoordinateSystem is null)
                    || MfgCurveTableCoordinateSystem.IsDeleted
                    || (Curves != null && Curves.Create().Length == 0);

                return this.isDegenerate.Value;
            }
        }

        /// <summary>
        /// Always true for this table.
        /// </summary>
        public bool HasOrigin { get { return true; } }

        /// <inheritdoc />
        public bool UserSelectedOrder { get { return this.Definition.UserSelectedOrder; } }

        /// <inheritdoc />
        public IMfgCurveTableRectangularCoordinateOrigin MfgCurveTableRectangularCoordinateOrigin
        {
            get
            {
                CheckUpdate();
                return this.Definition.MfgCurveTableRectangularCoordinateOrigin;
            }
        }

        /// <inheritdoc />
        public bool CreateTableForMfg { get { return this.Definition.CreateTableForMfg; } }

        /// <inheritdoc />
        public bool UseDiamAboutAxis { get { return this.Definition.UseDiamAboutAxis; } }


        /// <inheritdoc />
        public bool UseIJKForArcCenter { get { return this.Definition.UseIJKForArcCenter; } }

        /// <inheritdoc />
        public bool UseAbsIJKForArcCenter { get { return this.Definition.UseAbsIJKForArcCenter; } }

        /// <summary>
        /// Create receives a plain MfgCurveTableTurningAxis, while this property returns the
        /// definition's extensible enum; Copy casts it back.
        /// </summary>
        public ExtensibleEnum<MfgCurveTableTurningAxis> TurningAxis { get { return this.Definition.TurningAxis; } }

        #endregion Properties

        #region ChildDeletionHandler

        /// <summary>
        /// Deleting any child deletes the whole table, and returning true reports the deletion as
        /// handled.
        /// </summary>
        public bool HandleChildDeletion(IEvaluation child)
        {
            Delete();
            return true;
        }
        #endregion ChildDeletionHandler
    }
}
