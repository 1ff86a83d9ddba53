/*
 * Presents a composite cross-section as a paper-space annotation. Frame, size, layer, locking,
 * color and visibility values are passed through to the definition or to helper classes. It also
 * builds a drawable contour and two arrow stems from the section's composite segments. Geometry,
 * scales, the transform and detail settings are computed on first read and cached. Update and
 * CheckSessionUpdateState clear different subsets of these caches, and the note cache is
 * invalidated when the definition's update state id changes. Two implicit notes, indexed 0 and 1,
 * are the only children added here, and they carry the font and paragraph properties.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Geometry;
using System.Drawing;

namespace OblaLio
{
    public class PublishedCompositeCrossSection : CompositeCrossSection, IPublishedCompositeCrossSection
    {
        /// <summary>
        /// Starts true. CheckUpdateAndSuspend clears it while a cached getter runs, and
        /// RestoreCheckUpdate puts back the value it had before.
        /// </summary>
        bool doCheckUpdate = true;
        /// <summary>
        /// Definition update state id recorded the last time CheckUpdateNoteCache invalidated the
        /// notes. A differing id triggers the next invalidation.
        /// </summary>
        ObjectId updateStateAtLastCacheUpdate = ObjectId.Empty;
        /// <summary>
        /// Session state seen by the last CheckSessionUpdateState call. A different current state
        /// clears the box, contour, scale and transform caches.
        /// </summary>
        OblaLio.SessionCore.SessionUpdateState lastSessionUpdateState = OblaLio.SessionCore.SessionUpdateState.Empty;
        /// <summary>
        /// Arrow stem length before scaling. Data multiplies it by TransformToModelScale, so with a
        /// detail scale of 2 the stem is 8e-3 * 0.5 = 4e-3 in model units.
        /// </summary>
        private static double overallLength = 8e-3;
        /// <summary>
        /// Reads the base frame. The setter discards its value, so the frame can't be replaced
        /// through this property.
        /// </summary>
        public IFrame Frame
        {
            get
            {
                return base.Frame;
            }
            set { }
        }
        /// <summary>
        /// Read and written straight through to the definition, with no caching on this object.
        /// </summary>
        public virtual OblaLio.Annotations.IEvaluatedAnnotationFrame EvaluatedFrame
        {
            get
            {
                return Definition.EvaluatedFrame;
            }
            set
            {
                Definition.EvaluatedFrame = value;
            }
        }
        /// <summary>
        /// Last result of GetBoundingBox together with the matrix and extension it was computed
        /// for. Null forces a recompute, and both Update and CheckSessionUpdateState set it to
        /// null.
        /// </summary>
        Box? cachedBox;
        Matrix cachedBoxTransf;
        double cachedBoxExtension;
        /// <summary>
        /// Passes an extension of 0.0, so it shares the cache with any call that asks for no
        /// inflation.
        /// </summary>
        public override Box GetBoundingBox(Matrix transf)
        {
            return GetBoundingBox(transf, 0.0);
        }
        /// <summary>
        /// Unites the boxes of every body that the parent part walks, each under transf, then
        /// inflates the union by extension. Both checks run before the cache test so that a pending
        /// update or a changed session state has already cleared cachedBox. The cast throws if
        /// Parent is not an IPart.
        /// </summary>
        public Box GetBoundingBox(Matrix transf, double extension)
        {
            CheckUpdate();
            CheckSessionUpdateState();
            // The box is cached together with the matrix and extension it was computed for, and
            // is recomputed when either differs or an update clears the cache.
            if (!cachedBox.HasValue || !object.Equals(cachedBoxTransf, transf) || cachedBoxExtension != extension)
            {
                cachedBoxTransf = transf;
                cachedBoxExtension = extension;
                Box box = Box.Empty;
                foreach (INominalBody body in ((IPart)Parent).WalkAllBodies)
                    box += body.GetBoundingBox(transf);
                // Inflate is skipped for an empty union, so the cached value stays Box.Empty and
                // callers such as PlaneBox and Data can still detect it with IsEmpty.
                if (box.IsEmpty)
                {
                    cachedBox = box;
                }
                else
                {
                    cachedBox = box.Inflate(extension);
                }
            }
            return cachedBox.Value;
        }
        /// <summary>
        /// Same result as the uninflated bounding box, and it shares that cache entry.
        /// </summary>
        public Box GetSceneBox(Matrix transf)
        {
            return GetBoundingBox(transf);
        }
        /// <summary>
        /// Always the parameter origin (0, 0). The setter ignores its value.
        /// </summary>
        public ParamUV PlaneLocation
        {
            get
            {
                return new ParamUV(0, 0);
            }
            set { }
        }
        public void SetFrame(IFrame frame, double? selectionEps)
        {

        }
        /// <summary>
        /// Pass the value that CheckUpdateAndSuspend returned, from a finally block, so the flag is
        /// restored even when the getter throws.
        /// </summary>
        protected void RestoreCheckUpdate(bool old)
        {
            doCheckUpdate = old;
        }
        /// <summary>
        /// Runs CheckUpdate while the flag still holds its previous value, then clears the flag and
        /// returns that previous value. An outer call returns true and a nested call returns false,
        /// so only the outermost RestoreCheckUpdate sets the flag back to true.
        /// </summary>
        protected bool CheckUpdateAndSuspend()
        {
            bool oldValue = doCheckUpdate;
            CheckUpdate();
            doCheckUpdate = false;
            return oldValue;
        }
        /// <summary>
        /// Nothing is stored here: each read asks TransformToModel for its Inverse.
        /// </summary>
        public Matrix TransformFromModel
        {
            get
            {
                return TransformToModel.Inverse;
            }
        }
        /// <summary>
        /// Cached result of CreateTransformToModel. It is not serialized, and only
        /// CheckSessionUpdateState clears it, so Update leaves it in place.
        /// </summary>
        [NonSerialized]
        Matrix transformToFrame;
        /// <summary>
        /// Builds the matrix from TransformToModelScale and Frame on first use. The nested scale
        /// getter also calls CheckUpdateAndSuspend, finds the flag already cleared, and so leaves
        /// it cleared when it restores.
        /// </summary>
        public Matrix TransformToModel
        {
            get
            {
                bool checkUpdate = CheckUpdateAndSuspend();
                try
                {
                    if (transformToFrame == null)
                    {
                        transformToFrame = OblaLio.Annotations.Annotation.CreateTransformToModel(TransformToModelScale, Frame);
                    }
                    return transformToFrame;
                }
                finally
                {
                    RestoreCheckUpdate(checkUpdate);
                }
            }
        }
        /// <summary>
        /// Cached scale for TransformFromModelScale. It is cleared only by CheckSessionUpdateState,
        /// not by Update.
        /// </summary>
        double? modelScale;
        /// <summary>
        /// Falls back to 1.0 and takes Scale from the effective scaled detail settings when there
        /// are any. For example, a scale of 4 gives 4 here and 0.25 from TransformToModelScale. The
        /// 1.0 is written to the cache before the lookup, so it remains if no settings are found.
        /// </summary>
        public double TransformFromModelScale
        {
            get
            {
                bool checkUpdate = CheckUpdateAndSuspend();
                try
                {
                    if (!modelScale.HasValue)
                    {
                        modelScale = 1.0;
                        IScaledDetailSettings detailSettings = AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
                        if (detailSettings != null)
                            modelScale = detailSettings.Scale;
                    }
                    return modelScale.Value;
                }
                finally
                {
                    RestoreCheckUpdate(checkUpdate);
                }
            }
        }
        /// <summary>
        /// Reciprocal of TransformFromModelScale. A scale of 0 yields infinity, since double
        /// division does not throw.
        /// </summary>
        public double TransformToModelScale
        {
            get { return 1.0 / TransformFromModelScale; }
        }
        /// <summary>
        /// The definition stores the width unscaled: reading multiplies by TransformToModelScale
        /// and writing multiplies by TransformFromModelScale. With a scale of 2, a stored 10 reads
        /// as 5, and writing 5 stores 10.
        /// </summary>
        public virtual double Width
        {
            get
            {
                return this.Definition.Width * ((IAnnotation)this).TransformToModelScale;
            }
            set
            {
                this.Definition.Width = value * ((IAnnotation)this).TransformFromModelScale;
            }
        }
        /// <summary>
        /// Converted between model and definition units in the same way as Width.
        /// </summary>
        public virtual double Height
        {
            get
            {
                return this.Definition.Height * ((IAnnotation)this).TransformToModelScale;
            }
            set
            {
                this.Definition.Height = value * ((IAnnotation)this).TransformFromModelScale;
            }
        }
        public virtual void UpdateAnnotationLayout()
        {
            this.Definition.UpdateAnnotationLayout();
        }
        /// <summary>
        /// Yields no tags. The three TryEvaluate methods below return false with Point3D.Origin or
        /// Direction.Zero, consistent with there being no connect points.
        /// </summary>
        public IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
            get { yield break; }
        }
        public bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            point = Point3D.Origin;
            return false;
        }
        public bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            point = Point3D.Origin;
            return false;
        }
        public bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
        {
            direction = Direction.Zero;
            return false;
        }
        /// <summary>
        /// Unlike the evaluate methods, this one defers to
        /// LeaderHelper.TryGetSurfaceFinishDisambiguityTag, and its result depends only on the tag.
        /// </summary>
        public bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
        {
            return LeaderHelper.TryGetSurfaceFinishDisambiguityTag(tag, out disambiguationTag);
        }
        public void UpdateChildren()
        {
            OblaLio.Annotations.Annotation.RecursiveChildrenUpdate(this);
        }
        /// <summary>
        /// Fixed at Paper, and the setter discards its value. AnchorPosition below behaves the same
        /// way with MiddleCenter.
        /// </summary>
        public CosmeticSpaceType CosmeticSpace
        {
            get
            {
                return CosmeticSpaceType.Paper;
            }
            set { }
        }
        /// <summary>
        /// Always the shared empty collection, never a new list.
        /// </summary>
        public ICollection<ITrimmedCurve> TrimmedCurves
        {
            get
            {
                return Collections.EmptyCollection<ITrimmedCurve>.Default;
            }
        }
        public virtual AnchorPosition AnchorPosition
        {
            get
            {
                return AnchorPosition.MiddleCenter;
            }
            set { }
        }
        /// <summary>
        /// Kept on this evaluation rather than on the definition, unlike the line weight, color,
        /// visibility and locking values, which are all written to the definition.
        /// </summary>
        bool isSuppressed;
        public virtual bool IsSuppressed
        {
            get
            {
                return isSuppressed;
            }
            set
            {
                isSuppressed = value;
            }
        }
        /// <summary>
        /// The first live note among indices 0 and 1 supplies the whole-text font properties, and
        /// the other note's properties are merged into them through the ref parameter. With no live
        /// note the result is a new FontProperties, so the final check is true in every path.
        /// </summary>
        public bool TryGetFontProperties(out IFontProperties fontProperties)
        {
            fontProperties = null;
            foreach (int fieldIndex in PublishedCompositeCrossSection.NoteFields)
            {
                OblaLio.Annotations.INote note = GetNote(fieldIndex);
                if (note != null && !note.IsDeleted)
                {
                    if (fontProperties == null)
                    {
                        fontProperties = note.NoteText.WholeTextIFontProperties;
                    }
                    else
                    {
                        note.NoteText.MergeWholeTextIFontProperties(ref fontProperties);
                    }
                }
            }
            if (fontProperties == null)
                fontProperties = new FontProperties();

            return fontProperties != null;
        }
        public void SetFontProperties(IFontProperties fontProperties)
        {
            if (fontProperties == null)
                return;

            // Font size is cleared on a copy and applied to each note on its own, after the other
            // properties.
            var normalizedFontProperties = new FontProperties();
            // Working on a separate FontProperties object means that clearing FontSize below
            // leaves the caller's argument unchanged.
            normalizedFontProperties.SetFontProperties(fontProperties);
            double? fontSize = normalizedFontProperties.FontSize;
            if (normalizedFontProperties.FontSize != null)
                normalizedFontProperties.FontSize = null;
            foreach (int fieldIndex in PublishedCompositeCrossSection.NoteFields)
            {
                OblaLio.Annotations.INote note = GetNote(fieldIndex);
                if (note != null && !note.IsDeleted)
                {
                    note.NoteText.SetFontProperties(normalizedFontProperties);
                    // The size goes in a second call that carries only FontSize, for example 12,
                    // so each note receives the same size after its other properties.
                    if (fontSize != null)
                        note.NoteText.SetFontProperties(new FontProperties { FontSize = fontSize });
                }
            }
        }
        /// <summary>
        /// Same merge as TryGetFontProperties but with no fallback. It returns false when neither
        /// note exists or both are deleted.
        /// </summary>
        public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
        {
            paragraphProperties = null;

            foreach (int fieldIndex in PublishedCompositeCrossSection.NoteFields)
            {
                OblaLio.Annotations.INote note = GetNote(fieldIndex);
                if (note != null && !note.IsDeleted)
                {
                    if (paragraphProperties == null)
                    {
                        paragraphProperties = note.NoteText.WholeTextIParagraphProperties;
                    }
                    else
                    {
                        note.NoteText.MergeWholeTextIParagraphProperties(ref paragraphProperties);
                    }
                }
            }

            return paragraphProperties != null;
        }
        /// <summary>
        /// Null is ignored. Otherwise each live note receives the same properties object.
        /// </summary>
        public void SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
            if (paragraphProperties == null)
                return;

            foreach (int fieldIndex in PublishedCompositeCrossSection.NoteFields)
            {
                OblaLio.Annotations.INote note = GetNote(fieldIndex);
                if (note != null && !note.IsDeleted)
                {
                    note.NoteText.SetParagraphProperties(paragraphProperties);
                }
            }
        }
        /// <summary>
        /// The two note indices. GetNote accepts only these values, and the note cache keeps one
        /// child for each.
        /// </summary>
        private static IEnumerable<int> NoteFields
        {
            get
            {
                yield return 0;
                yield return 1;
            }
        }
        public void IncrementWidthFactor(double increment)
        {

        }
        public void Backup()
        {
            Definition.Backup();
        }
        public bool CanBeRotated
        {
            get
            {
                return false;
            }
        }
        public void Mirror()
        {

        }
        /// <summary>
        /// Each explicit moniker member resolves through GetMoniker with the interface as type
        /// argument. Moniker uses this object's own Context, and GetTargetMoniker uses the given
        /// source context. The IAnnotation members below follow the same pattern.
        /// </summary>
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get
            {
                return GetMoniker<IFramedEvaluation>(Context);
            }
        }
        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get
            {
                return GetMoniker<IFramedEvaluation>(Context);
            }
        }
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }
        /// <summary>
        /// Filled by SettingsScale. Neither Update nor CheckSessionUpdateState resets it, so it
        /// keeps its first value.
        /// </summary>
        double? cachedSettingsScale;
        /// <summary>
        /// Reads through the cached ScaledDetailSettings and returns 1.0 when there are no
        /// settings.
        /// </summary>
        double GetSettingsScale()
        {
            IScaledDetailSettings detailSettings = ScaledDetailSettings;
            if (detailSettings != null)
                return detailSettings.Scale;
            return 1.0;
        }
        /// <summary>
        /// Computed once between CheckUpdateAndSuspend and RestoreCheckUpdate, like the other
        /// cached getters.
        /// </summary>
        public double SettingsScale
        {
            get
            {
                bool checkUpdate = CheckUpdateAndSuspend();
                try
                {
                    if (!cachedSettingsScale.HasValue)
                    {
                        cachedSettingsScale = GetSettingsScale();
                    }
                    return cachedSettingsScale.Value;
                }
                finally
                {
                    RestoreCheckUpdate(checkUpdate);
                }
            }
        }
        /// <summary>
        /// Filled by SettingsLineStyleScale. Like cachedSettingsScale, it is not reset by Update or
        /// CheckSessionUpdateState.
        /// </summary>
        double? cachedSettingsLineStyleScale;
        /// <summary>
        /// Looks up the settings from the parent evaluation instead of from this annotation. The
        /// cast throws if Parent is not an IEvaluation.
        /// </summary>
        IScaledDetailSettings GetScaledDetailSettingsForLineStyle()
        {
            return DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>((IEvaluation)this.Parent);
        }
        /// <summary>
        /// Same fallback as GetSettingsScale: the settings' Scale, or 1.0 when there are none.
        /// </summary>
        double GetSettingsLineStyleScale()
        {
            IScaledDetailSettings detailSettings = GetScaledDetailSettingsForLineStyle();
            if (detailSettings != null)
                return detailSettings.Scale;
            return 1.0;
        }
        public double SettingsLineStyleScale
        {
            get
            {
                bool checkUpdate = CheckUpdateAndSuspend();
                try
                {
                    if (!cachedSettingsLineStyleScale.HasValue)
                    {
                        cachedSettingsLineStyleScale = GetSettingsLineStyleScale();
                    }
                    return cachedSettingsLineStyleScale.Value;
                }
                finally
                {
                    RestoreCheckUpdate(checkUpdate);
                }
            }
        }
        /// <summary>
        /// Prefers the effective object detail settings and falls back to the settings of Context.
        /// Unlike the explicit IObjectDetailSettings getter, it caches nothing.
        /// </summary>
        public IDetailSettings DetailSettings
        {
            get
            {
                IDetailSettings settings = AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>(this);
                if (settings == null)
                    settings = DetailSettingsHelper.GetSettings(Context);

                return settings;
            }
        }
        /// <summary>
        /// Both scaled-settings interface getters return the cached ScaledDetailSettings, so they
        /// give the same object.
        /// </summary>
        IScaledDetailSettings IHasScaledDetailSettings.DetailSettings
        {
            get
            {
                return this.ScaledDetailSettings;
            }
        }
        IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DetailSettings
        {
            get
            {
                return this.ScaledDetailSettings;
            }
        }
        IScaledDetailSettings GetScaledDetailSettings()
        {
            return AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
        }
        /// <summary>
        /// A separate flag is needed because the lookup can return null, and a null result must
        /// count as cached too.
        /// </summary>
        bool areCachedScaledDetailSettingCached;
        IScaledDetailSettings cachedScaledDetailSettings;
        /// <summary>
        /// Here null means "not read yet", so a lookup that returns null is repeated on every
        /// access.
        /// </summary>
        IObjectDetailSettings cachedObjectDetailSettings;
        /// <summary>
        /// Looked up once, between CheckUpdateAndSuspend and RestoreCheckUpdate. GetSettingsScale
        /// reads it.
        /// </summary>
        IScaledDetailSettings ScaledDetailSettings
        {
            get
            {
                bool checkUpdate = CheckUpdateAndSuspend();
                try
                {
                    if (!areCachedScaledDetailSettingCached)
                    {
                        this.cachedScaledDetailSettings = GetScaledDetailSettings();
                        this.areCachedScaledDetailSettingCached = true;
                    }
                    return this.cachedScaledDetailSettings;
                }
                finally
                {
                    RestoreCheckUpdate(checkUpdate);
                }
            }
        }
        /// <summary>
        /// Throws on every read. The IObjectDetailSettings version below does the same.
        /// </summary>
        public IScaledDetailSettings DemandSettings
        {
            get
            {
                throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation");
            }
        }
        IDetailSettings IHasDetailSettings.DetailSettings
        {
            get
            {
                return DetailSettings;
            }
        }
        IObjectDetailSettings GetObjectDetailSettings()
        {
            return AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>(this);
        }
        /// <summary>
        /// Runs CheckUpdate without suspending the flag, then keeps the first non-null result.
        /// Nothing in this class clears it afterwards.
        /// </summary>
        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings
        {
            get
            {
                CheckUpdate();
                if (this.cachedObjectDetailSettings == null)
                {
                    this.cachedObjectDetailSettings = GetObjectDetailSettings();
                }

                return this.cachedObjectDetailSettings;
            }
        }
        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings
        {
            get
            {
                throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation");
            }
        }
        public void ScaleViewSpaceValues(double scale, bool force)
        {
        }
        public bool AreViewSpaceValuesIndependent
        {
            get
            {
                return true;
            }
        }
        public bool Editable
        {
            get
            {
                return true;
            }
        }
        IMoniker<IAnnotation> IAnnotation.Moniker
        {
            get
            {
                return GetMoniker<IAnnotation>(Context);
            }
        }
        IMoniker<IAnnotation> IAnnotation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnnotation>(sourceContext);
        }
        IAnnotationDef IAnnotation.Definition
        {
            get
            {
                return Definition;
            }
        }
        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.Moniker
        {
            get
            {
                return GetMoniker<IAnnotation>(Context);
            }
        }
        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnnotation>(sourceContext);
        }
        public void Attach(IAnnotation slave)
        {
        }
        public void Detach(IAnnotation slave)
        {
        }
        /// <summary>
        /// This annotation never has a master, a master frame or slaves: these members return
        /// false, null or nothing, and Attach and Detach do nothing.
        /// </summary>
        public bool TryGetMaster(out IAnnotation master)
        {
            master = null;
            return false;
        }
        public IEnumerable<IAnnotation> Slaves
        {
            get { yield break; }
        }
        public bool TryGetFrameFromMaster(out IFrame frame)
        {
            frame = null;
            return false;
        }
        public void AdjustConnectionTag()
        {
        }
        /// <summary>
        /// Checks every argument except orientationMoniker for null, builds a new definition under
        /// the parent's definition, and returns that definition's evaluation in the parent's
        /// context. A null principalPlanarGeometry is reported under the name "cuttingPlane".
        /// </summary>
        public static IPublishedCompositeCrossSection Create(IEvaluation parent, IDerivedPlanarGeometry principalPlanarGeometry, IMoniker<ITransformInstance> orientationMoniker, ISectionSegment[] segments, string name)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("cuttingPlane", principalPlanarGeometry);
            Argument.IsNotNull("segments", segments);
            Argument.IsNotNull("name", name);
            PublishedCompositeCrossSectionDef def = new PublishedCompositeCrossSectionDef(parent.Definition, principalPlanarGeometry, orientationMoniker, segments, name);
            return def.GetEvaluation(parent.Context);
        }
        /// <summary>
        /// Creates the note cache with this object as its parent, so the cache can call back into
        /// CheckUpdateNoteCache.
        /// </summary>
        protected internal PublishedCompositeCrossSection(IEvalContext context, IPublishedCompositeCrossSectionDef def)
            : base(context, def)
        {
            noteCache = new PublishedCompositeCrossSectionNoteCache(this);
        }
        /// <summary>
        /// The instance must be an ITransformInstance, or the cast throws.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PublishedCompositeCrossSectionOcc((ITransformInstance)instance, this);
        }
        public IMoniker<IPublishedCompositeCrossSection> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPublishedCompositeCrossSection>(sourceContext);
        }
        public IMoniker<IPublishedCompositeCrossSection> Moniker
        {
            get
            {
                return GetMoniker<IPublishedCompositeCrossSection>(Context);
            }
        }
        /// <summary>
        /// Hides the base property and casts its value to the published definition interface.
        /// </summary>
        public IPublishedCompositeCrossSectionDef Definition
        {
            get
            {
                return (IPublishedCompositeCrossSectionDef)base.Definition;
            }
        }
        private readonly PublishedCompositeCrossSectionNoteCache noteCache;
        /// <summary>
        /// Invalidates the notes once for each change of the definition's update state id. A
        /// deleted object returns early, so its cache is left as it was.
        /// </summary>
        void CheckUpdateNoteCache()
        {
            if (IsDeleted)
                return;

            ObjectId updateStateCurrent = Definition.UpdateState;
            if (updateStateCurrent == updateStateAtLastCacheUpdate)
                return;

            noteCache.Invalidate();
            updateStateAtLastCacheUpdate = updateStateCurrent;
        }
        /// <summary>
        /// Returns null for any index other than 0 or 1. Otherwise it returns the first note that
        /// is not deleted and whose ImplicitEvalIndex equals the index, so a note that exists but
        /// is deleted yields null.
        /// </summary>
        public OblaLio.Annotations.IPublishedCompositeCrossSectionNote GetNote(int index)
        {
            if (index < 0 || index > 1)
                return null;

            foreach (OblaLio.Annotations.IPublishedCompositeCrossSectionNote note in noteCache.Children)
            {
                if (note.IsDeleted)
                    continue;
                if (note.ImplicitEvalIndex.Equals(index))
                {
                    return note;
                }
            }
            return null;
        }
        /// <summary>
        /// Refreshed through LayerHelper.GetUpdatedLayer on each Layer read, and replaced by the
        /// Layer setter.
        /// </summary>
        ILayer cachedLayer;
        /// <summary>
        /// Appends the cached notes after the base children when a note can be assigned to TChild,
        /// for example when TChild is the note interface or object. Otherwise, or when the cache
        /// holds no notes, the base list is returned unchanged. A deleted object throws.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", this);
            IList<TChild> children = base.GetChildren<TChild>();
            int noteCount = 0;
            bool includeNotes = typeof(TChild).IsAssignableFrom(typeof(OblaLio.Annotations.IPublishedCompositeCrossSectionNote));
            if (includeNotes)
            {
                noteCount += noteCache.Children.Length;
            }
            if (noteCount == 0)
                return children;

            TChild[] notes = new TChild[noteCount];
            int offset = 0;
            if (includeNotes)
            {
                noteCache.Children.CopyTo(notes, offset);
                offset += noteCache.Children.Length;
            }
            // Base children are passed first and the notes second.
            return Collections.CompoundList<TChild>.Create(children, notes);
        }
        public bool IsLayerReadOnly
        {
            get { return false; }
        }
        public ILayer Layer
        {
            get
            {
                this.cachedLayer = LayerHelper.GetUpdatedLayer(this.cachedLayer, this);
                return this.cachedLayer;
            }
            // Returns early when the definition already has a layer id and the current layer
            // equals value. The comparison reads the getter, which refreshes cachedLayer.
            // Otherwise the layer is assigned through LayerHelper and the result is pushed to
            // every child that has a layer.
            set
            {
                if (!this.Definition.LayerId.IsEmpty && Layer == value)
                    return;

                this.cachedLayer = LayerHelper.AssignLayer(value, this);
                foreach (IHasLayer child in this.GetChildren<IHasLayer>())
                    child.Layer = this.cachedLayer;
            }
        }
        /// <summary>
        /// Reading gives the effective locking, which can come from the layer, but writing sets
        /// only the definition's own IsLocked.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get { return ((IHasLocking)this).EffectiveLocking; }
            set { this.Definition.IsLocked = value; }
        }
        ILineStyle IHasLayer.LineStyle
        {
            get
            {
                return null;
            }
            set
            {

            }
        }
        /// <summary>
        /// Returns this object typed as the annotation interface, so the casts below dispatch
        /// through that interface.
        /// </summary>
        protected OblaLio.Annotations.IAnnotation IAnnotation
        {
            get { return this; }
        }
        /// <summary>
        /// Reading returns the effective weight and writing sets the override, both through
        /// interface casts on this object.
        /// </summary>
        public virtual LineWeight LineWeight
        {
            get
            {
                return ((IHasLineWeight)IAnnotation).EffectiveLineWeight;
            }
            set
            {
                ((IHasLineWeight)IAnnotation).OverrideLineWeight = value;
            }
        }
        /// <summary>
        /// A valid override wins. Otherwise the default line weight for the annotation type is
        /// taken from this object's detail settings.
        /// </summary>
        public virtual LineWeight EffectiveLineWeight
        {
            get
            {
                if (((IHasLineWeight)IAnnotation).OverrideLineWeight.IsValid)
                    return ((IHasLineWeight)IAnnotation).OverrideLineWeight;
                else
                    return LineWeight.GetDefaultLineweight(DetailSettingsHelper.GetSettings(this), UserDetailSettings.AnnotationType);
            }
        }
        public virtual bool IsReadOnly
        {
            get { return true; }
        }
        /// <summary>
        /// Stored on the definition. EffectiveLineWeight reads it through the interface to test
        /// IsValid.
        /// </summary>
        public virtual LineWeight OverrideLineWeight
        {
            get
            {
                return this.Definition.LineWeight;
            }
            set
            {
                this.Definition.LineWeight = value;
            }
        }
        public virtual Color? MasterOverrideColor
        {
            get
            {
                return Definition.MasterOverrideColor;
            }
            set
            {
                Definition.MasterOverrideColor = value;
            }
        }
        /// <summary>
        /// Both interface views share the private property below, which reads and writes the
        /// definition.
        /// </summary>
        bool? IHasModifiableMasterVisibility.MasterOverrideVisibility
        {
            get
            {
                return this.MasterOverrideVisibility;
            }
            set
            {
                this.MasterOverrideVisibility = value;
            }
        }
        bool? IHasMasterVisibility.MasterOverrideVisibility
        {
            get
            {
                return this.MasterOverrideVisibility;
            }
        }
        private bool? MasterOverrideVisibility
        {
            get
            {
                return this.Definition.MasterOverrideVisibility;
            }
            set
            {
                this.Definition.MasterOverrideVisibility = value;
            }
        }
        /// <summary>
        /// Reports Special linkage while giving no special parent: HasSpecialVisibilityParent is
        /// false and SpecialVisibilityParent is null.
        /// </summary>
        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            get { return VisibilityLinkageType.Special; }
        }
        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get { return false; }
        }
        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get { return null; }
        }
        bool? IHasLocking.OverrideLocking
        {
            get
            {
                return Definition.OverrideLocking;
            }
            set
            {
                Definition.OverrideLocking = value;
            }
        }
        /// <summary>
        /// Since &amp;&amp; binds tighter than ??, this reads isLocked ?? (Layer != null &amp;&amp;
        /// locked). A value set on the definition wins, the layer decides when that value is null,
        /// and with no layer the result is false.
        /// </summary>
        bool IHasLocking.EffectiveLocking
        {
            get
            {
                bool? isLocked = this.Definition.IsLocked;
                return isLocked ?? this.Layer != null && ((IHasLayer)this.Layer).IsLocked;
            }
        }
        /// <summary>
        /// No color determinant, and color is never set on one.
        /// </summary>
        IHasColor IHasLinkedColor.ColorDeterminant
        {
            get
            {
                return null;
            }
        }
        bool IHasLinkedColor.SetColorOnDeterminant
        {
            get
            {
                return false;
            }
        }
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }
        /// <summary>
        /// Both are cleared, together with cachedBox, by Update and by CheckSessionUpdateState.
        /// </summary>
        BoxUV? cachedPlaneBox;
        ContourData? data;
        /// <summary>
        /// Runs the base update, then drops the box, plane box, contour and note caches. The
        /// scales, transform and detail settings stay cached.
        /// </summary>
        public void Update()
        {
            base.Update();
            cachedBox = null;
            cachedPlaneBox = null;
            data = null;
            noteCache.Invalidate();
        }
        /// <summary>
        /// Returns without change when there is no section plane. Otherwise it ends with Update,
        /// which clears the cached geometry so it is rebuilt on next read.
        /// </summary>
        public override void Transform(Matrix transform)
        {
            IPlane plane = this.SectionPlane;
            if (plane == null)
            {
                return;
            }

            IPlane transformedPlane = plane.CreateTransformedCopy(transform);
            Matrix.CreateTransformToFrame(transformedPlane.Origin, transformedPlane.DirX, transformedPlane.DirY);
            Update();
        }
        /// <summary>
        /// Projects each corner of the identity bounding box onto the section plane, unites the
        /// parameters, and inflates the result with the datum plane display helper. An empty
        /// bounding box gives a fixed 0.1 by 0.1 box around parameter (0, 0) instead. SectionPlane
        /// must be set whenever there are bodies.
        /// </summary>
        public BoxUV PlaneBox
        {
            get
            {
                CheckUpdate();
                if (this.cachedPlaneBox == null)
                {
                    BoxUV extractBox = BoxUV.Empty;
                    var box = GetBoundingBox(Matrix.Identity);
                    if (!box.IsEmpty)
                    {
                        foreach (Point3D corner in box.Corners)
                        {
                            extractBox = BoxUV.Unite(extractBox, new BoxUV(SectionPlane.ProjectPoint(corner).Param));
                        }
                        extractBox = OblaLio.UserInterface.DatumPlaneDisplay.GetInflatedExtents(extractBox);
                    }
                    else
                    {
                        extractBox = new BoxUV(new Interval(-0.05, 0.05), new Interval(-0.05, 0.05));
                    }
                    this.cachedPlaneBox = extractBox;
                }
                return this.cachedPlaneBox.Value;
            }
        }
        /// <summary>
        /// On a change of session state, clears the two boxes, the model scale, the transform and
        /// the contour data. The note cache and the settings caches are left alone.
        /// </summary>
        public void CheckSessionUpdateState()
        {
            OblaLio.SessionCore.SessionUpdateState sessionUpdateState = OblaLio.UserInterface.Session.Current.CurrentSessionUpdateState;
            if (sessionUpdateState != this.lastSessionUpdateState)
            {
                this.lastSessionUpdateState = sessionUpdateState;
                this.cachedBox = null;
                this.cachedPlaneBox = null;
                this.modelScale = null;
                this.transformToFrame = null;
                this.data = null;
            }
        }
        /// <summary>
        /// Builds the contour once per cache lifetime. Each usable segment curve is copied twice,
        /// the two copies are moved along the profile plane's normal to two positions taken from
        /// the bounding box, and they are joined into a closed loop. The first and last segments
        /// must be lines, because they become the arrow stems. Every failure path caches
        /// ContourData.Empty, so the build is not retried until a cache reset.
        /// </summary>
        private ContourData Data
        {
            get
            {
                CheckUpdate();
                CheckSessionUpdateState();
                if (!this.data.HasValue)
                {

                    IPlane section = SectionPlane;
                    BoxUV extractBox = this.PlaneBox;
                    IPlane frame = ProfilePlane;

                    Box extractBound = GetBoundingBox(Matrix.Identity);
                    // With no bodies, a unit box around the origin is used, so the projection,
                    // center and precision below still have finite values.
                    if (extractBound.IsEmpty)
                        extractBound = new Box(-0.5, -0.5, -0.5, 0.5, 0.5, 0.5);
                    CompositeSegment[] compositeSegment = GetCompositeSegments(extractBound, section);
                    // If any required input is missing, or the plane box is empty, the empty
                    // contour is cached.
                    if (ParamLine == null || section == null || extractBox.IsEmpty || frame == null || compositeSegment == null || compositeSegment.Length < 1)
                    {
                        this.data = ContourData.Empty;
                        return this.data.Value;
                    }

                    Point3D center = extractBound.Center;

                    ILine taggerLine = new Line(center, frame.DirZ);

                    double sectionPosOnZ, planePosOnZ;
                    // Yields two positions along frame.DirZ. The translations built below move
                    // each curve's start point onto the normal line at these positions.
                    extractBound.GetProjection(center, frame.DirZ, out planePosOnZ, out sectionPosOnZ);
                    Point3D[] left = null, right = null;
                    IPlane leftPlane = null, rightPlane = null;
                    double displayWidth = PublishedCompositeCrossSection.overallLength * ((IAnnotation)this).TransformToModelScale;
                    // Extra parameter length added to the end rays: 0.01, or a fifth of the box
                    // diameter when that is smaller, for example 0.002 for a diameter of 0.01.
                    double precision = Math.Min(0.01, extractBound.Diameter / 5);
                    Collections.LazyList<Point3D[]> contour = new Collections.LazyList<Point3D[]>();
                    for (int i = 0; i < compositeSegment.Length; i++)
                    {
                        CompositeSegment segment = compositeSegment[i];
                        IPlane segmentPlane = segment.Plane;
                        ITrimmedCurve segmentCurveTrim = segment.Curve;
                        // A segment with no curve, or with a point curve, adds nothing to the
                        // contour. If it is the first or last segment, that side's arrow stays
                        // null and the result ends up empty.
                        if (segmentCurveTrim != null && segmentCurveTrim.GetCurve<IPointCurve>() == null)
                        {
                            ILine segmentLine = segmentCurveTrim.GetCurve<ILine>();
                            bool isLine = segmentLine != null;
                            // The first segment is rebuilt as a ray from its end point along the
                            // reversed direction, with parameters from 0 to max(0, secondPlane) +
                            // precision, for example 0 to 0.31 when secondPlane is 0.3.
                            if (i == 0)
                            {
                                if (!isLine)
                                {
                                    this.data = ContourData.Empty;
                                    return this.data.Value;
                                }
                                double secondSection, secondPlane;
                                extractBound.GetProjection(segmentCurveTrim.EndPoint, -segmentLine.Direction, out secondSection, out secondPlane);
                                segmentCurveTrim = TrimmedCurve.Create(new Line(segmentCurveTrim.EndPoint, -segmentLine.Direction), new Interval(0, Math.Max(0, secondPlane) + precision));
                            }
                            // The last segment is rebuilt from its start point forward. With a
                            // single segment both branches run, and the second begins at the start
                            // of the ray built by the first, which is the original end point.
                            if (i == compositeSegment.Length - 1)
                            {
                                if (!isLine)
                                {
                                    this.data = ContourData.Empty;
                                    return this.data.Value;
                                }
                                double secondSection, secondPlane;
                                extractBound.GetProjection(segmentCurveTrim.StartPoint, segmentLine.Direction, out secondSection, out secondPlane);
                                segmentCurveTrim = TrimmedCurve.Create(new Line(segmentCurveTrim.StartPoint, segmentLine.Direction), new Interval(0, Math.Max(0, secondPlane) + precision));
                            }
                            // Projecting center onto this normal line through the curve's start,
                            // then stepping by each position, gives the two targets. Each
                            // translation moves the start point onto its target.
                            ILine line = new Line(segmentCurveTrim.StartPoint, taggerLine.Direction);
                            Matrix sectionMatrix = Matrix.CreateTranslation((line.ProjectPoint(center).Point + line.Direction * sectionPosOnZ) - segmentCurveTrim.StartPoint);
                            Matrix planeMatrix = Matrix.CreateTranslation((line.ProjectPoint(center).Point + line.Direction * planePosOnZ) - segmentCurveTrim.StartPoint);
                            ITrimmedCurve sectionTrimmedCurve = TrimmedCurve.Create(segmentCurveTrim, sectionMatrix);
                            ITrimmedCurve planeTrimmedCurve = TrimmedCurve.Create(segmentCurveTrim, planeMatrix);
                            // Each arrow stem starts at the end of the plane-side copy and runs
                            // displayWidth against the segment plane's normal. Only the first and
                            // last segments set them.
                            if (i == 0 & isLine && segmentPlane != null)
                            {
                                left = new[] { planeTrimmedCurve.EndPoint, planeTrimmedCurve.EndPoint - displayWidth * segmentPlane.DirZ };
                                leftPlane = segmentPlane;
                            }
                            if (i == compositeSegment.Length - 1 & isLine && segmentPlane != null)
                            {
                                right = new[] { planeTrimmedCurve.EndPoint, planeTrimmedCurve.EndPoint - displayWidth * segmentPlane.DirZ };
                                rightPlane = segmentPlane;
                            }
                            // Each loop is the section copy forward, then the plane copy reversed,
                            // then the section copy's start point again to close it.
                            List<Point3D> segmentPoints = new List<Point3D>();

                            // Tessellation accuracy follows the graphics scene's current quality
                            // setting.
                            segmentPoints.AddRange(sectionTrimmedCurve.GetPolyline(new PolylineAccuracy(OblaLio.UserInterface.GraphicsSceneContext.TessellationQuality)));
                            segmentPoints.AddRange(Collections.Walk.InReverse<Point3D>(planeTrimmedCurve.GetPolyline(new PolylineAccuracy(OblaLio.UserInterface.GraphicsSceneContext.TessellationQuality))));
                            segmentPoints.Add(sectionTrimmedCurve.StartPoint);
                            contour.Add(segmentPoints.ToArray());
                        }
                    }
                    // All five parts must be set for a real result. Otherwise the empty contour is
                    // cached.
                    if (contour.Count < 1 || left == null || right == null || leftPlane == null || rightPlane == null)
                    {
                        this.data = ContourData.Empty;
                        return this.data.Value;
                    }
                    else
                    {
                        this.data = new ContourData
                        {
                            BoundaryPolyline = contour.ToArray(),
                            LeftArrowPt = left,
                            RightArrowPt = right,
                            LeftArrowPlane = leftPlane,
                            RightArrowPlane = rightPlane
                        };
                    }


                }
                return this.data.Value;
            }
        }
        /// <summary>
        /// IsEmpty is true when any of the five members is null, so a partly filled value counts as
        /// empty. Empty is the value with all five set to null.
        /// </summary>
        internal struct ContourData
        {
            internal bool IsEmpty
            {
                get { return BoundaryPolyline == null || LeftArrowPt == null || RightArrowPt == null || this.LeftArrowPlane == null || this.RightArrowPlane == null; }
            }
            internal Point3D[][] BoundaryPolyline { get; set; }
            internal Point3D[] LeftArrowPt { get; set; }
            internal Point3D[] RightArrowPt { get; set; }
            internal IPlane LeftArrowPlane { get; set; }
            internal IPlane RightArrowPlane { get; set; }

            internal static readonly ContourData Empty = new ContourData
            {
                BoundaryPolyline = null,
                LeftArrowPt = null,
                RightArrowPt = null,
                LeftArrowPlane=null,
                RightArrowPlane=null
            };
        }
        /// <summary>
        /// This getter and the boundary and arrow getters below read Data, which can rebuild the
        /// contour, and they return null whenever the result is empty.
        /// </summary>
        public IPlane LeftPlane
        {
            get
            {
                ContourData extractData = Data;
                if (extractData.IsEmpty)
                    return null;
                return extractData.LeftArrowPlane;
            }
        }
        public IPlane RightPlane
        {
            get
            {
                ContourData extractData = Data;
                if (extractData.IsEmpty)
                    return null;
                return extractData.RightArrowPlane;
            }
        }
        public Point3D[][] BoundaryPolyline
        {
            get
            {
                ContourData extractData = Data;
                if (extractData.IsEmpty)
                    return null;
                return extractData.BoundaryPolyline;
            }
        }
        /// <summary>
        /// Read from the detail settings on each access. It does not depend on the contour.
        /// </summary>
        public double ArrowSize
        {
            get
            {
                return DetailSettingsHelper.GetSettings(this).SectionLineArrowSize;
            }
        }
        public Point3D[] LeftArrow
        {
            get
            {
                ContourData extractData = Data;
                if (extractData.IsEmpty)
                    return null;
                return extractData.LeftArrowPt;
            }
        }
        public Point3D[] RightArrow
        {
            get
            {
                ContourData extractData = Data;
                if (extractData.IsEmpty)
                    return null;
                return extractData.RightArrowPt;
            }
        }
        /// <summary>
        /// Keeps one implicit note per index from NoteFields. CheckUpdateParent routes to the
        /// owner's CheckUpdateNoteCache, ChildDataEqual matches a note to an index through its
        /// ImplicitEvalIndex, and GetNewChild creates a note for an index that has none.
        /// </summary>
        class PublishedCompositeCrossSectionNoteCache : ImplicitChildCache<IPublishedCompositeCrossSection, OblaLio.Annotations.IPublishedCompositeCrossSectionNote, int>
        {
            public PublishedCompositeCrossSectionNoteCache(IPublishedCompositeCrossSection parent)
                : base(parent)
            {

            }
            /// <summary>
            /// The cast to the concrete class holds because this nested private class is only
            /// created by the owner's constructor, which passes itself.
            /// </summary>
            protected override void CheckUpdateParent(IPublishedCompositeCrossSection parent)
            {
                ((PublishedCompositeCrossSection)parent).CheckUpdateNoteCache();
            }

            protected override IEnumerable<int> GetChildData(IPublishedCompositeCrossSection publishedCompositeCrossSection)
            {
                return PublishedCompositeCrossSection.NoteFields;
            }

            protected override bool ChildDataEqual(OblaLio.Annotations.IPublishedCompositeCrossSectionNote child, int data)
            {
                return child.ImplicitEvalIndex.Equals(data);
            }

            protected override OblaLio.Annotations.IPublishedCompositeCrossSectionNote GetNewChild(IPublishedCompositeCrossSection publishedCompositeCrossSection, int data)
            {
                return new OblaLio.Annotations.PublishedCompositeCrossSectionNote(publishedCompositeCrossSection, data);
            }
        }
        /// <summary>
        /// Taken directly from the definition on each read.
        /// </summary>
        public OblaLio.Annotations.IText[] SectionTexts
        {
            get { return this.Definition.SectionTexts; }
        }
    }
}
