/*
 * Evaluates a published planar cross section and gives it annotation behaviour: a model-space
 * bounding box over the parent part's bodies, plane extents, a closed boundary outline and two
 * direction arrows, plus two lazily created notes at indices 0 and 1. Most derived values are
 * computed on first read and kept in nullable fields. Update and a change in the session update
 * state clear those fields, and the scale and frame getters run inside CheckUpdateAndSuspend and
 * RestoreCheckUpdate pairs. Reading BoundaryPolyline or an arrow runs CheckUpdate, then
 * CheckSessionUpdateState, then PlaneBox, which in turn uses the cached identity bounding box.
 * Layer, locking, line weight, colour and visibility are read from or written to the definition,
 * and a new section plane is stored only after it has been frozen and remapped into the root
 * master part context.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using OblaLio;
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Drawing;
    using OblaLio.Geometry;
    using OblaLio.SessionCore;
    using OblaLio.UserInterface;

    public class PublishedPlanarCrossSection : PlanarCrossSection, IPublishedPlanarCrossSection
    {
        /// <summary>
        /// Hides the base Frame so it can be exposed through the published interface; the setter
        /// discards its value, so the base frame always wins.
        /// </summary>
        new public IFrame Frame { get { return base.Frame; } set { } }

        /// <summary>
        /// Forwarded to the definition viewed as IAnnotationDef; the object keeps no copy of its
        /// own.
        /// </summary>
        public virtual IEvaluatedAnnotationFrame EvaluatedFrame
        {
            get { return (this.Definition as IAnnotationDef).EvaluatedFrame; }
            set { (this.Definition as IAnnotationDef).EvaluatedFrame = value; }
        }

        /// <summary>
        /// Delegates with zero extension, so an identity transform takes the cached path of the
        /// two-argument overload.
        /// </summary>
        public override Box GetBoundingBox(Matrix transf)
        {
            return (this.GetBoundingBox(transf, 0));
        }

        /// <summary>
        /// The union of the parent part's body boxes under transf, inflated by extension when not
        /// empty. Only the identity transform with zero extension is stored in cachedBox.
        /// </summary>
        public Box GetBoundingBox(Matrix transf, double extension)
        {
            base.CheckUpdate();
            // The box for the identity transform with no extension is computed once and reused
            // until Update or a session update state change clears cachedBox.
            bool useCache = extension == 0 && Matrix.Identity.Equals(transf);
            if (!useCache || !cachedBox.HasValue)
            {
                Box box = Box.Empty;
                // The parent is cast to IPart, so a parent of another type throws
                // InvalidCastException. Starting from Box.Empty, each body's box is united in with
                // +=.
                foreach (INominalBody body in ((IPart)this.Parent).WalkAllBodies)
                    box += body.GetBoundingBox(transf);
                // An empty box is kept as it is, without inflating it, so an empty part keeps
                // reporting IsEmpty.
                if (!box.IsEmpty)
                    box = box.Inflate(extension);
                // Non-cacheable requests return here, so they never overwrite the identity box.
                // For example, a first call with Identity stores the plain union, and a later call
                // with extension 0.1 inflates a fresh copy and leaves cachedBox as it was.
                if (!useCache)
                    return box;
                cachedBox = box;
            }
            return cachedBox.Value;
        }

        /// <summary>
        /// The scene box is the same union with no inflation, for any transform.
        /// </summary>
        public Box GetSceneBox(Matrix transf)
        {
            return this.GetBoundingBox(transf, 0);
        }

        /// <summary>
        /// Always reads back as (0, 0); the setter ignores its value.
        /// </summary>
        public ParamUV PlaneLocation
        {
            get
            {
                return new ParamUV(0, 0);
            }
            set
            {
            }
        }

        public void SetFrame(IFrame frame, double? selectionEps)
        {
        }

        /// <summary>
        /// Puts back the flag value returned by CheckUpdateAndSuspend; callers do this in a finally
        /// block so an exception cannot leave the flag cleared.
        /// </summary>
        protected void RestoreCheckUpdate(bool old)
        {
            this.doCheckUpdate = old;
        }

        /// <summary>
        /// Runs CheckUpdate first, then clears doCheckUpdate for the span of a cached computation
        /// and returns the previous value. Nested use restores correctly: when the TransformToModel
        /// getter calls TransformToModelScale, the inner call saves false and puts back false, and
        /// the outer call puts back the original value.
        /// </summary>
        protected bool CheckUpdateAndSuspend()
        {
            bool old = this.doCheckUpdate;
            this.CheckUpdate();
            this.doCheckUpdate = false;
            return old;
        }

        /// <summary>
        /// The inverse is computed again on every read; only the forward transform is cached.
        /// </summary>
        public Matrix TransformFromModel { get { return this.TransformToModel.Inverse; } }

        public Matrix TransformToModel
        {
            get
            {
                bool old = CheckUpdateAndSuspend();
                try
                {
                    // Built from TransformToModelScale and Frame on first use. Update leaves it in
                    // place; only CheckSessionUpdateState resets it to null.
                    if (transformToFrame == null)
                        transformToFrame = Annotation.CreateTransformToModel(this.TransformToModelScale, this.Frame);
                    return transformToFrame;
                }
                finally
                {
                    this.RestoreCheckUpdate(old);
                }
            }
        }

        /// <summary>
        /// The number of model units per page unit. It comes from the effective scaled detail
        /// settings, with 1 when none are found, and CheckSessionUpdateState clears it.
        /// </summary>
        public double TransformFromModelScale
        {
            get 
            {
                bool old = CheckUpdateAndSuspend();
                try
                {
                    if (!modelScale.HasValue)
                    {
                        // Set to 1 before the lookup, so a null settings result leaves a usable
                        // scale.
                        modelScale = 1;
                        IScaledDetailSettings settings = OblaLio.Annotations.AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>((IAnnotation)this);
                        if (settings != null)
                            modelScale = settings.Scale;
                    }
                    return modelScale.Value;
                }
                finally
                {
                    this.RestoreCheckUpdate(old);
                }
            }
        }

        /// <summary>
        /// The reciprocal of TransformFromModelScale; a settings scale of 4 gives 0.25 here.
        /// </summary>
        public double TransformToModelScale
        {
            get 
            {
                return 1 / this.TransformFromModelScale;
            }
        }

        /// <summary>
        /// The definition stores page-space size, which this converts with the scale. With a
        /// settings scale of 2, a stored width of 10 reads as 5, and writing 5 stores 10 again.
        /// </summary>
        public virtual double Width
        {
            get { return (this.Definition as IAnnotationDef).Width * this.TransformToModelScale; }
            set { (this.Definition as IAnnotationDef).Width = value * this.TransformFromModelScale; }
        }

        /// <summary>
        /// Converts the same way as Width, using the same pair of scale factors.
        /// </summary>
        public virtual double Height
        {
            get { return (this.Definition as IAnnotationDef).Height * this.TransformToModelScale; }
            set { (this.Definition as IAnnotationDef).Height = value * this.TransformFromModelScale; }
        }

        /// <summary>
        /// Delegates straight to the definition viewed as IAnnotationDef.
        /// </summary>
        public virtual void UpdateAnnotationLayout()
        {
            (this.Definition as IAnnotationDef).UpdateAnnotationLayout();
        }

        /// <summary>
        /// The cross section exposes no connection points, so this sequence is empty and the
        /// TryEvaluate methods below report failure.
        /// </summary>
        public IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
            get { yield break; }
        }

        /// <summary>
        /// Sets the origin and returns false for any tag.
        /// </summary>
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

        /// <summary>
        /// Sets Direction.Zero and returns false for any tag.
        /// </summary>
        public bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
        {
            direction = Direction.Zero;
            return false;
        }

        /// <summary>
        /// Unlike the evaluate methods, this one passes the tag to the shared leader helper instead
        /// of answering false directly.
        /// </summary>
        public bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
        {
            return LeaderHelper.TryGetSurfaceFinishDisambiguityTag(tag, out disambiguationTag);
        }

        /// <summary>
        /// Lets the shared annotation helper walk and update this object's children.
        /// </summary>
        public void UpdateChildren()
        {
            Annotation.RecursiveChildrenUpdate(this);
        }

        /// <summary>
        /// Always reads back as None; the setter ignores its value.
        /// </summary>
        public CosmeticSpaceType CosmeticSpace
        {
            get
            {
                return CosmeticSpaceType.None;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns a shared empty collection instead of allocating a new one.
        /// </summary>
        public ICollection<ITrimmedCurve> TrimmedCurves
        {
            get { return Collections.EmptyCollection<ITrimmedCurve>.Default; }
        }

        /// <summary>
        /// Always reads back as Base; the setter ignores its value.
        /// </summary>
        public virtual AnchorPosition AnchorPosition
        {
            get
            {
                return AnchorPosition.Base;
            }
            set
            {
            }
        }

        /// <summary>
        /// The only annotation flag here held in a field on the evaluation itself rather than on
        /// the definition.
        /// </summary>
        public virtual bool IsSuppressed
        {
            get
            {
                return this.isSuppressed;
            }
            set
            {
                this.isSuppressed = value;
            }
        }

        /// <summary>
        /// The two implicit note slots, 0 and 1. The note cache builds one child per value, and the
        /// font and paragraph methods visit notes in this order.
        /// </summary>
        static IEnumerable<int> NoteFields
        {
            get
            {
                yield return 0;
                yield return 1;
            }
        }

        /// <summary>
        /// Gets the font properties that are applied to the complete text of the annotation. A return value of false means that the annotation contains text with multiple, different font properties settings and cannot be represented in this context; in this case, an initialized font properties container is provided as output.
        /// </summary>
        /// <remarks>An annotation with zero text will return true.</remarks>
        public bool TryGetFontProperties(out IFontProperties fontProperties)
        {
            // The first live note supplies the starting properties, and each later live note
            // merges its own into that result through the ref argument.
            fontProperties = null;
            foreach (int field in NoteFields)
            {
                INote note = this.GetNote(field);
                if (note != null && !note.IsDeleted)
                {
                    if (fontProperties == null)
                        fontProperties = note.NoteText.WholeTextIFontProperties;
                    else
                        note.NoteText.MergeWholeTextIFontProperties(ref fontProperties);
                }
            }

            // When no live note exists, a new, empty FontProperties is handed out instead of null.
            if (fontProperties == null)
                fontProperties = new FontProperties();

            return fontProperties != null;
        }

        /// <summary>
        /// Sets the font properties for the complete text of the annotation. A null value has no effect.
        /// </summary>
        public void SetFontProperties(IFontProperties fontProperties)
        {
            if (fontProperties == null)
                return;

            // This is to workaround an issue in which setting font size overrides other overridden font properties.
            FontProperties workaround = new FontProperties();
            // Copies the caller's settings into a private container so the FontSize can be taken
            // out without changing the caller's object.
            workaround.SetFontProperties(fontProperties);
            // The size is held back here and applied on its own after the other properties. For
            // example, a request for bold at size 12 first sets bold on each note, then sets size
            // 12 in a second call.
            double? fontSize = workaround.FontSize;
            if (fontSize != null)
            {
                workaround.FontSize = null;
            }

            // Deleted notes and missing slots are skipped; each live note gets both calls in the
            // same order.
            foreach (int field in NoteFields)
            {
                INote note = this.GetNote(field);
                if (note != null && !note.IsDeleted)
                {
                    note.NoteText.SetFontProperties(workaround);
                    if (fontSize != null)
                    {
                        FontProperties sizeOnly = new FontProperties();
                        sizeOnly.FontSize = fontSize;
                        note.NoteText.SetFontProperties(sizeOnly);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the paragraph properties that are applied to the complete text of the annotation. A return value of false means that the annotation contains text with multiple, different paragraph properties settings and cannot be represented in this context; in this case, an initialized paragraph properties container is provided as output.
        /// </summary>
        /// <remarks>An annotation with zero text will return true.</remarks>
        public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
        {
            // No empty container is substituted here, so with no live note the output stays null.
            paragraphProperties = null;
            foreach (int field in NoteFields)
            {
                INote note = this.GetNote(field);
                if (note != null && !note.IsDeleted)
                {
                    // Same merge pattern as the font properties: the first live note seeds the
                    // value and later ones merge into it.
                    if (paragraphProperties == null)
                        paragraphProperties = note.NoteText.WholeTextIParagraphProperties;
                    else
                        note.NoteText.MergeWholeTextIParagraphProperties(ref paragraphProperties);
                }
            }
            return paragraphProperties != null;
        }

        /// <summary>
        /// Sets the paragraph properties for the complete text of the annotation. A null value has no effect.
        /// </summary>
        public void SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
            if (paragraphProperties == null)
                return;

            // The value is passed to each live note as given.
            foreach (int field in NoteFields)
            {
                // GetNote already filters deleted children, so the IsDeleted test is a second
                // guard against a deleted note.
                INote note = this.GetNote(field);
                if (note != null && !note.IsDeleted)
                    note.NoteText.SetParagraphProperties(paragraphProperties);
            }
        }

        public void IncrementWidthFactor(double increment)
        {
        }

        public void Backup()
        {
            (this.Definition as IAnnotationDef).Backup();
        }

        /// <summary>
        /// Fixed at false for this annotation type.
        /// </summary>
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

        public void Attach(IAnnotation slave)
        {
        }

        public void Detach(IAnnotation slave)
        {
        }

        /// <summary>
        /// The cross section takes no part in master and slave links, so there is never a master to
        /// report.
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

        #region IFramedEvaluation Members

        /// <summary>
        /// Each moniker member below resolves through GetMoniker with the requested interface type.
        /// Moniker uses this object's own Context, and GetTargetMoniker uses the context the caller
        /// passes in.
        /// </summary>
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return this.GetMoniker<IFramedEvaluation>(this.Context); }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        #endregion IFramedEvaluation Members 
        #region IHasMoniker<IFramedEvaluation> Members

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return this.GetMoniker<IFramedEvaluation>(this.Context); }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        #endregion IHasMoniker<IFramedEvaluation> Members

        /// <summary>
        /// Reads the scale from the cached scaled settings, or 1 when there are none.
        /// </summary>
        private double GetSettingsScale()
        {
            IScaledDetailSettings settings = this.ScaledDetailSettings as IScaledDetailSettings;
            if (settings != null)
                return settings.Scale;
            return 1;
        }

        /// <summary>
        /// Gets the order of magnitude of the annotation relative to the size of a page. This controls the relative sizes of various parts of the annotation.
        /// </summary>
        public double SettingsScale
        {
            get
            {
                // The result is stored in cachedSettingsScale on first read, and neither Update
                // nor CheckSessionUpdateState resets it.
                bool old = CheckUpdateAndSuspend();
                try
                {
                    if (!cachedSettingsScale.HasValue)
                        cachedSettingsScale = GetSettingsScale();
                    return cachedSettingsScale.Value;
                }
                finally
                {
                    this.RestoreCheckUpdate(old);
                }
            }
        }

        /// <summary>
        /// Looks up the settings from the parent rather than from this annotation, so any override
        /// held on the annotation is not used for the line style scale.
        /// </summary>
        private IScaledDetailSettings GetScaledDetailSettingsForLineStyle()
        {
            return DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this.Parent);
        }

        /// <summary>
        /// Falls back to 1 when the parent has no scaled settings.
        /// </summary>
        private double GetSettingsLineStyleScale()
        {
            IScaledDetailSettings settings = this.GetScaledDetailSettingsForLineStyle() as IScaledDetailSettings;
            if (settings != null)
                return settings.Scale;
            return 1;
        }

        /// <summary>
        /// Cached in cachedSettingsLineStyleScale on first read, with the same suspend and restore
        /// pattern as SettingsScale.
        /// </summary>
        public double SettingsLineStyleScale
        {
            get
            {
                bool old = CheckUpdateAndSuspend();
                try
                {
                    if (!cachedSettingsLineStyleScale.HasValue)
                        cachedSettingsLineStyleScale = GetSettingsLineStyleScale();
                    return cachedSettingsLineStyleScale.Value;
                }
                finally
                {
                    this.RestoreCheckUpdate(old);
                }
            }
        }

        public IDetailSettings DetailSettings
        {
            get
            {
                // Prefers object-level settings found for this annotation; when none are found, it
                // falls back to the settings of the evaluation context. Nothing is cached.
                IDetailSettings settings = OblaLio.Annotations.AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>(this);
                if (settings == null)
                    settings = DetailSettingsHelper.GetSettings(this.Context);
                return settings;
            }
        }

        /// <summary>
        /// Gets the effective detail settings for this annotation. Order of preference is to use the
        /// overridden settings if they exist, using the settings belonging to the nearest parent otherwise.
        /// This currently ignores any changes to the settings.
        /// </summary>
        IScaledDetailSettings IHasScaledDetailSettings.DetailSettings
        {
            get { return this.ScaledDetailSettings; }
        }

        IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DetailSettings
        {
            get { return this.ScaledDetailSettings; }
        }

        /// <summary>
        /// A direct, uncached lookup; ScaledDetailSettings below stores its result.
        /// </summary>
        private IScaledDetailSettings GetScaledDetailSettings()
        {
            return OblaLio.Annotations.AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
        }

        /// <summary>
        /// A separate boolean records that the lookup has run, because a null result is valid here
        /// and must not trigger a second lookup.
        /// </summary>
        private IScaledDetailSettings ScaledDetailSettings
        {
            get
            {
                bool old = CheckUpdateAndSuspend();
                try
                {
                    if (!this.areCachedScaledDetailSettingCached)
                    {
                        this.cachedScaledDetailSettings = this.GetScaledDetailSettings();
                        this.areCachedScaledDetailSettingCached = true;
                    }
                    return this.cachedScaledDetailSettings;
                }
                finally
                {
                    this.RestoreCheckUpdate(old);
                }
            }
        }

        /// <summary>
        /// Throws on every read; callers must use DetailSettings instead.
        /// </summary>
        public IScaledDetailSettings DemandSettings
        {
            get { throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation"); }
        }

        #region IHasDetailSettings Members

        IDetailSettings IHasDetailSettings.DetailSettings
        {
            get { return this.DetailSettings; }
        }

        #endregion IHasDetailSettings Members 
        #region IHasDetailSettings<IObjectDetailSettings> Members

        /// <summary>
        /// The uncached lookup behind the explicit IObjectDetailSettings property.
        /// </summary>
        private IObjectDetailSettings GetObjectDetailSettings()
        {
            return OblaLio.Annotations.AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>(this);
        }

        /// <summary>
        /// Gets the effective detail settings for this annotation. Order of preference is to use the
        /// overridden settings if they exist, using the settings belonging to the nearest parent otherwise.
        /// This currently ignores any changes to the settings.
        /// </summary>
        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings
        {
            get
            {
                CheckUpdate();
                // The null test is the cache marker here, so a lookup that returns null runs again
                // on each read.
                if (this.cachedObjectDetailSettings == null)
                    this.cachedObjectDetailSettings = this.GetObjectDetailSettings();
                return this.cachedObjectDetailSettings;
            }
        }

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings
        {
            get { throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation"); }
        }

        #endregion IHasDetailSettings<IObjectDetailSettings> Members

        public void ScaleViewSpaceValues(double scale, bool force)
        {
        }

        /// <summary>
        /// Fixed answers: view-space values count as independent, and the annotation counts as
        /// editable.
        /// </summary>
        public bool AreViewSpaceValuesIndependent { get { return true; } }

        public bool Editable { get { return true; } }

        #region IAnnotation Members

        /// <summary>
        /// The IAnnotation and IHasMoniker members below all resolve through
        /// GetMoniker&lt;IAnnotation&gt;, in this object's context or in a given source context.
        /// </summary>
        IMoniker<IAnnotation> IAnnotation.Moniker
        {
            get { return this.GetMoniker<IAnnotation>(this.Context); }
        }

        IMoniker<IAnnotation> IAnnotation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IAnnotation>(sourceContext);
        }

        /// <summary>
        /// Gives the definition as IAnnotationDef, or null if the definition does not implement it.
        /// </summary>
        IAnnotationDef IAnnotation.Definition
        {
            get { return this.Definition as IAnnotationDef; }
        }

        #endregion IAnnotation Members 
        #region IHasMoniker<IAnnotation> Members

        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.Moniker
        {
            get { return this.GetMoniker<IAnnotation>(this.Context); }
        }

        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IAnnotation>(sourceContext);
        }

        #endregion IHasMoniker<IAnnotation> Members

        /// <summary>
        /// Rejects null arguments, builds a new definition under the parent's definition, and
        /// returns that definition's evaluation in the parent's context.
        /// </summary>
        public static IPublishedPlanarCrossSection Create(IEvaluation parent, IDerivedPlanarGeometry cuttingPlane, string name)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("cuttingPlane", cuttingPlane);
            Argument.IsNotNull("name", name);
            PublishedPlanarCrossSectionDef definition = new PublishedPlanarCrossSectionDef(parent.Definition, cuttingPlane, name);
            return definition.GetEvaluation(parent.Context);
        }

        /// <summary>
        /// Creates and holds notes 0 and 1 on demand; it is built in the constructor and
        /// invalidated by Update and by CheckUpdateNoteCache.
        /// </summary>
        private PublishedPlanarCrossSectionNoteCache noteCache;

        /// <summary>
        /// Cleared only while CheckUpdateAndSuspend is computing a cached value, and put back
        /// afterwards by RestoreCheckUpdate.
        /// </summary>
        bool doCheckUpdate = true;
        /// <summary>
        /// The definition update state seen at the last note cache check. Starting at Empty means
        /// the first check invalidates unless the definition also reports Empty.
        /// </summary>
        ObjectId updateStateAtLastCacheUpdate = ObjectId.Empty;

        private bool isSuppressed;
        /// <summary>
        /// Lazily computed scale values; null means not yet computed.
        /// </summary>
        private double? cachedSettingsScale;
        private double? cachedSettingsLineStyleScale;
        /// <summary>
        /// Records that cachedScaledDetailSettings has been filled, which may include a null
        /// result.
        /// </summary>
        private bool areCachedScaledDetailSettingCached;
        private IScaledDetailSettings cachedScaledDetailSettings;
        /// <summary>
        /// Null here means either not yet computed or computed as null, so it is looked up again in
        /// both cases.
        /// </summary>
        private IObjectDetailSettings cachedObjectDetailSettings;

        /// <summary>
        /// The note cache is bound to this instance, so its parent-check callback can reach
        /// CheckUpdateNoteCache.
        /// </summary>
        protected internal PublishedPlanarCrossSection(IEvalContext context, IPublishedPlanarCrossSectionDef def)
            : base(context, def)
        {
            this.noteCache = new PublishedPlanarCrossSectionNoteCache(this);
        }

        /// <summary>
        /// The instance is cast to ITransformInstance, so an instance of any other kind throws
        /// InvalidCastException.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PublishedPlanarCrossSectionOcc((ITransformInstance)instance, this);
        }

        #region IMoniker<IPublishedPlanarCrossSection> Members
        /// <summary>
        /// Moniker members for the published interface itself, with the same context rules as the
        /// other moniker pairs.
        /// </summary>
        public IMoniker<IPublishedPlanarCrossSection> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPublishedPlanarCrossSection>(sourceContext);
        }

        public IMoniker<IPublishedPlanarCrossSection> Moniker
        {
            get { return this.GetMoniker<IPublishedPlanarCrossSection>(this.Context); }
        }
        #endregion

        /// <summary>
        /// Hides the base Definition with the published definition type; the cast throws if the
        /// base holds another kind of definition.
        /// </summary>
        new public IPublishedPlanarCrossSectionDef Definition
        {
            get { return (IPublishedPlanarCrossSectionDef)base.Definition; }
        }

        /// <summary>
        /// Invalidates the note cache when the definition's update state differs from the one last
        /// seen. For example, if the state is A at the first read and B later, the second read
        /// invalidates and stores B. A deleted object is left untouched.
        /// </summary>
        void CheckUpdateNoteCache()
        {
            if (IsDeleted) return;
            ObjectId updateState = this.Definition.UpdateState;
            if (updateState == updateStateAtLastCacheUpdate) return;
            this.noteCache.Invalidate();
            this.updateStateAtLastCacheUpdate = updateState;
        }

        /// <summary>
        /// Accepts only 0 and 1, the values NoteFields yields; any other index returns null before
        /// the cache is touched.
        /// </summary>
        public IPublishedPlanarCrossSectionNote GetNote(int index)
        {
            if (index < 0 || index > 1)
            {
                return null;
            }
            // Reading Children lets the cache run its parent check first, so notes are refreshed
            // after definition changes. The first live child with a matching index wins.
            foreach (var child in this.noteCache.Children)
            {
                if (child.IsDeleted)
                {
                    continue;
                }
                if (child.ImplicitEvalIndex.Equals(index))
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the note children after the base children, but only when TChild can hold
        /// IPublishedPlanarCrossSectionNote.
        /// </summary>
        override public IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", this);

            var baseChildren = base.GetChildren<TChild>();

            int numNewChildren = 0;
            // The test is on TChild's side, so asking for object or for a note base interface
            // includes the notes. Asking for an unrelated type returns the base list unchanged.
            var typeSatisfiestPublishedPlanarCrossSectionNote = 
                (typeof(TChild).IsAssignableFrom(typeof(IPublishedPlanarCrossSectionNote)));
            if (typeSatisfiestPublishedPlanarCrossSectionNote)
                numNewChildren += this.noteCache.Children.Length;

            if (numNewChildren == 0)
            {
                return baseChildren;
            }

            TChild[] newChildren = new TChild[numNewChildren];
            int currIndex = 0;

            if (typeSatisfiestPublishedPlanarCrossSectionNote)
            {
                this.noteCache.Children.CopyTo(newChildren, currIndex);
                currIndex += this.noteCache.Children.Length;
            }
            // The notes come after the base children in one combined list; the base list itself is
            // not copied into the new array.
            return CompoundList<TChild>.Create(baseChildren, newChildren);
        }

        #region IHasLayer Members

        public bool IsLayerReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Each read refreshes cachedLayer through the layer helper and hands back the refreshed
        /// value.
        /// </summary>
        public ILayer Layer
        {
            get
            {
                this.cachedLayer = LayerHelper.GetUpdatedLayer(this.cachedLayer, this);
                return this.cachedLayer;
            }
            set
            {
                // Skips the write when a layer id is already stored and the current layer equals
                // the new one. Reading this.Layer here also refreshes cachedLayer.
                if (!Definition.LayerId.IsEmpty && this.Layer == value) return;

                this.cachedLayer = LayerHelper.AssignLayer(value, this);

                // Children that have layers, including the notes, are set to the same layer so the
                // whole section moves as one.
                foreach (IHasLayer child in this.GetChildren<IHasLayer>())
                    child.Layer = this.cachedLayer;
            }
        }

        /// <summary>
        /// Writes go to the definition's IsLocked, while reads go through EffectiveLocking, which
        /// may fall back to the layer.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            set
            {
                this.Definition.IsLocked = value;
            }
            get { return ((IHasLocking)this).EffectiveLocking; }
        }

        /// <summary>
        /// Reads null and ignores writes; the line style is not kept at this level.
        /// </summary>
        ILineStyle IHasLayer.LineStyle
        {
            get { return null; }
            set { }
        }
        #endregion IHasLayer Members

        /// <summary>
        /// Returns this typed as IAnnotation, so the line weight members can cast it to
        /// IHasLineWeight and reach the interface members.
        /// </summary>
        protected IAnnotation IAnnotation { get { return this; } }

        /// <summary>
        /// Line weight information used by the line.
        /// </summary>
        public virtual LineWeight LineWeight
        {
            // Reads give the effective weight, while writes set the override on the definition
            // through OverrideLineWeight.
            get { return ((IHasLineWeight)this.IAnnotation).EffectiveLineWeight; }
            set { ((IHasLineWeight)this.IAnnotation).OverrideLineWeight = value; }
        }

        /// <summary>
        /// The line weight that is used when rendering the line.
        /// </summary>
        public virtual LineWeight EffectiveLineWeight
        {
            get
            {
                // A valid override wins. Otherwise the default weight for the annotation type is
                // taken from this object's detail settings.
                if (((IHasLineWeight)this.IAnnotation).OverrideLineWeight.IsValid)
                {
                    return ((IHasLineWeight)this.IAnnotation).OverrideLineWeight;
                }
                else
                {
                    return LineWeight.GetDefaultLineweight(DetailSettingsHelper.GetSettings(this), UserDetailSettings.AnnotationType);
                }
            }
        }

        /// <summary>
        /// Fixed at true for this annotation type.
        /// </summary>
        public virtual bool IsReadOnly { get { return true; } }

        #region IHasModifiableLineWeight Members

        /// <summary>
        /// Stored on the definition, so it persists with the definition and not with this
        /// evaluation.
        /// </summary>
        public virtual LineWeight OverrideLineWeight
        {
            get { return this.Definition.LineWeight; }
            set { this.Definition.LineWeight = value; }
        }

        #endregion IHasModifiableLineWeight Members

        #region IHasModifiableMasterColor Members
        /// <summary>
        /// Stored on the definition, like the line weight override.
        /// </summary>
        public virtual Color? MasterOverrideColor
        {
            get { return this.Definition.MasterOverrideColor; }
            set { this.Definition.MasterOverrideColor = value; }
        }
        #endregion

        #region IHasModifiableMasterVisibility Members
        /// <summary>
        /// Both visibility interfaces route through the private MasterOverrideVisibility property
        /// to the definition.
        /// </summary>
        bool? IHasModifiableMasterVisibility.MasterOverrideVisibility
        {
            get
            {
                return MasterOverrideVisibility;
            }
            set
            {
                MasterOverrideVisibility = value;
            }
        }
        #endregion IHasModifiableMasterVisibility Members

        #region IHasMasterVisibility Members
        bool? IHasMasterVisibility.MasterOverrideVisibility
        {
            get
            {
                return MasterOverrideVisibility;
            }
        }
        #endregion IHasMasterVisibility Members

        #region MasterVisibility Members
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
        #endregion MasterVisibility Members

        #region IHasLinkedVisibility Members
        /// <summary>
        /// Visibility always follows the master, and there is no special visibility parent.
        /// </summary>
        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            get { return VisibilityLinkageType.SameAsMaster; }
        }

        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get { return false; }
        }

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get { return null; }
        }
        #endregion IHasLinkedVisibility Members

        #region IHasLocking Members
        /// <summary>
        /// Reads and writes the definition through IHasLockingDef; the cast throws if the
        /// definition does not implement it.
        /// </summary>
        bool? IHasLocking.OverrideLocking
        {
            get
            {
                return ((IHasLockingDef)this.Definition).OverrideLocking;
            }
            set
            {
                ((IHasLockingDef)this.Definition).OverrideLocking = value;
            }
        }

        bool IHasLocking.EffectiveLocking
        {
            get
            {
                bool? isLocked = Definition.IsLocked;
                // An explicit definition value wins. When it is null, the layer's lock state
                // applies, and with no layer the answer is unlocked.
                if (isLocked == null)
                {
                    if (((IHasLayer)this).Layer == null)
                    {
                        return false;
                    }
                    else
                    {
                        return ((IHasLayer)((IHasLayer)this).Layer).IsLocked;
                    }
                }
                else
                {
                    return isLocked.GetValueOrDefault();
                }
            }
        }
        #endregion IHasLocking Members

        #region IHasLinkedColor Members

        IHasColor IHasLinkedColor.ColorDeterminant
        {
            get { return null; }
        }

        bool IHasLinkedColor.SetColorOnDeterminant
        {
            get { return false; }
        }

        #endregion IHasLinkedColor Members


        #region IEvaluation Members

        /// <summary>
        /// Hides the base method but only forwards to it.
        /// </summary>
        new public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        /// <summary>
        /// After the base update, clears each cache that depends on the section's geometry and the
        /// notes. The scale and frame transform are cleared only by CheckSessionUpdateState.
        /// </summary>
        new public void Update()
        {
            // Because we are derived from an existing object, it is important to call the derived
            // implementation (such as PlanarCrossSection.Update) 
            base.Update();

            this.cachedBox = null;
            this.cachedPlaneBox = null;
            this.boundaryPolyline = null;
            this.leftArrow = null;
            this.rightArrow = null;
            this.noteCache.Invalidate();
        }

        #endregion IEvaluation Members

        /// <summary>
        /// If successful, this function will return a copy of the input object, where all of the parameters
        /// that will not be impacted by clearing the section plane's reference to the view are frozen.
        /// </summary>
        /// <param name="input">
        /// The input geometry.
        /// If null is passed in, this function will return false.
        /// </param>
        /// <param name="targetSectionContext">
        /// The context in which the section's child geometry will be copied to a new part.
        /// If null is passed in, this function will return false.
        /// </param>
        /// <param name="rootPartMasterContext">
        /// The context of the root master part.
        /// If null is passed in, this function will return false.
        /// </param>
        /// <param name="moreStaticGeometry">
        /// (out) a copy of the input or null if the function returns false
        /// </param>
        /// <returns>true if successful</returns>
        public static bool TryGetFrozenCrossSectionDerivedPlanarGeometry(
            IDerivedPlanarGeometry input,
            IEvalContext targetSectionContext,
            IEvalContext rootPartMasterContext,
            out IDerivedPlanarGeometry moreStaticGeometry)
        {
            // Check for valid request
            moreStaticGeometry = null;
            // All three inputs must be present; otherwise it fails before any copy is made.
            if (input == null ||
                targetSectionContext == null ||
                rootPartMasterContext == null)
            {
                return false;
            }

            // Freeze copy
            moreStaticGeometry = input.GetFrozenCopy(
                    targetSectionContext,
                    eval => eval is IOrientationElement) as IDerivedPlanarGeometry;

            // If we couldn't find a compatible copy, return to the caller
            if (moreStaticGeometry == null)
            {
                // A null here means the frozen copy is missing or is not planar geometry.
                return false;
            }

            // Check that this can be created in the root master part context
            IDerivedGeometry result = null;
            // The first attempt remaps into the root master context, using it for both context
            // arguments. Each referenced evaluation is mapped into root master part space, or to
            // null when that fails.
            if (!moreStaticGeometry.TryCreateRemappedCopy(
                rootPartMasterContext,
                rootPartMasterContext,
                eval =>
                {
                    IEvaluation remapped;
                    if (Part.TryGetObjectInRootPartMasterSpace<IEvaluation>(eval, out remapped))
                        return remapped;
                    return null;
                }, out result))
            {
                // if this still can't be hooked up to context, attempt kluge copy remap to target
                if (!moreStaticGeometry.TryCreateRemappedCopy(
                    targetSectionContext,
                    rootPartMasterContext,
                    eval =>
                    {
                        // The same mapping as the first attempt, used for the second attempt,
                        // which takes the target section context as the first context argument.
                        IEvaluation remapped;
                        if (Part.TryGetObjectInRootPartMasterSpace<IEvaluation>(eval, out remapped))
                            return remapped;
                        return null;
                    }, out result))
                {
                    return false;
                }
            }
            // Succeeds only if the remapped result is still planar geometry.
            moreStaticGeometry = result as IDerivedPlanarGeometry;
            return moreStaticGeometry != null;
        }

        /// <summary>
        /// Transforms the section plane and updates the view.
        /// </summary>
        /// <param name="transform">transform from old to new plane</param>
        public override void Transform(Matrix transform)
        {
            // With no current section plane, the transform is ignored.
            IPlane previousSectionPlane = this.SectionPlane;
            if (previousSectionPlane == null) return;
            // The plane is transformed and then rebuilt as a static plane geometry from its new
            // origin and X and Y axes, so the result no longer depends on whatever defined the old
            // plane.
            IPlane newPlane = previousSectionPlane.CreateTransformedCopy(transform);
            Matrix toPlane = Matrix.CreateTransformToFrame(
                    newPlane.Origin, newPlane.DirX, newPlane.DirY);
            // Uses this object's own context as the view context, so the freeze target and the
            // root master context are the same here.
            SetSectionPlaneDerivation(
                    this.Context,
                    new StaticOrientationPlaneGeometry(
                            toPlane,
                            new FreePoint(newPlane.Origin)));

            // Update clears the cached boxes, outline and arrows that were built for the old
            // plane.
            this.Update();
        }

        /// <summary>
        /// This function sets the plane for the view for the cross section.
        /// </summary>
        /// <param name="newGeometry">the plane is automatically frozen so that it will not be impacted by the following actions:
        /// 1) creation or editing of a sketch plane, or 
        /// 2) creation or visibility clipping of a distance datum
        /// 3) change of active edit 
        /// 
        /// If the original derivation could not be frozen, for instance if the derivation was from
        /// an element inside the section part, then the original derivation is kept.
        /// </param>
        public override void SetSectionPlaneDerivation(
                IEvalContext viewContext,
                IDerivedPlanarGeometry newGeometry)
        {
            // A null geometry clears the stored derivation instead of failing.
            if (newGeometry == null)
            {
                this.Definition.SectionPlaneDerivation = null;
                return;
            }
            IDerivedPlanarGeometry result;
            // If freezing or remapping fails, the method returns and the previously stored
            // derivation stays in place.
            if (!TryGetFrozenCrossSectionDerivedPlanarGeometry(
                    newGeometry, viewContext, this.Context, out result))
            {
                return;
            }
            this.Definition.SectionPlaneDerivation = result;
        }

        /// <summary>
        /// Returns the section plane derivation that defines where this view section 'cuts' the geometry
        /// </summary>
        public override IDerivedPlanarGeometry SectionPlaneDerivation
        {
            // Read from the definition each time, with no caching.
            get
            {
                return this.Definition.SectionPlaneDerivation;
            }
        }

        /// <summary>
        /// The section plane's extents, in the plane's own parameter space, enclosing the model
        /// geometry.
        /// </summary>
        public BoxUV PlaneBox
        {
            get
            {
                CheckUpdate();
                if (!this.cachedPlaneBox.HasValue)
                {
                    BoxUV planeBox = BoxUV.Empty;
                    // Uses the identity transform, so it reads the cached model-space box.
                    Box modelSpaceBoundingBox = GetBoundingBox(Matrix.Identity);
                    if (!modelSpaceBoundingBox.IsEmpty)
                    {
                        // Each of the box's eight corners is projected onto the section plane, and
                        // the UV parameters are united. For example, corners projecting to u from
                        // 0 to 2 and v from 0 to 1 give a UV box of [0,2] by [0,1] before
                        // inflation.
                        foreach (Point3D corner in modelSpaceBoundingBox.Corners)
                        {
                            planeBox = BoxUV.Unite(planeBox, new BoxUV(this.SectionPlane.ProjectPoint(corner).Param));
                        }
                        // Inflated by the same rule used for datum plane display, so the outline
                        // sits just outside the geometry.
                        planeBox = DatumPlaneDisplay.GetInflatedExtents(planeBox);
                    }
                    else // The bounding box is empty, possibly because there is no geometry in the view. Just show a small plane.
                    {
                        // A fixed square from -0.05 to 0.05 in both parameters.
                        planeBox = new BoxUV(new Interval(-0.05, 0.05), new Interval(-0.05, 0.05));
                    }

                    this.cachedPlaneBox = planeBox;
                }
                return this.cachedPlaneBox.Value;
            }
        }

        #region cache session update state

        /// <summary>
        /// This function checks whether the session update state has changed. If it has, it clears
        /// the cached boundary, boxes, arrows and transforms, which need to
        /// change when the application resizes its windows.
        /// </summary>
        public void CheckSessionUpdateState()
        {
            // Compared with the last state seen; any change clears every view-dependent cache
            // below in one step.
            var sessionUpdateState = Session.Current.CurrentSessionUpdateState;
            if (sessionUpdateState != this.lastSessionUpdateState)
            {
                this.lastSessionUpdateState = sessionUpdateState;
                // Recalculate cached values that depend on the windows in the session, which can change the measured screen lengths of things.
                this.boundaryPolyline = null;
                this.cachedBox = null;
                this.cachedPlaneBox = null;
                this.leftArrow = null;
                this.rightArrow = null;
                // Unlike Update, this also clears the model scale and the frame transform, so both
                // are rebuilt from the current settings and frame on next use.
                this.modelScale = null;
                this.transformToFrame = null;
            }
        }

        #endregion cache session update state

        #region boundary points
        /// <summary>
        /// One closed polyline around the plane box; null means it must be rebuilt.
        /// </summary>
        private Point3D[][] boundaryPolyline;

        public Point3D[][] BoundaryPolyline
        {
            get
            {
                // Order matters: CheckUpdate, then the session check, then the cache test, so a
                // stale outline is cleared before it is reused.
                CheckUpdate();
                CheckSessionUpdateState();
                if (this.boundaryPolyline == null)
                {
                    IPlane sectionPlane = this.SectionPlane;
                    BoxUV planeBox = this.PlaneBox;

                    if (sectionPlane == null || planeBox.IsEmpty)
                    {
                        // A shared empty array stands for nothing to draw, and it is cached like a
                        // real result.
                        this.boundaryPolyline = EmptyArray<Point3D[]>.Default;
                        return this.boundaryPolyline;
                    }

                    // The corners are taken as [0,0], [0,1], [1,1], [1,0], changing one index per
                    // step so the outline goes around the rectangle. The first point is repeated
                    // at the end to close it, giving five points.
                    Point3D p10 = sectionPlane.Evaluate(planeBox[0, 0]).Point;
                    this.boundaryPolyline = new Point3D[][]
                    {
                        new Point3D[]
                        {
                            p10,
                            sectionPlane.Evaluate(planeBox[0, 1]).Point,
                            sectionPlane.Evaluate(planeBox[1, 1]).Point,
                            sectionPlane.Evaluate(planeBox[1, 0]).Point,
                            p10
                        }
                    };
                }
                return this.boundaryPolyline;
            }
        }
        #endregion boundary points

        #region left-/right arrows
        public double ArrowSize
        {
            get
            {
                // Read from the user detail settings on each access; the cast throws if the
                // settings are of another kind.
                return ((IUserDetailSettings)DetailSettingsHelper.GetSettings(this)).SectionLineArrowSize;
            }
        }

        /// <summary>
        /// Both arrows hang from the same section plane, so the left and right planes are
        /// identical.
        /// </summary>
        public IPlane LeftPlane
        {
            get { return this.SectionPlane; }
        }

        public IPlane RightPlane
        {
            get { return this.SectionPlane; }
        }

        /// <summary>
        /// The arrow body length in page units; the arrow getters multiply it by
        /// TransformToModelScale to get model units.
        /// </summary>
        static double overallLength = 0.008;

        private Point3D[] leftArrow;
        /// <summary>
        /// The [0] element of the point array is the endpoint of the arrow, whereas the [1] element is the starting point to draw the arrow body.
        /// </summary>
        public Point3D[] LeftArrow
        {
            get
            {
                CheckUpdate();
                CheckSessionUpdateState();
                if (this.leftArrow == null)
                {
                    IPlane sectionPlane = this.SectionPlane;
                    BoxUV planeBox = this.PlaneBox;

                    if (sectionPlane == null || planeBox.IsEmpty)
                    {
                        this.leftArrow = EmptyArray<Point3D>.Default;
                        return this.leftArrow;
                    }

                    // For example, with a settings scale of 2, the length is 0.008 times 0.5,
                    // which is 0.004 model units.
                    double lengthModel = overallLength * this.TransformToModelScale;
                    // The left arrow's tip sits at plane box corner [0,1], which ends the same
                    // edge as the right arrow's corner [1,1].
                    Point3D p10 = sectionPlane.Evaluate(planeBox[0, 1]).Point;
                    // The tail is set back from the tip against the plane direction, so the arrow
                    // drawn from [1] to [0] points along the plane's Direction.
                    Point3D p11 = p10 - this.SectionPlane.Direction * lengthModel;
                    this.leftArrow = new Point3D[] { p10, p11 };
                }
                return this.leftArrow;
            }
        }

        private Point3D[] rightArrow;
        /// <summary>
        /// The [0] element of the point array is the endpoint of the arrow, whereas the [1] element is the starting point to draw the arrow body.
        /// </summary>
        public Point3D[] RightArrow
        {
            get
            {
                CheckUpdate();
                CheckSessionUpdateState();
                if (this.rightArrow == null)
                {
                    IPlane sectionPlane = this.SectionPlane;
                    BoxUV planeBox = this.PlaneBox;

                    if (sectionPlane == null || planeBox.IsEmpty)
                    {
                        this.rightArrow = EmptyArray<Point3D>.Default;
                        return this.rightArrow;
                    }

                    double lengthModel = overallLength * this.TransformToModelScale;
                    // Built the same way as the left arrow, but with its tip at the [1,1] corner.
                    Point3D p10 = sectionPlane.Evaluate(planeBox[1, 1]).Point;
                    Point3D p11 = p10 - this.SectionPlane.Direction * lengthModel;
                    this.rightArrow = new Point3D[] { p10, p11 };
                }
                return this.rightArrow;
            }
        }
        #endregion left-/right arrows

        #region private member fields

        /// <summary>
        /// The identity, zero-extension bounding box; null means not yet computed.
        /// </summary>
        private Box? cachedBox;
        /// <summary>
        /// Marked NonSerialized, so a deserialized object starts with no transform and rebuilds it
        /// on first read.
        /// </summary>
        [NonSerialized]
        private Matrix transformToFrame;
        /// <summary>
        /// Model units per page unit, cached; null means it must be looked up again.
        /// </summary>
        private double? modelScale;

        /// <summary>
        /// The layer from the last refresh or assignment.
        /// </summary>
        private ILayer cachedLayer;
        /// <summary>
        /// The cached plane extents, cleared by both Update and the session check.
        /// </summary>
        private BoxUV? cachedPlaneBox;
        #endregion private member fields

        #region PublishedPlanarCrossSectionNoteCache

        /// <summary>
        /// Create Note only when nessasary.
        /// </summary>
        private class PublishedPlanarCrossSectionNoteCache : ImplicitChildCache<IPublishedPlanarCrossSection, IPublishedPlanarCrossSectionNote, int>
        {
            /// <summary>
            /// Bound to one cross section, whose notes it creates on demand.
            /// </summary>
            public PublishedPlanarCrossSectionNoteCache(IPublishedPlanarCrossSection parent)
                : base(parent)
            {
            }

            /// <summary>
            /// Lets the owning cross section check its definition's update state before the cache
            /// serves its children.
            /// </summary>
            protected override void CheckUpdateParent(IPublishedPlanarCrossSection parent)
            {
                ((PublishedPlanarCrossSection)parent).CheckUpdateNoteCache();
            }

            /// <summary>
            /// One note per NoteFields value, so the cache holds at most two notes, with indices 0
            /// and 1.
            /// </summary>
            protected override IEnumerable<int> GetChildData(IPublishedPlanarCrossSection publishedPlanarCrossSection)
            {
                return NoteFields;
            }

            /// <summary>
            /// Matches an existing note to its slot by implicit evaluation index, so a valid note
            /// is reused rather than rebuilt.
            /// </summary>
            protected override bool ChildDataEqual(IPublishedPlanarCrossSectionNote child, int data)
            {
                return child.ImplicitEvalIndex.Equals(data);
            }

            /// <summary>
            /// Creates the note for one slot index under the given cross section.
            /// </summary>
            protected override IPublishedPlanarCrossSectionNote GetNewChild(IPublishedPlanarCrossSection PublishedPlanarCrossSection, int data)
            {
                return new PublishedPlanarCrossSectionNote(PublishedPlanarCrossSection, data);
            }
        }
        #endregion

        #region IPublishedPlanarCrossSection Members

        /// <summary>
        /// Read from the definition on each access.
        /// </summary>
        public IText[] SectionTexts
        {
            get { return this.Definition.SectionTexts; }
        }

        #endregion

        #region SessionUpdateState Members

        /// <summary>
        /// The session update state seen at the last CheckSessionUpdateState. Starting at Empty
        /// means the first check clears the caches unless the session also reports Empty.
        /// </summary>
        OblaLio.SessionCore.SessionUpdateState lastSessionUpdateState = OblaLio.SessionCore.SessionUpdateState.Empty;

        #endregion
    }
}
