using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Runs a table that maps each sketch curve (or a null key for curves with no original) to its
    /// replacement trimmed curves. Prepare, Apply and Complete run in that order. Entries that
    /// BodyChanges does not take become sketch curves. Complete then removes degenerate curves,
    /// adds constraints and undoes the snap-ignore additions.
    /// </summary>
    [Command(IsDynamic = true)]
    public class SketchCurveModificationCommand : ContextCommand, ICommand, ICommandReplayable, IHasCreatedOrModifiedCurves
    {
        #region ctor
        private readonly string commandName;
        /// <summary>
        /// When true, originals are kept and new curves are created beside them, with the copies
        /// recorded in curveCopyResults. When false, each original is reshaped into its first new
        /// curve, or deleted when it gets none.
        /// </summary>
        private readonly bool copy;
        /// <summary>
        /// Only stores its arguments; options may be null, which Complete treats as permission to
        /// apply dynamic constraints.
        /// </summary>
        public SketchCurveModificationCommand(IRootContext context, string name, SketchCommandType type, bool copy, ModifiedCurveTable curveTable, ISketchCurveModifiedOptions options = null)
            : base(context)
        {
            this._type = type;
            this.commandName = name;
            this.copy = copy;
            this.CurveTable = curveTable;
            this.options = options;
        }
        #endregion

        #region protected properties
        /// <summary>
        /// Resolved lazily and cached. It first asks for the context shared by the parents of the
        /// live, non-null curves in the table, then the native sketching context, and finally falls
        /// back to the root Context itself.
        /// </summary>
        protected IInteractionContext SketchingContext
        {
            get
            {
                if (cachedSketchingContext == null)
                {
                    // The Set removes duplicate parents, so several curves on one sketch
                    // contribute that sketch once.
                    Set<ISketchCurveContainer> set = new Set<ISketchCurveContainer>();
                    foreach (ISketchCurve sketchCurve in CurveTable.Keys)
                    {
                        if (sketchCurve != null && !sketchCurve.IsDeleted)
                            set.Add(sketchCurve.Parent);
                    }
                    cachedSketchingContext = NativeContextHelper.GetContext<IInteractionContext, ISketchCurveContainer>((IInteractionContext) Context, (IEnumerable<ISketchCurveContainer>) set);
                }
                if (cachedSketchingContext == null)
                    cachedSketchingContext = NativeContextHelper.GetNativeSketchingContext((IInteractionContext) Context);
                if (cachedSketchingContext == null)
                    cachedSketchingContext = Context;
                return cachedSketchingContext;
            }
        }
        private IInteractionContext cachedSketchingContext;
        #endregion

        #region ICommand Members
        public string Name
        {
            get { return this.commandName; }
        }

        /// <summary>
        /// A null key means some new curves have no original, so a sketch is demanded here before
        /// Apply needs one.
        /// </summary>
        public virtual void Prepare()
        {
            if (CurveTable.ContainsKey(null))
                SketchingContext.DemandSketch();
            foreach (KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>> keyValuePair in (IEnumerable<KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>>>) CurveTable)
            {
                // Only one-to-one replacements of a curve already below the minimum UI size are
                // recorded. Complete leaves these curves out of degenerate removal.
                if (keyValuePair.Key != null && keyValuePair.Value.Count == 1 && TrimmedCurve.IsBelowMinimumUISize(keyValuePair.Key.TrimmedCurve))
                    alreadyDegenerateCurves.Add(keyValuePair.Key);
            }
        }

        public virtual void OnApplying()
        {
        }

        /// <summary>
        /// Apply may run more than once on a replayable command, so each run starts by clearing
        /// every result collection. Entries whose original was deleted are skipped. The remaining
        /// entries go either to BodyChanges or through CreateCurves.
        /// </summary>
        public void Apply()
        {
            OnApplying();
            this.changedOrCreatedCurves.Clear();
            this.curveCopyResults.Clear();
            this._createdOrModifiedCurves.Clear();
            // The BodyChanges object is created with the sketching context's modification options
            // and gathers changes to body geometry for a single Apply at the end.
            BodyChanges bodyChanges = new BodyChanges(SketchingContext.ModificationOptions);
            // This must run before the loop, because it rewrites table entries that the loop then
            // reads.
            this.PreprocessGeometryChanges();
            foreach (KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>> keyValuePair in (IEnumerable<KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>>>)CurveTable)
            {
                if (keyValuePair.Key == null || !keyValuePair.Key.IsDeleted)
                {
                    IGeometryMapping pointMapping = null;
                    // A point mapping is looked up only for a real original. Null keys and curves
                    // without a mapping both pass null.
                    if (keyValuePair.Key != null && !CurveTable.PointMappings.TryGetValue(keyValuePair.Key, out pointMapping))
                        pointMapping = null;
                    // When TryAddChange declines the entry, it is treated as a plain sketch curve
                    // change and built through CreateCurves.
                    if (!bodyChanges.TryAddChange((KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>>) keyValuePair, pointMapping, (IEnumerable<ISketchCurve>) CurveTable.StartCurves.GetValues(keyValuePair.Key), (IEnumerable<ISketchCurve>) CurveTable.EndCurves.GetValues(keyValuePair.Key)))
                        this.CreateCurves(SketchingContext, keyValuePair.Key, keyValuePair.Value);
                }
            }
            // All gathered body changes are applied together, honouring the copy flag. A false
            // result aborts the command with an exception.
            if (!bodyChanges.Apply(this.copy))
                throw CommandException.Create(Resources.FailedToReplaceFaceGeometryException);
            this.Context.UpdateBlend(false);
        }

        /// <summary>
        /// Fitted or spline curves on non-section keys are widened to their full geometry when the
        /// trimmed interval covers the whole parameter range or has a span of zero. For example, a
        /// range span of 1.0 with an interval span of 1.0 becomes TrimmedCurve.Create(curve), while
        /// an interval span of 0.5 is left alone.
        /// </summary>
        private void PreprocessGeometryChanges()
        {
            // Edits go through the modifier from the using block rather than directly into the
            // table that WalkPairs is walking.
            using (MultiValueDictionaryModifier<ISketchCurve, ITrimmedCurve> modifier = CurveTable.GetModifier())
            {
                foreach (KeyValuePair<ISketchCurve, ITrimmedCurve> keyValuePair in CurveTable.WalkPairs())
                {
                    // Null trimmed values (removals) and section curves are never rewritten.
                    if ((keyValuePair.Key == null || !(keyValuePair.Key is ISectionCurve)) && (keyValuePair.Value != null))
                    {
                        double span = keyValuePair.Value.Interval.Span;
                        if (keyValuePair.Value.Parameterization.Type == ParamType.Fitted || keyValuePair.Value.IsGeometry<ISpline>())
                        {
                            if (span >= keyValuePair.Value.Parameterization.Range.Span || Accuracy.AngleIsZero(span))
                            {
                                // The entry is swapped under the same key, so a null key stays
                                // null.
                                modifier.Remove(keyValuePair.Key, keyValuePair.Value);
                                modifier.Add(keyValuePair.Key, TrimmedCurve.Create(keyValuePair.Value.Curve));
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Passed on to the mirror and constraint helpers in Complete and to the replay
        /// initializer.
        /// </summary>
        private readonly SketchCommandType _type;
        private ISketchCurveModifiedOptions options;

        public ModifiedCurveTable CurveTable { get; private set; }

        /// <summary>
        /// Keyed by each resulting sketch curve. Its keys are what DoModification and
        /// ApplyModification return, after Complete has pruned deleted curves.
        /// </summary>
        private readonly ModifiedCurveTable changedOrCreatedCurves = new ModifiedCurveTable();
        /// <summary>
        /// Curves added to the snap manager's ignore list during Apply, so Complete can remove them
        /// again.
        /// </summary>
        private readonly HashSet<IEvaluation> addedIgnoreCandidates = new HashSet<IEvaluation>();
        /// <summary>
        /// Brand-new curves with a DCM helper, collected in DoCreationActions for mirroring and
        /// constraint creation in Complete.
        /// </summary>
        private readonly HashSet<ISketchCurve> _createdDCMCurves = new HashSet<ISketchCurve>();
        private readonly HashSet<ISketchCurve> alreadyDegenerateCurves = new HashSet<ISketchCurve>();

        /// <summary>
        /// A hook called once per table entry before its curves are created. The base version does
        /// nothing.
        /// </summary>
        protected virtual void OnCreating(ISketchCurve original)
        {
        }

        /// <summary>
        /// Builds the curves for one original, lets the creation actions prune them, and records
        /// copies when copying. Each resulting curve is added to changedOrCreatedCurves. Curves
        /// that belong to the same native context as the sketching context are hidden from snapping
        /// until Complete.
        /// </summary>
        private void CreateCurves(IInteractionContext context, ISketchCurve original, ICollection<ITrimmedCurve> newCurves)
        {
            OnCreating(original);
            NullableKeyMultiValueDictionary<ISketchCurve, ISketchCurve> createdCurves = CreateOrCopyCurves(newCurves, original, this.copy, context, null);
            // This set is filled before DoCreationActions drops deleted curves, so it can include
            // curves those actions deleted.
            _createdOrModifiedCurves.AddRange(createdCurves.Values);
            this.DoCreationActions(createdCurves);
            foreach (KeyValuePair<ISketchCurve, ICollection<ISketchCurve>> keyValuePair in createdCurves)
            {
                // Copy results are recorded only for real originals in copy mode.
                if ((keyValuePair.Key != null) && copy)
                    this.curveCopyResults.AddRange(keyValuePair.Key, keyValuePair.Value);
                foreach (ISketchCurve key in keyValuePair.Value)
                {
                    this.changedOrCreatedCurves.Add(key, key.TrimmedCurve);
                    if (NativeContextHelper.GetContext<IInteractionContext>((IInteractionContext) Context, (IEvaluation) key) == context)
                    {
                        context.SnapManager.IgnoreObjects.Add((IEvaluation) key);
                        this.addedIgnoreCandidates.Add((IEvaluation) key);
                    }
                }
            }
        }

        /// <summary>
        /// Makes sketch curves of the new curves, keyed by the original (null for curves with no
        /// original). They take the original's sketch, layer and appearance, or else the context's
        /// sketch and current layer. Without copy the original itself takes the first new curve and
        /// is deleted when no curve is left for it; with copy it is left as it is. Null curves are
        /// skipped.
        /// </summary>
        public static NullableKeyMultiValueDictionary<ISketchCurve, ISketchCurve> CreateOrCopyCurves(ICollection<ITrimmedCurve> newCurves, ISketchCurve original, bool copy, IInteractionContext context, Action<ISketchCurve> postProcessAction)
        {
            NullableKeyMultiValueDictionary<ISketchCurve, ISketchCurve> results = new NullableKeyMultiValueDictionary<ISketchCurve, ISketchCurve>();
            // The style source is the original when there is one. Otherwise it is the context's
            // sketch, which DemandSketch supplies, together with the current layer.
            SketchCurveCreationInfo creationInfo = original != null
                ? new SketchCurveCreationInfo(original)
                : new SketchCurveCreationInfo(context.DemandSketch(), context.CurrentLayer);
            bool originalReused = false;
            foreach (ITrimmedCurve newCurve in newCurves)
            {
                if (newCurve == null)
                    continue;
                // Example: a non-copy original with two new curves takes the first one itself and
                // gets one created curve for the second, giving original → [original, created].
                if (original != null && !copy && !originalReused)
                {
                    original.TrimmedCurve = newCurve;
                    originalReused = true;
                    results.Add(original, original);
                    continue;
                }
                // CreateComplete may return null, and such results are not added.
                ISketchCurve created = SketchCurve.CreateComplete(creationInfo, newCurve, postProcessAction);
                if (created != null)
                    results.Add(original, created);
            }
            // This is reached with originalReused false when newCurves is empty or holds only
            // nulls.
            if (original != null && !copy && !originalReused)
                original.Delete();
            return results;
        }

        /// <summary>
        /// A per-original hook that receives the curves made for it and may delete some of them.
        /// The base version does nothing.
        /// </summary>
        protected virtual void CreationAction(ICollection<ISketchCurve> results)
        {
        }

        /// <summary>
        /// Curves deleted by CreationAction are gathered first and removed after the loop, so
        /// createdCurves is not changed while it is enumerated. Under the SuperSketcher licence,
        /// unless a sheet-metal sketch is being made, curves with a null key in a DCM container are
        /// then kept when their proxy has a DCM helper.
        /// </summary>
        protected virtual void DoCreationActions(NullableKeyMultiValueDictionary<ISketchCurve, ISketchCurve> createdCurves)
        {
            List<KeyValuePair<ISketchCurve, ISketchCurve>> keyValuePairList = new List<KeyValuePair<ISketchCurve, ISketchCurve>>();
            foreach (KeyValuePair<ISketchCurve, ICollection<ISketchCurve>> keyValuePair1 in createdCurves)
            {
                CreationAction(keyValuePair1.Value);
                foreach (ISketchCurve index in keyValuePair1.Value)
                {
                    if (index.IsDeleted)
                        keyValuePairList.Add(new KeyValuePair<ISketchCurve, ISketchCurve>(keyValuePair1.Key, index));
                }
            }
            foreach (KeyValuePair<ISketchCurve, ISketchCurve> keyValuePair in keyValuePairList)
                createdCurves.Remove(keyValuePair.Key, keyValuePair.Value);

            if (License.Instance.IsSuperSketcherEnabled && !Session.ApplicationContext.SuperSketchContext.ShouldCreateSheetMetalSketch)
            {
                foreach (var de1 in createdCurves)
                {
                    // Only curves with no original count as newly created for DCM handling.
                    if (de1.Key != null)
                        continue;

                    foreach (var value in de1.Value)
                    {
                        var container = value.Parent as IDCMSketchCurveContainer;
                        if (container == null)
                            continue;
                        // The datum is the parent of the curve's container.
                        var datum = (IDatum)((IEvaluation)value.Parent).Parent;
                        // A null proxy ends the check through ?. and the curve is not collected.
                        if (((ISketchCurveProxy)((IHasCurveProxy)value).CurveProxy(datum))?.DCMHelper != null)
                            _createdDCMCurves.Add(value);
                    }
                }
            }
        }
        /// <summary>
        /// Maps each original to its copies. It is filled only when copy is set.
        /// </summary>
        private readonly MultiValueDictionary<ISketchCurve, ISketchCurve> curveCopyResults = new MultiValueDictionary<ISketchCurve, ISketchCurve>();
        public IMultiValueDictionary<ISketchCurve, ISketchCurve> CurveCopyResults
        {
            get { return this.curveCopyResults; }
        }

        public virtual ICollection<ISketchCurve> ChangedOrCreatedCurves
        {
            get { return this.changedOrCreatedCurves.Keys; }
        }
        /// <summary>
        /// Being a HashSet, it holds a reused original only once.
        /// </summary>
        private readonly HashSet<ISketchCurve> _createdOrModifiedCurves = new HashSet<ISketchCurve>();
        public ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get { return _createdOrModifiedCurves; }
        }

        private ICollection<ISketchCurve> CreatedDCMCurves
        {
            get { return _createdDCMCurves; }
        }

        /// <summary>
        /// Degenerate curves are removed from the changed curves, leaving out those that were
        /// already degenerate. Constraint data returned by that removal is executed, and deleted
        /// curves are pruned from the results. The snap-ignore additions are undone. When every DCM
        /// curve survived, mirror, shape and dynamic constraints are added.
        /// </summary>
        public virtual void Complete()
        {
            // Works on a copy of the keys, so the table can be changed in the later loop without
            // disturbing this set.
            HashSet<ISketchCurve> src = new HashSet<ISketchCurve>((IEnumerable<ISketchCurve>) this.changedOrCreatedCurves.Keys);
            foreach (ISketchCurve curve in this.alreadyDegenerateCurves)
                src.Remove(curve);
            // Starting with an empty list keeps the Any check below valid when src is empty or the
            // helper is skipped.
            IList<DCMConstraintCreationData> constraintInfo = new List<DCMConstraintCreationData>();
            if (src.Count > 0)
            {
                // The removal also considers the non-generated curves in active sketches. Its
                // status text is reported only under the SuperSketcher licence, and is replaced by
                // the minimum-length message when any DCM curve was deleted.
                if (SketchModifyHelper.MorphSketchHelperRemoveDegen(src, SketchingContext.NonGeneratedCurvesInActiveSketches, out constraintInfo, out string body))
                {
                    if (License.Instance.IsSuperSketcherEnabled)
                    {
                        if (this.CreatedDCMCurves.Any<ISketchCurve>(p => p.IsDeleted))
                        {
                            Session.Current.StatusQueue.ReportStatus(Resources.BelowSuperSketchMinLength);
                        }
                        else
                        {
                            Session.Current.StatusQueue.ReportStatus(body);
                        }
                    }
                }
            }

            if (License.Instance.IsSuperSketcherEnabled && constraintInfo.Any())
            {
                foreach (var key in constraintInfo)
                {
                    // Invalid entries are skipped, and each valid one runs as its own constraint
                    // command.
                    if (!key.AreConstraintsValid())
                        continue;
                    CreateDCMConstraintsCommand.Execute(this.Context, this.Context.ActiveContext, key);
                }
            }

            // Prunes curves that were deleted by degenerate removal or constraints, so the public
            // result lists only live curves.
            foreach (ISketchCurve key in src)
            {
                if (key.IsDeleted)
                    this.changedOrCreatedCurves.RemoveKey(key);
            }
            foreach (IEvaluation addedIgnoreCandidate in this.addedIgnoreCandidates)
            {
                // Deleted curves are left in the ignore list untouched.
                if (!addedIgnoreCandidate.IsDeleted)
                    this.SketchingContext.SnapManager.IgnoreObjects.Remove(addedIgnoreCandidate);
            }

            // Runs only when at least one DCM curve was made and all of them are still alive and
            // pass IsDCubed. The datum comes from the first curve.
            if (!this._createdDCMCurves.IsEmpty<ISketchCurve>() && this._createdDCMCurves.All(p => !p.IsDeleted && SketchHelper.IsDCubed(p)))
            {
                IDatum datum = (IDatum)this._createdDCMCurves.First<ISketchCurve>().Parent.Parent;
                // The mirror is defined only when a SketchMirror selection bucket exists. The
                // bucket's contents are not used here.
                if (this.Context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out ICollection<IEvaluation> _))
                    DCMMirror.DefineMirror(Context, datum, _type, (ICollection<ISketchCurve>) CreatedDCMCurves);
                DCMDynamicConstraintHelper.CreateShapeSpecificDCMConstraints(_createdDCMCurves.ToArray<ISketchCurve>(), Context, SketchingContext, _type);
                if (options == null || options.ApplyDynamicConstraints)
                {
                    // Dynamic constraints link the new DCM curves to the other created or modified
                    // curves.
                    DCMDynamicConstraintHelper.CreateDynamicConstraints(this._createdDCMCurves.ToArray<ISketchCurve>(), this.CreatedOrModifiedCurves.Except<ISketchCurve>((IEnumerable<ISketchCurve>)this._createdDCMCurves).ToList<ISketchCurve>(), this.Context, this.SketchingContext);
                }
            }
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Builds a non-copy command, runs it through the session, and returns the curves that
        /// remain changed or created after Complete.
        /// </summary>
        public static ICollection<ISketchCurve> DoModification(IRootContext context, IInteractionContext currentContext, string commandName, SketchCommandType type, ModifiedCurveTable table, ISketchCurveModifiedOptions options = null)
        {
            SketchCurveModificationCommand modificationCommand = GetModificationCommand(currentContext, table, context, commandName, type, options);
            Session.Current.ExecuteCommand(modificationCommand);
            return modificationCommand.ChangedOrCreatedCurves;
        }

        public static SketchCurveModificationCommand GetModificationCommand(IInteractionContext currentContext, ModifiedCurveTable table, IRootContext rootContext, string commandName, SketchCommandType type, ISketchCurveModifiedOptions options = null)
        {
            // A SketchMirror selection is passed to SketchMirrorHelper.Filter along with the table
            // and the sketching plane before the command is built.
            if (currentContext.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out ICollection<IEvaluation> evaluations))
                SketchMirrorHelper.Filter(table, evaluations, currentContext.SketchingPlane);
            return new SketchCurveModificationCommand(rootContext, commandName, type, false, table, options);
        }

        /// <summary>
        /// Same as DoModification, but uses ApplyCommand and no options.
        /// </summary>
        public static ICollection<ISketchCurve> ApplyModification(IRootContext rootContext, IInteractionContext currentContext, string commandName, SketchCommandType type, ModifiedCurveTable table)
        {
            SketchCurveModificationCommand modificationCommand = GetModificationCommand(currentContext, table, rootContext, commandName, type);
            Session.Current.ApplyCommand(modificationCommand);
            return modificationCommand.ChangedOrCreatedCurves;
        }

        /// <summary>
        /// Builds a removal table in which a null trimmed curve marks a curve to remove.
        /// Non-generated SketchCurve instances are deleted at once, together with any polygon
        /// partners on a datum. Generated curves are only queued. Selected spline points are
        /// removed in one batch per spline.
        /// </summary>
        public static void DeleteSketchCurvesAndCurvePoints(IRootContext context, IEnumerable<ISketchCurve> curves, IEnumerable<ICurvePoint> curvePoints, SplineEditOptions spEditOpts = null)
        {
            ModifiedCurveTable table = new ModifiedCurveTable();
            foreach (ISketchCurve curve in curves)
            {
                if (!curve.IsDeleted)
                {
                    if (!curve.IsGeneratedCurve)
                    {
                        // A non-generated curve that is not a SketchCurve is skipped and never
                        // enters the table.
                        if (!(curve is SketchCurve))
                            continue;
                        if (curve.Parent.Parent is IDatum datum)
                        {
                            IList<ISketchCurve> polygonCurvesOnDelete = DCMSketchCurveProxyHelper.GetPolygonCurvesOnDelete(datum, curve);
                            foreach (ISketchCurve sketchCurve in (IEnumerable<ISketchCurve>) polygonCurvesOnDelete)
                            {
                                sketchCurve.Delete();
                                table.Add(sketchCurve, null);
                            }
                        }
                        curve.Delete();
                    }
                    table.Add(curve, null);
                }
            }
            // Gathers point indices per spline so that several points on one spline are removed by
            // a single RemoveSplinePoint call.
            MultiValueDictionary<ISketchCurve, int> multiValueDictionary = new MultiValueDictionary<ISketchCurve, int>();
            foreach (ICurvePoint curvePoint in curvePoints)
            {
                if (!curvePoint.IsDeleted)
                {
                    ISpline geometry = curvePoint.Parent.TrimmedCurve.GetGeometry<ISpline>();
                    int pointIndex;
                    bool hasPointIndex = TrimmedCurveEvaluationHelper.TryGetPointIndex(curvePoint.Evaluation, out pointIndex);
                    if (curvePoint.Parent is IUVSketchCurve && hasPointIndex)
                    {
                        // For a point on a UV curve, the crossing curve in the other direction at
                        // that index is queued. For example, index 2 on a U curve queues the V
                        // curve at 2, and the curve at its own implicit index is queued as well.
                        UorV uorV = (curvePoint.Parent as IUVSketchCurve).UorV == UorV.U ? UorV.V : UorV.U;
                        table.Add(((IUVCurveSketch)curvePoint.Parent.Parent).GetUVCurve(new Pair<UorV, int>(uorV, pointIndex)), null);
                        table.Add(((IUVCurveSketch)curvePoint.Parent.Parent).GetUVCurve((curvePoint.Parent as IUVSketchCurve).ImplicitEvalIndex), null);
                    }
                    else if (geometry == null)
                    {
                        // On a non-spline curve, end points are ignored. Any other point removes
                        // the whole curve: non-generated curves are deleted after their attributes
                        // are removed, and generated ones are queued.
                        if (!(curvePoint.Evaluation is EndPoint))
                        {
                            if (!curvePoint.Parent.IsGeneratedCurve)
                            {
                                Design.GetDesign(((IEvaluation)curvePoint.Parent).Context).RemoveAttributes(curvePoint.Parent);
                                curvePoint.Parent.Delete();
                            }
                            else
                                table.Add(curvePoint.Parent, null);
                        }
                    }
                    else if (hasPointIndex)
                        multiValueDictionary.Add(curvePoint.Parent, pointIndex);
                }
            }
            foreach (KeyValuePair<ISketchCurve, ICollection<int>> keyValuePair in multiValueDictionary)
            {
                ISpline geometry = keyValuePair.Key.TrimmedCurve.GetGeometry<ISpline>();
                if (geometry != null)
                {
                    // When RemoveSplinePoint returns null, that spline gets no table entry.
                    ITrimmedCurve trimmedCurve = SplineCurve.RemoveSplinePoint(geometry, keyValuePair.Value);
                    if (trimmedCurve != null)
                        table.Add(keyValuePair.Key, trimmedCurve);
                }
            }
            // With nothing queued, no command is created.
            if (table.KeyCount == 0)
                return;
            // Records each still-live key with its current trimmed curve. Only the DCM
            // knot-removal path uses it.
            ModifiedCurveTable curveTable = new ModifiedCurveTable();
            foreach (KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>> keyValuePair in table)
            {
                if (!keyValuePair.Key.IsDeleted)
                    curveTable.Add(keyValuePair.Key, keyValuePair.Key.TrimmedCurve);
            }
            SketchCurveModificationCommand modificationCommand = new SketchCurveModificationCommand(context, "Remove Spline", SketchCommandType.Spline, false, table, spEditOpts);
            // Without the SuperSketcher licence the command runs directly. Otherwise it is handed
            // to DCMSplineModificationHelper.RemoveKnot together with the current-geometry table.
            if (!License.Instance.IsSuperSketcherEnabled)
                Session.Current.ExecuteCommand(modificationCommand);
            else
                DCMSplineModificationHelper.RemoveKnot(curveTable, context, modificationCommand, spEditOpts);
        }

        /// <summary>
        /// Builds the replay initializer from this command's state and keeps it.
        /// GetExecutableCommand returns that stored initializer, which is null until this method
        /// has run.
        /// </summary>
        public IHasExecutableCommand StartExecutableCommand()
        {
            return _initializer = new SketchCurveModificationCommandInitializer(Context, _type, copy, CurveTable, options);
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return _initializer;
        }

        private SketchCurveModificationCommandInitializer _initializer;
    }
}
