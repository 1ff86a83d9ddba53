namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Annotations;
    using OblaLio.Fonts;
    using OblaLio.Geometry;

    /// <summary>
    /// Represents the implicit evaluation of <see cref="IReferenceNote"/>.
    /// </summary>
    public class ImplicitReferenceNote : ImplicitEvaluation<IImplicitReferenceNote>, IImplicitReferenceNote
    {
        private OblaLio.Annotations.INote originalNote;
        private Matrix transformToModel;
        private bool sessionUpdated;
        private INoteLocalData noteLocalData;
        private IUpdateState originalUpdateState;
        private bool isSuppressed;
        private IFrame cachedFrame;
        private CachedDataStateInDefAndEval cachedDataState;
        private double? cachedSettingsLineStyleScale;

        /// <summary>
        /// Gets/sets the <see cref="IEvaluation"/> that created this evaluation
        /// </summary>
        public new IInplicitReferenceNoteParent Parent
        {
            get
            {
                return (IInplicitReferenceNoteParent)base.Parent;
            }
            set
            {
                // The parent is fixed at construction and cannot be replaced.
                throw Error.NotSupportedException(this);
            }
        }

        /// <summary>
        /// Not used.  Always true.
        /// </summary>
        public bool IsOriginalReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Suppress the display of  <see cref="IReferenceNote"/> child objects of the implicit evaluation parent.
        /// </summary>
        /// <returns>An object that reenables the display of <see cref="IReferenceNote"/> objects when it is disposed.</returns>
        public static IDisposable SuppressImplicitReferenceNoteOriginals(IEvaluation implicitParent)
        {
            return new SuppressImplicitReferenceNoteOriginalSet(implicitParent);
        }

        private class SuppressImplicitReferenceNoteOriginalSet : RememberToDispose
        {
            private readonly IEvaluation parent;
            private Collections.LazyList<IEvaluation> suppressed = new Collections.LazyList<IEvaluation>();

            /// <summary>
            /// Only originals that are not already suppressed are hidden and remembered, so
            /// disposing shows again only the notes this object hid and leaves notes hidden by
            /// others alone.
            /// </summary>
            internal SuppressImplicitReferenceNoteOriginalSet(IEvaluation parent)
            {
                this.parent = parent;
                foreach (IImplicitReferenceNote noteEval in parent.GetChildren<IImplicitReferenceNote>())
                {
                    OblaLio.Annotations.INote note = noteEval.OriginalNote;
                    if (note != null && !note.IsSuppressed)
                    {
                        note.IsSuppressed = true;
                        this.suppressed.Add(note);
                    }
                }
            }

            protected override void Dispose(bool disposing)
            {
                try
                {
                    if (disposing)
                    {
                        // Shows again every note hidden by the constructor, then empties the list
                        // so a second dispose changes nothing.
                        foreach (OblaLio.Annotations.INote eval in suppressed)
                        {
                            eval.IsSuppressed = false;
                        }
                        suppressed.Clear();
                    }
                }
                finally
                {
                    // The base dispose always runs, even if showing a note again throws.
                    base.Dispose(disposing);
                }
            }
        }

        private bool enableUpdateByOriginal = true; // by default annotations are updated from evaluations
        private bool doCheckUpdate = true;

        /// <summary>
        /// Makes an implicit annotation evaluation from a non-implicit annotation
        /// </summary>
        public ImplicitReferenceNote(IInplicitReferenceNoteParent parent, OblaLio.Annotations.INote originalNote) : base(parent)
        {
            this.originalNote = originalNote;
        }

        /// <summary>
        /// Gets the <see cref="INoteLocalData"/> for this implicit evaluation.
        /// If it they don't already exist, they are created from the original <see cref="Note"/>.
        /// If they already exist, they are updated if the original <see cref="Note"/> has changed.
        /// </summary>
        public INoteLocalData NoteLocalData
        {
            get
            {
                // The local copy is built lazily on first access and again after Update clears it
                // when the original changed.
                if (noteLocalData == null)
                {  // this sets up the frame and local annotation text so we have something to evaluate the design text fields against before the update, if necessary.
                    IEvaluatedAnnotationFrame frameAndSelectionEps = null;
                    // Each rebuild copies the original's evaluated frame onto this evaluation.
                    frameAndSelectionEps = originalNote.EvaluatedFrame.CopyAndSetForm(originalNote.Frame, this, null);  // note that IReferenceNotes are not connectable, so it hurts nothing to recreate this, but it will get a new connection tag
                    this.noteLocalData = new NoteLocalData(frameAndSelectionEps, originalNote.NoteText, Parent.Definition, this.Moniker);
                    // Layout updates are held off while field runs are rewritten, so the text is
                    // laid out once afterwards and not once per run.
                    using (TextHelper.DisabledLayoutUpdate(noteLocalData.Text))
                    {
                        foreach (OblaLio.Annotations.IReferenceTextRun refTextRun in noteLocalData.Text.WalkTextRuns<OblaLio.Annotations.IReferenceTextRun>())
                        {
                            OblaLio.Annotations.IFieldTextReference fieldTextReference = refTextRun.TextReference as OblaLio.Annotations.IFieldTextReference;
                            if (fieldTextReference != null)
                            {
                                OblaLio.Annotations.IText txt = refTextRun.LocalText;
                                // Every field run is emptied first, so a field that is not
                                // refilled below stays blank rather than showing the original's
                                // stale value.
                                txt.DeleteAll(); // this is done because we want to calculate all the sizes of the run fields before the update so we can reserve space if necessary
                                // A field is refilled when it updates automatically or is not out
                                // of date; a manual field that is out of date is left empty.
                                if (fieldTextReference.AutoUpdate || !fieldTextReference.IsOutOfDate)
                                {
                                    txt.InsertText(1, fieldTextReference.Value);
                                }
                            }
                        }
                    }
                    // this is a workaround for a bug in design text that doesn't ensure layout before querying for dimensions:
                    noteLocalData.Text.UpdateLayout();
                }
                return this.noteLocalData;
            }
        }

        /// <summary>
        /// Gets or sets whether this implicit evaluation will update itself from its original
        /// </summary>
        public bool EnableUpdateByOriginal
        {
            get { return enableUpdateByOriginal; }
            set
            {
                if (enableUpdateByOriginal == value)
                {
                    return;
                }
                enableUpdateByOriginal = value;
                // Changing the flag clears the session flag, so that the next pass updates the
                // session again.
                sessionUpdated = false; // force update
            }
        }

        /// <summary>
        /// Sets whether the session has been updated from the evaluation, and therefore requires no more updating from it.
        /// </summary>
        public bool SessionUpdated
        {
            set { sessionUpdated = value; }
        }

        /// <summary>
        /// Creates an occurrence of this evaluation.  
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // This evaluation never has occurrences, so callers must allow for null.
            return null; // things don't ever occur, so we don't create occurrences, in design, in scene, or otherwise
        }

        /// <summary>
        /// Gets the source object
        /// </summary>
        public IAnnotation OriginalAnnotation
        {
            get { return originalNote; }
        }

        /// <summary>
        /// Gets the source object
        /// </summary>
        public INote OriginalNote
        {
            get { return originalNote; }
        }


        /// <summary>
        /// Returns an <see cref="IMoniker{TEvaluation}"/> to this evaluation which can be resolved in a <see cref="Selection"/> or similar context.
        /// </summary>
        public IMoniker<INote> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<INote>(sourceContext);
        }

        /// <summary>
        /// Returns a <see cref="IMoniker{TEvaluation}"/> to this evaluation which is unique per instance for this implicit evaluation, unlike <see cref="GetTargetMoniker"/>.
        /// A <see cref="IMoniker{TEvaluation}"/> may be resolved in the same way, but it will point to a <see cref="IObject"/> which belongs to the <see cref="Instance"/> of this evaluation,
        /// instead of to the <see cref="IMoniker.GetTargetMoniker"/> and the <see cref="IDesignFile"/>.
        /// </summary>
        public IMoniker<INote> Moniker
        {
            // Resolved against this evaluation's own context, so the moniker points at this copy
            // and not at the original in its design file.
            get { return GetMoniker<INote>(Context); }
        }

        /// <summary>
        /// The definition of this implicit datum.
        /// </summary>
        public INoteDef Definition
        {
            get { return (INoteDef)base.Definition; }
        }


        /// <summary>
        /// Gets the potentially modified list of children for the object.
        /// The list is usually, but not always the same as <see cref="IObject.Children"/>.
        /// The list cannot be modified.
        /// Typically the Display infrastructure shoud use this method, but code using it cannot assume any particular kind of semantic interpretation from it.
        /// </summary>
        /// <typeparam name="TChild"> The type of children that should be selected.  Children of different type are skipped for their subclassing methods.
        /// Know that the IObject.Children list can contain objects from subclasses, so you should also test by 'is'. </typeparam>
        public override IList<TChild> GetChildren<TChild>()
        {
            return base.GetChildren<TChild>();
        }

        IMoniker<IAnnotation> IAnnotation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnnotation>(sourceContext);
        }

        IMoniker<IAnnotation> IAnnotation.Moniker
        {
            get { return GetMoniker<IAnnotation>(Context); }
        }

        IAnnotationDef IAnnotation.Definition
        {
            get { return (IAnnotationDef)base.Definition; }
        }

        /// <summary>
        /// for a balloon the anchor position determines the parts of the balloon in particular form which are off and on the glyph.
        /// </summary>
        public AnchorPosition AnchorPosition
        {
            get { return AnchorPosition.LeftTop; }
            set { /* do nothing */}
        }

        public bool CanBeRotated
        {
            get { return false; }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnnotation>(sourceContext);
        }

        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.Moniker
        {
            get { return GetMoniker<IAnnotation>(Context); }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        /// <summary>
        /// Gets/sets whether the evaluation is suppressed, meaning that neither it nor its original will be displayed.
        /// </summary>
        public bool IsSuppressed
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
        /// Whether the note is only to be edited when references are being edited.
        /// </summary>
        public bool ReferenceEditingOnly
        {
            get { return true; /* always true on an implicit reference note */ }
        }


        /// <summary>
        /// Whether and how a leader will make the note a flagnote.
        /// A Flagnote has a glyph which acts as a start for its leaders and indicates the flagnote width.
        /// </summary>
        public FlagnoteType FlagnoteType
        {
            get
            {
                // A note without flagnote properties reports None, not an error.
                if (NoteText.Properties.Flagnote == null)
                {
                    return FlagnoteType.None;
                }
                return NoteText.Properties.Flagnote.Type;
            }
            set { /* do nothing */}
        }

        /// <summary>
        /// Whether and how a leader will make the note a flagnote.
        /// A Flagnote has a glyph which acts as a start for its leaders and indicates the flagnote width.
        /// </summary>
        public MinimumFlagnoteWidth MinimumFlagnoteWidth
        {
            get
            {
                // A note without flagnote properties reports None, not an error.
                if (NoteText.Properties.Flagnote == null)
                {
                    return MinimumFlagnoteWidth.None;
                }
                return NoteText.Properties.Flagnote.MinimumFlagnoteWidth;
            }
            set { /* do nothing */}
        }

        /// <summary>
        /// The walk tabbing order is in the Annotation browser is determined first by order of instance in the design file, then the order of annotations under an instance.
        /// This property lets you find out what annotation comes before this one in that order.  If you have the preceding object you
        /// should be able to compute with some no longer exported infrastructure the ConnectionPoint.
        /// </summary>
        public INote PreviousNoteInTabOrder
        {
            get { return null; }
        }

        /// <summary>
        /// The walk tabbing order is in the Annotation browser is determined first by order of instance in the design file, then the order of annotations under an instance.
        /// This property lets you find out what annotation comes after this one in that order. .  If you have the following object you
        /// should be able to compute with some no longer exported infrastructure the ConnectionPoint.
        /// </summary>
        public INote NextNoteInTabOrder
        {
            get { return null; }
        }

        /// <summary>
        /// Gets whether the <see cref="IReferenceNote"/> has a 'datum' symbol in its <see cref="NoteText"/> and returns its <see cref="GdtStandard">standard</see>.
        /// This is computed from the NoteText and is read-only.
        /// </summary>
        public GdtStandard GdtStandard
        {
            get { return OblaLio.Annotations.Annotation.GetGdtStandard(this); }
        }

        /// <summary>
        /// The type of circular text the note will become when attached to a cone or cylinder glyph.
        /// </summary>
        public CircularTextType CircularTextType
        {
            get
            {
                return NoteText.Properties.CircularTextProperties.Type;
            }
            set { /* do nothing */}
        }

        /// <summary>
        /// The radius of the circular text text, measured from the axis of the cylinder/cone on which the note is placed, in model space.
        /// </summary>
        public double CircularTextRadius
        {
            get
            {
                return NoteText.Properties.CircularTextProperties.Radius;
            }
            set { /* do nothing */}
        }

        /// <summary>
        /// Whether the note should be stacked with text left justified and justified lines are not expanded.  If true, this renders the frame if the note also has one.
        /// </summary>
        public bool Stacked
        {
            get { return NoteText.Properties.Stacked; }
            set { /* do nothing */}
        }

        /// <summary>
        /// Gets the text for this instance of the note, which may differ from NoteDef.NoteText in the field values they contain, but no other way.
        /// <see cref="NoteText"/> may be set at any time.
        /// </summary>
        public IText NoteText
        {
            get
            {
                // Text reads first run the update check, so the text reflects the original's
                // latest state.
                CheckUpdate();
                return this.NoteLocalData.Text;
            }
            set
            {
                // Replaces only the local copy; the original's text is never written.
                this.NoteLocalData.Text = value;
            }
        }

        /// <summary>
        /// Changes the SelectionMode on the object
        /// </summary>
        /// <param name="translation">a translation to apply to the object in the same motion as the SelectionMode.</param>
        /// <param name="textControlHandle">Specifies which part of <see cref="NoteText"/> should be moved and resized rather than the whole note.</param>
        /// <param name="width">the new width for the object</param>
        /// <param name="height">the new height for the object</param>
        public void MoveAndSetSize(Vector translation, TextControlHandle textControlHandle, double width, double height)
        {
            OblaLio.Annotations.AnnotationHelper.MoveAndSetSize(this, translation, textControlHandle, width, height);
        }

        /// <summary>
        /// Not used for annotations evaluations.
        /// </summary>
        public void Backup()
        {
            /* do nothing */
        }

        /// <summary>
        /// Whether this note is used as a datum symbol.  If so the connection tag may be adjusted.  
        /// </summary>
        public bool IsDatumSymbol
        {
            get { return originalNote.IsDatumSymbol; }
        }

        /// <summary>
        /// Whether this note is a balloon note.  If so the connection tag may be adjusted.  
        /// </summary>
        public bool IsBalloon
        {
            get { return originalNote.IsBalloon; }
        }

        /// <summary>
        /// Whether this note is a geometric tolerance.  If so the connection tag may be adjusted.  
        /// </summary>
        public bool IsGeometricTolerance
        {
            get { return originalNote.IsGeometricTolerance; }
        }

        /// <summary>
        /// Returns the <see cref="Box">bounding box</see> extended in all directions by <paramref name="extension"/>, evaluated in the component space of this object,
        /// but with the components rendered in the coordinate system given by <paramref name="transf"/>.
        /// </summary>
        /// <param name="transf"> This matrix maps the component space of our object into the space where the measurement should be done.</param>
        /// <param name="extension"> if not zero the bounding box is extended by this much in all directions.</param>
        /// <returns>can return a bogus size if the object doesn't have any geometry.</returns>
        /// <remarks>The hidden/visible state of a note is ignored when calculating this value (because the note might become visible if MasterVisibility is inherited).
        /// When there is no geometry in the object a bounding box of all zeros is returned</remarks>
        public Box GetBoundingBox(Matrix transf, double extension)
        {
            return OblaLio.Annotations.AnnotationHelper.GetBoundingBox(this, transf, extension);
        }

        /// <summary>
        /// Returns the <see cref="Box">bounding box</see> evaluated in the component space of this object,
        /// but with the components rendered in the coordinate system given by <paramref name="transf"/>.  This overloard is a version of GetBoundingBox dedicated to
        /// its use for the ScalableFlatPanel scene box.  These box sizes are computed only from glyphs scene box only, and not the text, or any layout effects of text.
        /// </summary>
        /// <param name="transf"> This matrix maps the component space of our object into the space where the measurement should be done.</param>
        /// <returns>can return a bogus size if the object doesn't have any geometry.</returns>
        /// <remarks>The hidden/visible state of a note is ignored when calculating this value (because the note might become visible if MasterVisibility is inherited).
        /// When there is no geometry in the object a bounding box of all zeros is returned</remarks>
        public Box GetSceneBox(Matrix transf)
        {
            return ImplicitNoteHelper.GetSceneBox(this, transf);
        }

        /// <summary>
        /// Scale all dimensions that display in ViewSpace in the note by the 'scale' factor.  The force argument, if set,
        /// will force a scaling that will round to zero without it.
        /// </summary>
        /// <param name="scale">the scaling factor</param>
        /// <param name="force">whether to force the scaling to become a null operation if it would round to zero</param>
        public void ScaleViewSpaceValues(double scale, bool force)
        {
            OblaLio.Annotations.AnnotationHelper.ScaleViewSpaceValues(this, scale, force);
        }

        /// <summary>
        /// Indicates whether the notes' ViewSpace measurements may be scaled independent of its SelectionMode on its attachment.  If false
        /// then scaling and resizing to go to model space sizes will leave no room for the glyph to overlap the attachment.  
        /// E.G. A balloon cannot be made independent of its anchor, but a text note can be made independent.
        /// </summary>
        public bool AreViewSpaceValuesIndependent
        {
            get { return true; /* always true on an implicit reference note */ }
        }

        /// <summary>
        /// whether a note in a drawing view has fields which allows it to update automatically when dimensions change.
        /// </summary>
        public bool Editable
        {
            get
            {
                return NoteText.HasEditableFields;
            }
        }

        /// <summary>
        /// Returns the <see cref="Box">bounding box</see> evaluated in the component space of this object,
        /// but with the components rendered in the coordinate system given by <paramref name="transf"/>.
        /// </summary>
        /// <param name="transf"> This matrix maps the component space of our object into the space where the measurement should be done.</param>
        /// <returns>can return a bogus size if the object doesn't have any geometry.</returns>
        /// <remarks>The hidden/visible state of a note is ignored when calculating this value (because the note might become visible).
        /// When there is no geometry in the object a bounding box of all zeros is returned</remarks>
        /// <remarks>Equals GetBoundingBox(transf, 0)</remarks>
        public Box GetBoundingBox(Matrix transf)
        {
            return GetBoundingBox(transf, 0);
        }

        /// <summary>
        /// Returns a UVBox with u and v extents equal to the width and height of the annotation, which is the size of its evaluated glyph.
        /// </summary>
        public BoxUV PlaneBox
        {
            get { return OblaLio.Annotations.AnnotationHelper.GetPlaneBox(this); }
        }

        /// <summary>
        /// Gets/sets the position of the lower left corner of the UVBox for the annotation on the anchor plane; setting it shifts the entire note.
        /// </summary>
        public ParamUV PlaneLocation
        {
            get { return OblaLio.Annotations.AnnotationHelper.GetPlaneLocation(this); }
            set { OblaLio.Annotations.AnnotationHelper.SetPlaneLocation(this, value);}
        }

        /// <summary>
        /// Sets the frame and the selection eps
        /// </summary>
        /// <param name="selectionEps">the eps for tracking closeness of annotation to projections to its anchors' faces maintained independent of model scaling. This should not be set if the eps is is not needed and unknown.</param>
        public void SetFrame(IFrame frame, double? selectionEps)
        {
            /* leave as a no op - the frame is read only in the ImplicitReferenceNote */
        }

        /// <summary>
        /// Gets/sets the frame in which this note is located, using the origin of the frame as the uppper left hand corner of this object and X and Y as the height width axes.  
        /// Setting the Frame puts the anchorposition to lefttop, aligns the frame with the attachment, and sets the upper left hand corner coordinates of the object on the attachment plane.  
        /// The note text and any leader curve is retained.
        /// </summary>
        public IFrame Frame
        {
            get
            {
                // The frame is cached until the next Update; it is read from the local copy, so
                // reading it also builds that copy.
                if (cachedFrame == null)
                {
                    cachedFrame = this.NoteLocalData.EvaluatedFrame.EvaluatedObject(this);
                }
                return cachedFrame;
            }
            set
            {
                SetFrame(value, null);
            }
        }

        /// <summary>
        /// Accesses class implementing IEvaluatedAnnotationFrame containing the frame of the note, the SelectionMode on its anchors it follows and its eps.
        /// </summary>
        public IEvaluatedAnnotationFrame EvaluatedFrame
        {
            get
            {
                return this.NoteLocalData.EvaluatedFrame;
            }
            set
            {
                // The frame itself is never replaced; any set only asks the parent to update.
                this.Parent.Update();  // allthough values are immutable, we still want to invalidate the update if any potential part of it might have changed from a set of the evaluated frame.
            }
        }

        /// <summary>
        /// Accesses the matrix to transform an object from the model space into the Note's component space.  Note and ViewSpace are dynamically calculated from
        /// this matrix. 
        /// </summary>
        public Matrix TransformFromModel
        {
            get
            {
                return this.TransformToModel.Inverse;
            }
        }

        /// <summary>
        /// Accesses the matrix to transform an object from the note's component space into the model space.  This also sets the viewspace to note scaling ration and note scaling.
        /// </summary>
        public Matrix TransformToModel
        {
            get
            {
                CheckUpdate();
                // The transform is built once per update and cleared again by Update.
                if (transformToModel == null)
                {
                    // Scales about the frame origin by the inverse of the settings scale, then
                    // maps into the frame. For example, with a settings scale of 2 the note is
                    // drawn at half size about its origin.
                    transformToModel =
                        Matrix.CreateScaleAboutPoint(this.TransformToModelScale, this.Frame.Origin) * Matrix.CreateTransformToFrame(this.Frame);
                }
                return transformToModel;
            }
        }

        /// <summary>
        /// returns the scaling factor from actual model space to intermediate scaled model space
        /// </summary>
        public double TransformFromModelScale
        {
            get
            {
                // Stays 1.0 when no scaled detail settings apply, so the note is not rescaled.
                double transformedScale = 1.0;
                var detailSettings = OblaLio.Annotations.AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
                if (detailSettings != null)
                {
                    transformedScale = detailSettings.Scale;
                }
                return transformedScale;
            }
        }

        /// <summary>
        /// returns the scaling factor from the intermediate scale factor to actual model space
        /// </summary>
        public double TransformToModelScale
        {
            // A settings scale of 0 would make this infinite; the value is the reciprocal, so a
            // scale of 4 gives 0.25.
            get { return 1.0 / this.TransformFromModelScale; }
        }

        /// <summary>
        /// Accesses the width of the note object in model space.
        /// </summary>
        public double Width
        {
            get
            {
                // The original's width is converted by the same factor as the transform, e.g. a
                // width of 10 with settings scale 2 gives 5.
                return originalNote.Width * this.TransformToModelScale;
            }
            set
            { /* do nothing */}
        }

        /// <summary>
        /// Accesses the height of the note object in model space.
        /// </summary>
        public double Height
        {
            get
            {
                return originalNote.Height * this.TransformToModelScale;
            }
            set
            { /* do nothing */}
        }


        /// <summary>
        /// When checking for update of the eval, it is so the eval can answer a question.
        /// Didn't update in that case.
        /// </summary>
        protected void RestoreCheckUpdate(bool old)
        {            
            doCheckUpdate = old;
        }

        /// <summary>
        /// When checking for update of the eval, it is so the eval can answer a question.
        /// Didn't update in that case.
        /// </summary>
        protected bool CheckUpdateAndSuspend()
        {
            bool old = doCheckUpdate;
            CheckUpdate();
            doCheckUpdate = false;
            return old;
        }

        /// <summary>
        /// When checking for update of the eval, it is so the eval can answer a question.
        /// Didn't update in that case.
        /// </summary>
        protected void CheckUpdate()
        {
            if (doCheckUpdate)
            {
                cachedDataState.CheckUpdate(this);
            }
        }

        /// <summary>
        /// Note: these things must be set up in RecordUpdateState, because implicit evaluations and their originals
        /// are the same evaluation.  This means when the eval updates its @SizeType's the original's UpdateState in
        /// RecordUpdateState will be called a second time, which will try to update the evaluation a second time.
        /// Updates are suspended, but nonetheless this doesn't work, e.g. its computed incorrectly and causes
        /// exceptions.  So instead of that, we use our (other, more sensible) update infrastructure.
        /// Note: RecordUpdateState is only called when evaluation.UpdateState != evaluation.RecordedUpdateState,
        /// and that comparison isn't done when checking if an evaluation needs updating.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            state.AddState(originalNote.UpdateState);
            Parent.RecordImplicitNoteParentUpdateState(state);
            // Text state can only be recorded once the local copy exists; before the first access
            // there is no local text to track.
            if (noteLocalData != null)
            {
                Note.RecordTextUpdateState(this, this.noteLocalData.Text, state);
            }
            IObjectDetailSettings settings = DetailSettingsHelper.GetEffectiveDetailSettingsEval(this);
            if (settings != null)
            {
                state.AddState(settings.UpdateState);
            }
            // Line style scale comes from the parent's settings, which may differ from this note's
            // own settings.
            IScaledDetailSettings lineStyleDependence = GetScaledDetailSettingsForLineStyle();
            // The parent's settings are added only when they are a different object from the
            // note's own, so the same state is not recorded twice.
            if (!ReferenceEquals(lineStyleDependence, settings)&&  lineStyleDependence != null)
            {
                state.AddState(lineStyleDependence.UpdateState);
            }
            
        }

        /// <summary>
        /// Call to do any implicit evaluation updates    
        /// </summary>
        public void Update()
        {
            // Caches derived from the frame and detail settings are dropped on every update, so
            // the frame, the transform and the line style scale are read again after the base
            // update.
            base.Update();             
            cachedFrame = null;
            transformToModel = null;
            cachedSettingsLineStyleScale = null;
            // The local copy is rebuilt only when the original's update state has changed;
            // otherwise the existing local text and frame are kept and only their layout is
            // refreshed.
            if (originalUpdateState != originalNote.UpdateState)
            {
                originalUpdateState = originalNote.UpdateState;
                // Clearing this makes the NoteLocalData getter below rebuild the text and frame
                // from the original before the layout update runs.
                noteLocalData = null;
            }
            this.NoteLocalData.Text.UpdateLayout();
        }

        /// <summary>
        /// Uses the annotations' anchor position generates the subobjects in
        /// their connection configuration so that they can be directly evaluated under the parent in the design file, with the same naming scheme
        /// as an annotation.  Instances will be generated under the same instances, in the same frames with the instances which the subobjects did. 
        /// </summary>
        public void UpdateAnnotationLayout()
        {
            OblaLio.Annotations.AnnotationHelper.NoteTextUpdateAnnotationLayout(
                NoteText, this.OriginalAnnotation.AnchorPosition);
        }

        /// <summary>
        /// The connect points available on the evaluation
        /// </summary>
        public IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
            get { return OriginalAnnotation.ConnectPointTags; }
        }

        /// <summary>
        /// Try to evaluate the outer point of the connection tag in the model space of the annotation
        /// </summary>
        public bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            return OblaLio.Annotations.AnnotationHelper.TryEvaluateOuterPoint(this, tag, out point);
        }

        /// <summary>
        /// Try to evaluate the inner point of the connection tag in the model space of the annotation
        /// </summary>
        public bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            return OblaLio.Annotations.AnnotationHelper.TryEvaluateInnerPoint(this, tag, out point);
        }

        /// <summary>
        /// Evaluate the normal of a connection tag on the annotations
        /// </summary>
        public bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
        {
            return OblaLio.Annotations.AnnotationHelper.TryEvaluateNormal(this, tag, out direction);
        }

        public bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
        {
            return LeaderHelper.TryGetNoteDisambiguityTag(tag, out disambiguationTag);
        }

        /// <summary>
        /// Update the children.
        /// </summary>
        public void UpdateChildren()
        {
            originalNote.UpdateChildren();
        }

        /// <summary>
        /// Whether the note is considered to have a property linking it to an eval.  Typically this should be used for GetTargetMoniker() and with UsesModelSpace==false.
        /// </summary>
        public CosmeticSpaceType CosmeticSpace
        {
            get
            {
                return originalNote.CosmeticSpace;
            }
            set
            {
                /* do nothing */
            }
        }

        public ICollection<ITrimmedCurve> TrimmedCurves
        {
            get { return Collections.EmptyCollection<ITrimmedCurve>.Default; }
        }

        /// <summary>
        /// Gets the font properties from the text property file attached to the object.  <seealso cref="FontProperties"/>
        /// </summary>
        /// <param name="fontProperties">Receives a copy of the font properties for the annotation object</param>
        /// <returns>returns true to indicate the fontProperties output is valid</returns>
        public bool TryGetFontProperties(out IFontProperties fontProperties)
        {
            fontProperties = null;
            return false;
        }

        /// <summary>
        /// Sets the font properties on all the text for the object in the selection example notes.
        /// </summary>
        /// <param name="fontProperties">FontProperties are used as storage for one font property at a time, because 
        /// a TextProperty file may only be set on a text field instance, in order to prevent this</param>
        public void SetFontProperties(IFontProperties fontProperties)
        {
            // to prevent large amounts of resizing flicker do nothig.
            // but this could go a lot less efficiently and would be pretty useful.
        }

        /// <summary>
        /// Gets the paragraph properties from the text property file attached to the object.; <seealso cref="FontProperties"/>
        /// </summary>
        /// <param name="paragraphProperties">Receives a copy of the paragraph properties for the annotation object</param>
        /// <returns>returns true to indicate the paragraphProperties output is valid</returns>
        public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
        {
            paragraphProperties = null;
            return false;
        }

        /// <summary>
        /// Sets the paragraph properties on all the text for the object in the selection example notes.
        /// </summary>
        /// <param name="paragraphProperties">ParagraphProperties are used as storage for one paragraph property at a time, because 
        /// a TextProperty file may only be set on a text field instance, in order to prevent this</param>
        public void SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
            // to prevent large amounts of resizing flicker do nothig.
            // but this could go a lot less efficiently and would be pretty useful.
        }

        /// <summary>
        /// Modifies the glyph for the object to make it grow or shrink by a percentage.
        /// </summary>
        /// <param name="increment"><paramref name="increment"/>=1.0 will double the size of the glyph.
        /// <paramref name="increment"/>= -0.5 will make the glyph half the size.  In all cases any width factor difference
        /// will be split between the anchor and the leader attach point of the note's glyph, 
        /// but other glyph dimensions will remain unmodified on a change of width factor.
        /// </param>
        public void IncrementWidthFactor(double increment)
        {
            /* does nothing - width may not be meaningfully modified from an evaluation directly.*/
        }

        /// <summary>
        /// Mirrors the original note.
        /// </summary>
        public void Mirror()
        {
            originalNote.Mirror();
        }

        /// <summary>
        /// Callback to attach a mutually dependent (with this annotation) annotation to the original note.
        /// Used internally
        /// </summary>
        public void Attach(IAnnotation slave)
        {
            originalNote.Attach(slave);
        }

        /// <summary>
        /// Callback to cancel the attachment of a mutually dependent annotation to the original note.
        /// Used internally
        /// </summary>
        public void Detach(IAnnotation slave)
        {
            originalNote.Detach(slave);
        }

        /// <summary>
        /// Trys to get the master of this implicit reference note from the original note.
        /// </summary>
        public bool TryGetMaster(out IAnnotation master)
        {
            return originalNote.TryGetMaster(out master);
        }

        /// <summary>
        /// Mutually dependent annotations can change the position of annotations in an assembly reference.  This is used to get the
        /// mutually dependent annotations of this annotation, to accept its changes and get displayed in the same position in the
        /// assembly context.
        /// </summary>
        public IEnumerable<IAnnotation> Slaves
        {
            get { return originalNote.Slaves; }
        }

        /// <summary>
        /// Gets the anchor frame that this implicit reference note depends upon.
        /// </summary>
        /// <param name="frame"> the frame is filled with the content if true, and its value is undefined otherwise. </param>
        /// <returns> true if the original annotation has a master with a face, curve, or point, othertwise false. </returns>
        public bool TryGetFrameFromMaster(out IFrame frame)
        {
            return originalNote.TryGetFrameFromMaster(out frame);
        }

        /// <summary>
        /// Change the attached to design geometry connection tag on this object to a similar tag so that the object recomputes its 
        /// frame on next update.  This exists so annotations with otherwise independent lifetimes can be reface affixed with a respect 
        /// to a new anchor without intervention of UI or making the annotation mutually dependent with another object.
        /// </summary>
        public void AdjustConnectionTag()
        {
        }

        /// <summary>
        /// Whether or not the layer properties of the objects may be changed
        /// </summary>
        public bool IsLayerReadOnly
        {
            get { return true; }
        }

        ILayer IHasLayer.Layer
        {
            get { return ((IHasLayer)originalNote).Layer; }
            set { /* do nothing */}
        }

        bool IHasLayer.IsLocked
        {
            get { return ((IHasLayer)originalNote).IsLocked; }
            set { /* do nothing */}
        }

        ILineStyle IHasLayer.LineStyle
        {
            get { return ((IHasLayer)originalNote).LineStyle; }
            set { /* do nothing */}
        }

        LineWeight IHasLayer.LineWeight
        {
            // Reading the weight goes through the effective line weight, which is the original
            // note's override.
            get { return ((IHasLineWeight)this).EffectiveLineWeight; }
            set { /* do nothing */}
        }

        /// <summary>
        /// Gives access to this object through the interface, so explicitly implemented members
        /// such as OverrideLineWeight can be reached.
        /// </summary>
        protected IImplicitReferenceNote IImplicitReferenceNote
        {
            get { return this; }
        }

        LineWeight IHasLineWeight.EffectiveLineWeight
        {
            // The effective weight is always the override taken from the original note.
            get { return IImplicitReferenceNote.OverrideLineWeight; /* defaults off is reference note is defaults off, defaults on if otherwise*/ }
        }

        LineWeight IHasLineWeight.OverrideLineWeight
        {
            get { return originalNote.OverrideLineWeight; }
            set { /* do nothing */}
        }

        bool IHasLineWeight.IsReadOnly
        {
            get { return originalNote.IsReadOnly; }
        }


        public bool? MasterOverrideVisibility
        {
            get
            {
                return originalNote.MasterOverrideVisibility;
            }
            set
            {
                /* do nothing */
            }
        }

        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            get { return VisibilityLinkageType.AnnotationToOriginal; }
        }

        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get { return true; }
        }

        /// <summary>
        /// Visibility is linked to the original note, so this copy is shown or hidden along with
        /// it.
        /// </summary>
        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get { return this.originalNote; }
        }

        bool? IHasLocking.OverrideLocking
        {
            get { return originalNote.OverrideLocking; }
            set { /* do nothing */}
        }

        bool IHasLocking.EffectiveLocking
        {
            get { return originalNote.EffectiveLocking; }
        }

        /// <summary>
        /// Gets the detail settings that applies to this note, including overriding which should be locks if the settings may not change.
        /// </summary>
        public IDetailSettings DetailSettings
        {
            get
            {
                var settings = AnnotationHelper.GetEffectiveDetailSettingsEval< IObjectDetailSettings>(this);
                // Falls back to the settings of the context when no detail settings apply to this
                // note.
                return settings ?? DetailSettingsHelper.GetSettings(Context);
            }
        }

        private IScaledDetailSettings ScaledDetailSettings
        {
            get
            {
                return AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
            }
        }

        IScaledDetailSettings IHasScaledDetailSettings.DetailSettings
        {
            get
            {
                return ScaledDetailSettings;
            }
        }

        IScaledDetailSettings IHasScaledDetailSettings.DemandSettings
        {
            // This note's settings are only looked up; demanding them always throws.
            get { throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation"); }
        }

        /// <summary>
        /// The effective annotation scale.  Some annotations sizes depend on the scale, others not.
        /// </summary>
        public double SettingsScale
        {
            get
            {
                var scaledDetailSettings = this.ScaledDetailSettings;
                if (scaledDetailSettings != null)
                {
                    return scaledDetailSettings.Scale;
                }
                return 1.0;
            }
        }

        private IScaledDetailSettings GetScaledDetailSettingsForLineStyle()
        {
            // Uses the parent's settings and not this note's own, unlike ScaledDetailSettings.
            return DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(Parent);
        }

        private double GetSettingsLineStyleScale()
        {
            var detailSettings = GetScaledDetailSettingsForLineStyle();
            if (detailSettings != null)
            {
                return detailSettings.Scale;
            }
            return 1.0;
        }


        /// <summary>
        /// Always is a scale of 1.0 if we are not using dimensional scaling to size line styles (this just saves a call to the evaluator above if not in dimensional scale mode)
        /// </summary>
        public double SettingsLineStyleScale
        {
            get
            {
                // Checks are suspended while the scale is read, because reading the settings can
                // reach members that would start another update check on this object.
                bool wasChecking = this.CheckUpdateAndSuspend();
                try
                {
                    // The scale is computed once per update; Update resets it to null so that the
                    // next read recomputes it.
                    if (cachedSettingsLineStyleScale == null)
                    {
                        cachedSettingsLineStyleScale = GetSettingsLineStyleScale();
                    }
                    return cachedSettingsLineStyleScale.Value;
                }
                finally
                {
                    this.RestoreCheckUpdate(wasChecking);
                }
            }
        }

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings
        {
            get
            {
                return AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>(this);
            }
        }

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings
        {
            get { throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation"); }
        }

        IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DetailSettings
        {
            get
            {
                return AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
            }
        }

        IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DemandSettings
        {
            get { throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation"); }
        }

        /// <summary>
        /// Returns whether the objects respresent the same point in the application regardless of whether they are the same object.  Overriden so that implicit evaluations
        /// representing the same idea but retried multiple times in a selection browser will come out the same.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ImplicitReferenceNote))
            {
                return false;
            }
            var other = (ImplicitReferenceNote)obj;
            // Two copies are equal when they share the same parent object and wrap equal original
            // notes, so copies re-created for the same parent and note compare equal even though
            // they are distinct instances.
            return ReferenceEquals(other.Parent, this.Parent) && this.originalNote.Equals(other.originalNote);
        }

        /// <summary>
        /// see documentation on Equals - should be overloaded to be equal for objects that compare equal, in this implementation it is necessary.
        /// </summary>
        public override int GetHashCode()
        {
            // Combines the same two parts Equals compares, so copies that compare equal also hash
            // alike; keep both methods in step if either changes.
            return Parent.GetHashCode() ^ originalNote.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker is built from the parent's target moniker and the original's target
            // moniker, so every copy of the same note under the same parent resolves alike.
            return new ImplicitReferenceNoteMoniker< TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.originalNote.GetTargetMoniker(sourceContext));
        }

        /// <summary>
        /// Writes a description of the state of the object and its children to string builder.
        /// <param name="sb"> output for the result.  null is not allowed even if the object is null, zero length.</param>
        /// <param name="label"> text which is output at the beginning of the dump.  If null, prefix is used to label the output.</param>
        /// <param name="prefix"> text which is output at the beginning of every line of indentation matching the level of indentation.  
        /// Typically these lines are all generated starting from a single call to DebugDump and recursive calls starting with prefix.</param>
        /// </summary>
        public void DebugDump(System.Text.StringBuilder sb, string label, string prefix)
        {
            // A null prefix or label is treated as empty.
            if (prefix == null)
            {
                prefix = string.Empty;
            }
            if (label == null)
            {
                label = string.Empty;
            }
            sb.Append(prefix);
            if (!string.IsNullOrEmpty(label))
            {
                sb.Append(label);
            }
            sb.Append(this.ToString());
            sb.Append(": ");
            sb.AppendLine();
            // The text is dumped two spaces deeper than this object's own line.
            this.NoteText.DebugDump(sb, "text: ", prefix + "  ");
        }

        /// <summary>
        /// Returns a printable representation of the object and all its children for debugging.
        /// </summary>
        public string DebugToString()
        {
            var  sb = new System.Text.StringBuilder();
            DebugDump(sb, string.Empty, string.Empty);
            return sb.ToString();
        }

        public void DebugWrite()
        {
        }

        /// <summary>
        /// Gets the <see cref="ITrimmedCurve"/>s for this member.  This is necessary to get the Draft View to grab a ViewSpaceObject which is being stacked for proper clip box computation 
        /// </summary>
        public IList<ITrimmedCurve> AttachmentCurves
        {
            get
            {
                return Collections.EmptyList<ITrimmedCurve>.Default;  // substitute this since ImplicitReferenceNote doens't appear in Feature based DraftView grabbing of annotations.
            }
        }

        /// <summary>
        /// If Color can be set on the notes, then the original note to set color on, otherwise null
        /// </summary>
        public IHasColor ColorDeterminant
        {
            get { return OriginalNote; }
        }

        /// <summary>
        /// True if color may be set on the ColorDeterminant annotation's color, false if not.
        /// </summary>
        public bool SetColorOnDeterminant
        {
            get { return false; }
        }
    }
}
