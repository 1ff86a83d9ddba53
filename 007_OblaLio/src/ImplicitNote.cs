/*
 * Presents an original note as a per-dimension view whose text and evaluated frame live in a
 * NoteLocalData entry that the parent dimension presentation stores, keyed by the original note.
 * Reads of text, frame, transform, line style scale and attachment curves go through lazy caches.
 * CheckUpdate refreshes them and Update clears them, while RecordUpdateState lists the states they
 * depend on: parent, original note, units and detail settings. Text edits write the same change
 * into both the local text and the original note's text, and several call Backup first. Layer,
 * locking, line weight, visibility override and colour go to the parent, while mirroring,
 * attach/detach and layout updates are forwarded to the original note.
 */
namespace OblaLio
{
  using OblaLio.Geometry;
  using OblaLio.Annotations;
  using OblaLio.Fonts;
  using OblaLio.Collections;
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Text;

  /// <summary>
  /// Two wrappers built for the same parent and original note compare equal and hash alike, even
  /// though each creates its own handle boxes.
  /// </summary>
  public class ImplicitNote : ImplicitEvaluation<IImplicitNote>, IImplicitNote, IImplicitNoteBase, IImplicitAnnotation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, OblaLio.Annotations.IAnnotation, IHasMoniker<OblaLio.Annotations.IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, OblaLio.Annotations.IAnnotationBase, OblaLio.Geometry.IBounded, OblaLio.Annotations.INote, IHasMoniker<OblaLio.Annotations.INote>, IDebugPrint, IDebugToString, IHasAttachmentCurves, IUniqueDatumAnnotation
  {
    /// <summary>
    /// When true, each recomputation of NoteText pulls the original note's text into the local
    /// data. When false, the local text is kept until a session update is flagged.
    /// </summary>
    private bool enableUpdateByOriginal = true;
    private OblaLio.Annotations.INote originalNote;
    /// <summary>
    /// The three handle boxes made in the constructor are held only through these weak references,
    /// which GetChildren passes along.
    /// </summary>
    private WeakReference<INoteHandleBox> noteHandleBoxCache = new WeakReference<INoteHandleBox>();
    private WeakReference<IGeneralNoteShoulderHandleBox> leftShoulderCache = new WeakReference<IGeneralNoteShoulderHandleBox>();
    private WeakReference<IGeneralNoteShoulderHandleBox> rightShoulderCache = new WeakReference<IGeneralNoteShoulderHandleBox>();
    private OblaLio.Geometry.Matrix transformToModel;
    /// <summary>
    /// One-shot flag: the next NoteText read reloads the original's text even when updates by
    /// original are disabled, then clears it.
    /// </summary>
    private bool sessionUpdated = false;
    /// <summary>
    /// Turned off by CheckUpdateAndSuspend while a getter computes, so nested reads of other cached
    /// members skip the state check.
    /// </summary>
    private bool doCheckUpdate = true;
    private IText cachedText;
    private OblaLio.Geometry.IFrame cachedFrame;
    private CachedDataStateInDefAndEval cachedDataState;
    /// <summary>
    /// Null means not computed yet; Update resets it.
    /// </summary>
    private double? cachedSettingsLineStyleScale;
    private IList<ITrimmedCurve> attachmentCurves;

    public ImplicitNote(
      IDimensionPresentation parent,
      OblaLio.Annotations.INote originalNote)
      : base((IEvaluation) parent)
    {
      this.originalNote = originalNote;
      // One handle box for the note body and one for each shoulder; only weak references keep them
      // here.
      this.noteHandleBoxCache.Target = (INoteHandleBox) new NoteHandleBox((IImplicitNote) this);
      this.leftShoulderCache.Target = (IGeneralNoteShoulderHandleBox) new GeneralNoteShoulderHandleBox((IImplicitNote) this, DimensionShoulderPosition.Left);
      this.rightShoulderCache.Target = (IGeneralNoteShoulderHandleBox) new GeneralNoteShoulderHandleBox((IImplicitNote) this, DimensionShoulderPosition.Right);
    }

    /// <summary>
    /// Unwraps one level. An implicit note yields its OriginalNote as TNote, or null if that is not
    /// a TNote; any other note comes back unchanged.
    /// </summary>
    public static TNote GetImplicitNoteOriginal<TNote>(TNote note) where TNote : class, OblaLio.Annotations.INote => note is IImplicitNote implicitNote ? implicitNote.OriginalNote as TNote : note;

    public static TNote GetImplicitNoteMaster<TNote>(TNote note) where TNote : class, OblaLio.Annotations.INote
    {
      OblaLio.Annotations.INote note1 = (OblaLio.Annotations.INote) note;
      // Follows OriginalNote through nested implicit notes until a non-implicit note or null is
      // reached. With A and B implicit and A→B→C, the result is C, cast to TNote.
      while (note1 != null && note1 is IImplicitNote implicitNote)
        note1 = implicitNote.OriginalNote;
      return note1 as TNote;
    }

    public INoteLocalData NoteLocalData
    {
      get
      {
        INoteLocalData noteLocalData;
        // Local data is built once per original note in the parent's unversioned table and reused
        // by later reads, including reads through any other wrapper of the same parent and
        // original.
        if (!this.Parent.UnversionedNoteDataTable.TryGetValue(this.originalNote, out noteLocalData))
        {
          OblaLio.Annotations.IEvaluatedAnnotationFrame evaluatedAnnotationFrame1 = (OblaLio.Annotations.IEvaluatedAnnotationFrame) null;
          // A dimension-curve frame is re-instanced for this note with its interval offset. Any
          // other evaluated frame is copied and given the original's current frame, with this
          // wrapper as the owning annotation.
          if (!(this.originalNote.EvaluatedFrame is OblaLio.Annotations.IDimensionCurveNoteFrame evaluatedFrame1))
          {
            OblaLio.Annotations.IEvaluatedAnnotationFrame evaluatedAnnotationFrame2 = this.originalNote.EvaluatedFrame;
            OblaLio.Geometry.IFrame frame = this.originalNote.Frame;
            evaluatedAnnotationFrame1 = (OblaLio.Annotations.IEvaluatedAnnotationFrame) evaluatedAnnotationFrame2.CopyAndSetForm(frame, (OblaLio.Annotations.IAnnotation) this);
          }
          else
            evaluatedAnnotationFrame1 = evaluatedFrame1.CreateInstance((OblaLio.Annotations.INote) this, this.Parent, evaluatedFrame1.GetIntervalOffset((OblaLio.Annotations.INote) this), (OblaLio.Annotations.IDimensionCurveNoteFrame) null);
          // The local data starts from the original's NoteText, the parent's definition and this
          // note's moniker.
          noteLocalData = (INoteLocalData) new NoteLocalData(evaluatedAnnotationFrame1, (IText) this.originalNote.NoteText, (IDefinition) this.Parent.Definition, this.Moniker);
          this.Parent.UnversionedNoteDataTable[this.originalNote] = noteLocalData;
        }
        return noteLocalData;
      }
    }

    public bool EnableUpdateByOriginal
    {
      get => this.enableUpdateByOriginal;
      set
      {
        // Setting the current value does nothing, so a pending session update survives.
        if (this.enableUpdateByOriginal == value)
          return;
        // Turning updates back on first merges the local text into the original, so edits made
        // while updates were off reach the original before it becomes the text source again.
        if (value)
          this.UpdateOriginal();
        this.enableUpdateByOriginal = value;
        // Any real change drops a pending session update.
        this.sessionUpdated = false;
      }
    }

    public void UpdateOriginal()
    {
      ((Text) this.originalNote.NoteText).MergeText(this.NoteLocalData.Text, true);
      this.originalNote.NoteText.UpdateLayout();
      AnnotationHelper.NoteTextUpdateAnnotationLayout((IText) this.originalNote.NoteText, this.originalNote.AnchorPosition);
    }

    public bool SessionUpdated
    {
      // Write-only: setting true makes the next NoteText read reload from the original once.
      set => this.sessionUpdated = value;
    }

    public new IDimensionPresentation Parent
    {
      get => (IDimensionPresentation) base.Parent;
      // The parent of an implicit note is fixed; assigning one always throws.
      set => throw ImplicitEvaluationBase.ErrorNotSupported;
    }

    /// <summary>
    /// Implicit notes create no occurrence; callers get null.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance) => (IOccurrence) null;

    public OblaLio.Annotations.IAnnotation OriginalAnnotation => (OblaLio.Annotations.IAnnotation) this.originalNote;

    public OblaLio.Annotations.INote OriginalNote => this.originalNote;

    public bool IsOriginalReadOnly => false;

    public IMoniker<OblaLio.Annotations.INote> GetTargetMoniker(
      IEvalContext sourceContext)
    {
      return (IMoniker<OblaLio.Annotations.INote>) this.GetMoniker<OblaLio.Annotations.INote>(sourceContext);
    }

    public IMoniker<OblaLio.Annotations.INote> Moniker => (IMoniker<OblaLio.Annotations.INote>) this.GetMoniker<OblaLio.Annotations.INote>(this.Context);

    public OblaLio.Annotations.INoteDef Definition => (OblaLio.Annotations.INoteDef) base.Definition;

    /// <summary>
    /// The base children and the three weak handle box caches are handed to the helper that
    /// assembles the note's children.
    /// </summary>
    public override IList<TChild> GetChildren<TChild>() => AnnotationHelper.GetNoteChildren<TChild>((IImplicitNote) this, this.noteHandleBoxCache, this.leftShoulderCache, this.rightShoulderCache, (IList<TChild>) base.GetChildren<TChild>());

    IMoniker<OblaLio.Annotations.IAnnotation> OblaLio.Annotations.IAnnotation.GetTargetMoniker(
      IEvalContext sourceContext)
    {
      // The explicit moniker members all go through GetMoniker, which pairs the parent's and the
      // original's target monikers.
      return this.GetMoniker<OblaLio.Annotations.IAnnotation>(sourceContext);
    }

    IMoniker<OblaLio.Annotations.IAnnotation> OblaLio.Annotations.IAnnotation.Moniker => this.GetMoniker<OblaLio.Annotations.IAnnotation>(this.Context);

    OblaLio.Annotations.IAnnotationDef OblaLio.Annotations.IAnnotation.Definition => (OblaLio.Annotations.IAnnotationDef) base.Definition;

    public OblaLio.Annotations.AnchorPosition AnchorPosition
    {
      // The anchor is always reported as LeftTop and assignments are ignored.
      get => OblaLio.Annotations.AnchorPosition.LeftTop;
      set
      {
      }
    }

    /// <summary>
    /// False when there is no original note.
    /// </summary>
    public bool CanBeRotated => this.originalNote != null && this.originalNote.CanBeRotated;

    IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(
      IEvalContext sourceContext)
    {
      return (IMoniker<IFramedEvaluation>) this.GetMoniker<IFramedEvaluation>(sourceContext);
    }

    IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker => (IMoniker<IFramedEvaluation>) this.GetMoniker<IFramedEvaluation>(this.Context);

    IMoniker<OblaLio.Annotations.IAnnotation> IHasMoniker<OblaLio.Annotations.IAnnotation>.GetTargetMoniker(
      IEvalContext sourceContext)
    {
      return (IMoniker<OblaLio.Annotations.IAnnotation>) this.GetMoniker<OblaLio.Annotations.IAnnotation>(sourceContext);
    }

    IMoniker<OblaLio.Annotations.IAnnotation> IHasMoniker<OblaLio.Annotations.IAnnotation>.Moniker => (IMoniker<OblaLio.Annotations.IAnnotation>) this.GetMoniker<OblaLio.Annotations.IAnnotation>(this.Context);

    IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(
      IEvalContext sourceContext)
    {
      return (IMoniker<IFramedEvaluation>) this.GetMoniker<IFramedEvaluation>(sourceContext);
    }

    IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker => (IMoniker<IFramedEvaluation>) this.GetMoniker<IFramedEvaluation>(this.Context);

    public bool IsSuppressed
    {
      // Implicit notes are never suppressed; assignments are ignored.
      get => false;
      set
      {
      }
    }

    public bool ReferenceEditingOnly => false;

    public FlagnoteType FlagnoteType
    {
      // The getter reads through NoteText, which may reload from the original, while the setter
      // works on the local data's text directly.
      get => this.NoteText.Properties.Flagnote == null ? FlagnoteType.None : this.NoteText.Properties.Flagnote.Type;
      set
      {
        // Returns early when the requested state already holds: no flagnote and None requested, or
        // a flagnote of the same type.
        if (this.NoteLocalData.Text.Properties.Flagnote == null)
        {
          if (value == FlagnoteType.None)
            return;
        }
        else if (this.NoteLocalData.Text.Properties.Flagnote.Type == value)
          return;
        if (value == FlagnoteType.None)
        {
          // Removing the flagnote clears it on both the local and the original text.
          this.NoteLocalData.Text.Properties.Flagnote = (Flagnote) null;
          this.originalNote.NoteText.Properties.Flagnote = (Flagnote) null;
        }
        else
        {
          // The minimum width is carried over when the type changes and starts at None when there
          // was no flagnote. A flagnote with width W switched to another type keeps W on both
          // texts.
          MinimumFlagnoteWidth flagnoteWidth = MinimumFlagnoteWidth.None;
          if (this.NoteLocalData.Text.Properties.Flagnote != null)
            flagnoteWidth = this.NoteLocalData.Text.Properties.Flagnote.MinimumFlagnoteWidth;
          // The local and original texts each receive their own flagnote from MakeFlagnote, with
          // the width copied onto each.
          this.NoteLocalData.Text.Properties.Flagnote = Flagnote.MakeFlagnote(value);
          this.NoteLocalData.Text.Properties.Flagnote.MinimumFlagnoteWidth = flagnoteWidth;
          this.originalNote.NoteText.Properties.Flagnote = Flagnote.MakeFlagnote(value);
          this.originalNote.NoteText.Properties.Flagnote.MinimumFlagnoteWidth = flagnoteWidth;
        }
      }
    }

    public MinimumFlagnoteWidth MinimumFlagnoteWidth
    {
      get => this.NoteText.Properties.Flagnote == null ? MinimumFlagnoteWidth.None : this.NoteText.Properties.Flagnote.MinimumFlagnoteWidth;
      set
      {
        // With no flagnote on the local text the value is dropped. The later write to the original
        // requires its text to carry a flagnote whenever the local text does.
        if (this.NoteLocalData.Text.Properties.Flagnote == null || this.NoteLocalData.Text.Properties.Flagnote.MinimumFlagnoteWidth == value)
          return;
        // Backup first copies the local text into the original and has the original record its
        // state, before either text changes.
        this.Backup();
        this.NoteLocalData.Text.Properties.Flagnote.MinimumFlagnoteWidth = value;
        this.originalNote.NoteText.Properties.Flagnote.MinimumFlagnoteWidth = value;
      }
    }

    public OblaLio.Annotations.INote PreviousNoteInTabOrder => (OblaLio.Annotations.INote) null;

    public OblaLio.Annotations.INote NextNoteInTabOrder => (OblaLio.Annotations.INote) null;

    public GdtStandard GdtStandard => Annotation.GetGdtStandard((OblaLio.Annotations.IAnnotation) this);

    public CircularTextType CircularTextType
    {
      get => this.NoteText.Properties.CircularTextProperties.Type;
      set
      {
        if (this.NoteLocalData.Text.Properties.CircularTextProperties.Type == value)
          return;
        this.Backup();
        // A NotCircular value is swapped for a fresh CircularTextProperties before the type is
        // set, so the change lands on a new object rather than on the NotCircular value; the
        // original's text is handled the same way.
        if (this.NoteLocalData.Text.Properties.CircularTextProperties == CircularTextProperties.NotCircular)
          this.NoteLocalData.Text.Properties.CircularTextProperties = new CircularTextProperties();
        this.NoteLocalData.Text.Properties.CircularTextProperties.Type = value;
        if (this.originalNote.NoteText.Properties.CircularTextProperties == CircularTextProperties.NotCircular)
          this.originalNote.NoteText.Properties.CircularTextProperties = new CircularTextProperties();
        this.originalNote.NoteText.Properties.CircularTextProperties.Type = value;
      }
    }

    public double CircularTextRadius
    {
      get => this.NoteText.Properties.CircularTextProperties.Radius;
      set
      {
        // Radii are compared with the library's length tolerance, so a change within that
        // tolerance is ignored and no backup is taken.
        if (Accuracy.EqualLengths(this.NoteLocalData.Text.Properties.CircularTextProperties.Radius, value))
          return;
        this.Backup();
        if (this.NoteLocalData.Text.Properties.CircularTextProperties == CircularTextProperties.NotCircular)
          this.NoteLocalData.Text.Properties.CircularTextProperties = new CircularTextProperties();
        this.NoteLocalData.Text.Properties.CircularTextProperties.Radius = value;
        if (this.originalNote.NoteText.Properties.CircularTextProperties == CircularTextProperties.NotCircular)
          this.originalNote.NoteText.Properties.CircularTextProperties = new CircularTextProperties();
        this.originalNote.NoteText.Properties.CircularTextProperties.Radius = value;
      }
    }

    public bool Stacked
    {
      get => this.NoteText.Properties.Stacked;
      set
      {
        // Only a real change triggers Backup and writes to both texts.
        if (this.NoteLocalData.Text.Properties.Stacked == value)
          return;
        this.Backup();
        this.NoteLocalData.Text.Properties.Stacked = value;
        this.originalNote.NoteText.Properties.Stacked = value;
      }
    }

    public OblaLio.Annotations.IText NoteText
    {
      get
      {
        // Reloads when nothing is cached or a session update is pending. With updates by original
        // off and no pending session, only the existing local text is cached.
        if (this.cachedText == null || this.sessionUpdated)
        {
          if (this.enableUpdateByOriginal || this.sessionUpdated)
            this.NoteLocalData.Text = this.originalNote.NoteText;
          this.cachedText = this.NoteLocalData.Text;
        }
        // The session flag serves a single read.
        if (this.sessionUpdated)
          this.sessionUpdated = false;
        return this.cachedText;
      }
      set
      {
        // The original is given the local data's Text after assignment, so both refer to what the
        // local data holds. The cached text is left as is until Update or a session update.
        this.NoteLocalData.Text = value;
        this.originalNote.NoteText = this.NoteLocalData.Text;
      }
    }

    public void MoveAndSetSize(
      OblaLio.Geometry.Vector translation,
      TextControlHandle textControlHandle,
      double width,
      double height)
    {
      // Moving and resizing is done by the shared annotation helper on this note.
      AnnotationHelper.MoveAndSetSize((OblaLio.Annotations.IAnnotation) this, translation, textControlHandle, width, height);
    }

    public void Backup()
    {
      // Copies the local text onto the original before the original's backup, so the recorded
      // state includes local edits.
      this.originalNote.NoteText = this.NoteLocalData.Text;
      this.originalNote.Backup();
    }

    public bool IsDatumSymbol => this.originalNote.IsDatumSymbol;

    public bool IsBalloon => this.originalNote.IsBalloon;

    public bool IsGeometricTolerance => this.originalNote.IsGeometricTolerance;

    public bool TryGetFontProperties(out IFontProperties fontProperties)
    {
      // Always succeeds, returning the whole-text font properties of the current NoteText; the
      // paragraph getter below works the same way.
      fontProperties = this.NoteText.WholeTextIFontProperties;
      return true;
    }

    public void SetFontProperties(IFontProperties fontProperties)
    {
      // Applied to the local text and the original's text, each separately.
      this.NoteLocalData.Text.SetFontProperties(fontProperties);
      this.originalNote.NoteText.SetFontProperties(fontProperties);
    }

    public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
    {
      paragraphProperties = this.NoteText.WholeTextIParagraphProperties;
      return true;
    }

    public void SetParagraphProperties(IParagraphProperties paragraphProperties)
    {
      this.NoteLocalData.Text.SetParagraphProperties(paragraphProperties);
      this.originalNote.NoteText.SetParagraphProperties(paragraphProperties);
    }

    /// <summary>
    /// Does nothing for implicit notes.
    /// </summary>
    public void IncrementWidthFactor(double increment)
    {
    }

    public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transf, double extension) => AnnotationHelper.GetBoundingBox((OblaLio.Annotations.INote) this, transf, extension);

    public OblaLio.Geometry.Box GetSceneBox(
      OblaLio.Geometry.Matrix transf)
    {
      // The scene box comes from the implicit note helper.
      return ImplicitNoteHelper.GetSceneBox((IImplicitNoteBase) this, transf);
    }

    public void ScaleViewSpaceValues(double scale, bool force) => AnnotationHelper.ScaleViewSpaceValues((OblaLio.Annotations.INote) this, scale, force);

    public bool AreViewSpaceValuesIndependent => true;

    public bool Editable => true;

    /// <summary>
    /// Equals the overload with an extension of 0.0.
    /// </summary>
    public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transf) => this.GetBoundingBox(transf, 0.0);

    public BoxUV PlaneBox => AnnotationHelper.GetPlaneBox((OblaLio.Annotations.INote) this);

    public ParamUV PlaneLocation
    {
      get => AnnotationHelper.GetPlaneLocation((OblaLio.Annotations.INote) this);
      set => AnnotationHelper.SetPlaneLocation((OblaLio.Annotations.INote) this, value);
    }

    /// <summary>
    /// Stores a new local data entry in the parent's versioned table, with the current evaluated
    /// frame copied and re-formed to the given frame and selection tolerance, keeping the current
    /// local text.
    /// </summary>
    public void SetFrame(OblaLio.Geometry.IFrame frame, double? selectionEps) => this.Parent.VersionedNoteDataTable[this.originalNote] = (INoteLocalData) new NoteLocalData(this.NoteLocalData.EvaluatedFrame.CopyAndSetForm(frame, (OblaLio.Annotations.IAnnotation) this, selectionEps, true), this.NoteLocalData.Text, (IDefinition) this.Parent.Definition, this.Moniker);

    public OblaLio.Geometry.IFrame Frame
    {
      get
      {
        // The state check comes first so that a stale cached frame is not returned.
        this.CheckUpdate();
        if (this.cachedFrame == null)
        {
          // Only when no frame is cached, the parent places its dimension notes before the
          // evaluated frame is read.
          this.Parent.PlaceDimensionNotes();
          this.cachedFrame = this.NoteLocalData.EvaluatedFrame.EvaluatedObject((OblaLio.Annotations.IAnnotation) this);
        }
        return this.cachedFrame;
      }
      // Assignment passes no selection tolerance.
      set => this.SetFrame(value, new double?());
    }

    public OblaLio.Annotations.IEvaluatedAnnotationFrame EvaluatedFrame
    {
      get => this.NoteLocalData.EvaluatedFrame;
      set
      {
        // Stores new data in the versioned table built from the original's text, not the local
        // text, then updates the parent and places its dimension notes again.
        this.Parent.VersionedNoteDataTable[this.originalNote] = (INoteLocalData) new NoteLocalData(value, (IText) this.originalNote.NoteText, (IDefinition) this.Parent.Definition, this.Moniker);
        ((IEvaluation) this.Parent).Update();
        this.Parent.PlaceDimensionNotes();
      }
    }

    /// <summary>
    /// The inverse is taken on every read; only TransformToModel is cached.
    /// </summary>
    public OblaLio.Geometry.Matrix TransformFromModel => this.TransformToModel.Inverse;

    public OblaLio.Geometry.Matrix TransformToModel
    {
      get
      {
        this.CheckUpdate();
        // Built once after each Update: a uniform scale by TransformToModelScale about the frame
        // origin combined with the transform to the frame.
        if (this.transformToModel == (OblaLio.Geometry.Matrix) null)
          this.transformToModel = OblaLio.Geometry.Matrix.CreateScaleAboutPoint(this.TransformToModelScale, this.Frame.Origin) * OblaLio.Geometry.Matrix.CreateTransformToFrame(this.Frame);
        return this.transformToModel;
      }
    }

    public double TransformFromModelScale
    {
      get
      {
        // Scale is the detail settings scale, or 1 with none, times the parent's
        // NoteScaleOverride. A settings scale of 2 and an override of 1.5 give 3, so
        // TransformToModelScale is 1/3.
        double scale = 1.0;
        IScaledDetailSettings effectiveDetailSettingsEval = AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>((OblaLio.Annotations.IAnnotation) this);
        if (effectiveDetailSettingsEval != null)
          scale = effectiveDetailSettingsEval.Scale;
        return scale * this.Parent.NoteScaleOverride;
      }
    }

    /// <summary>
    /// A zero product yields infinity under double division rather than an exception.
    /// </summary>
    public double TransformToModelScale => 1.0 / this.TransformFromModelScale;

    public double Width
    {
      // Converts between the original's units and model units. An original width of 30 with
      // TransformToModelScale 1/3 reads as 10, and setting 10 writes 30 back; Height works the
      // same way.
      get => this.originalNote.Width * this.TransformToModelScale;
      set => this.originalNote.Width = value * this.TransformFromModelScale;
    }

    public double Height
    {
      get => this.originalNote.Height * this.TransformToModelScale;
      set => this.originalNote.Height = value * this.TransformFromModelScale;
    }

    protected void RestoreCheckUpdate(bool old) => this.doCheckUpdate = old;

    /// <summary>
    /// Runs the state check once, turns further checks off and returns the previous flag. Callers
    /// must hand that flag to RestoreCheckUpdate, as SettingsLineStyleScale does in a finally
    /// block.
    /// </summary>
    protected bool CheckUpdateAndSuspend()
    {
      bool doCheckUpdate = this.doCheckUpdate;
      this.CheckUpdate();
      this.doCheckUpdate = false;
      return doCheckUpdate;
    }

    protected void CheckUpdate()
    {
      // Skipped while a getter has checks suspended.
      if (!this.doCheckUpdate)
        return;
      this.cachedDataState.CheckUpdate((IEvaluation) this);
    }

    public new void RecordUpdateState(IUpdateState state)
    {
      // Records the states the cached values depend on: base, parent, original note, then the
      // effective units and object detail settings when present.
      base.RecordUpdateState(state);
      state.AddState(((IEvaluation) this.Parent).UpdateState);
      state.AddState(((IEvaluation) this.originalNote).UpdateState);
      IEvaluation effectiveUnitsEval = DocumentUnitHelper.GetEffectiveUnitsEval((IEvaluation) this);
      if (effectiveUnitsEval != null)
        state.AddState(effectiveUnitsEval.UpdateState);
      IObjectDetailSettings effectiveDetailSettingsEval = DetailSettingsHelper.GetEffectiveDetailSettingsEval((IEvaluation) this);
      if (effectiveDetailSettingsEval != null)
        state.AddState(((IEvaluation) effectiveDetailSettingsEval).UpdateState);
      // The parent's scaled settings feed SettingsLineStyleScale. They are skipped when null or
      // when they are the same object already added as object detail settings, so no state is
      // added twice.
      IScaledDetailSettings evaluation = this.GetScaledDetailSettingsForLineStyle();
      if (evaluation == effectiveDetailSettingsEval || evaluation == null)
        return;
      state.AddState(((IEvaluation) evaluation).UpdateState);
    }

    public new void Update()
    {
      // Clears the lazy caches after the base update, so the next reads rebuild the frame,
      // transform, text, line style scale and attachment curves.
      base.Update();
      this.cachedFrame = (OblaLio.Geometry.IFrame) null;
      this.transformToModel = (OblaLio.Geometry.Matrix) null;
      this.cachedText = (IText) null;
      this.cachedSettingsLineStyleScale = new double?();
      this.attachmentCurves = (IList<ITrimmedCurve>) null;
    }

    /// <summary>
    /// Layout, connect point tags, child updates and cosmetic space all come from the original
    /// note.
    /// </summary>
    public void UpdateAnnotationLayout() => this.originalNote.UpdateAnnotationLayout();

    public IEnumerable<IAnnotationConnectPointTag> ConnectPointTags => this.originalNote.ConnectPointTags;

    public bool TryEvaluateOuterPoint(
      IAnnotationConnectPointTag tag,
      out OblaLio.Geometry.Point3D point)
    {
      return AnnotationHelper.TryEvaluateOuterPoint((OblaLio.Annotations.INote) this, tag, out point);
    }

    public bool TryEvaluateInnerPoint(
      IAnnotationConnectPointTag tag,
      out OblaLio.Geometry.Point3D point)
    {
      return AnnotationHelper.TryEvaluateInnerPoint((OblaLio.Annotations.INote) this, tag, out point);
    }

    public bool TryEvaluateNormal(
      IAnnotationConnectPointTag tag,
      out OblaLio.Geometry.Direction direction)
    {
      return AnnotationHelper.TryEvaluateNormal((OblaLio.Annotations.IAnnotation) this, tag, out direction);
    }

    public bool TryGetDisambiguationTag(
      IAnnotationConnectPointTag tag,
      out IAnnotationConnectPointTag disambiguationTag)
    {
      // Disambiguation depends only on the tag, through the leader helper.
      return LeaderHelper.TryGetNoteDisambiguityTag(tag, out disambiguationTag);
    }

    public void UpdateChildren() => this.originalNote.UpdateChildren();

    public CosmeticSpaceType CosmeticSpace
    {
      get => this.originalNote.CosmeticSpace;
      set => this.originalNote.CosmeticSpace = value;
    }

    /// <summary>
    /// Implicit notes expose no trimmed curves; a shared empty collection is returned.
    /// </summary>
    public ICollection<ITrimmedCurve> TrimmedCurves => (ICollection<ITrimmedCurve>) Collections.EmptyCollection<ITrimmedCurve>.Default;

    /// <summary>
    /// Mirroring, attach, detach and master lookup act on the original note.
    /// </summary>
    public void Mirror() => this.originalNote.Mirror();

    public void Attach(OblaLio.Annotations.IAnnotation slave) => this.originalNote.Attach(slave);

    public void Detach(OblaLio.Annotations.IAnnotation slave) => this.originalNote.Detach(slave);

    public bool TryGetMaster(out OblaLio.Annotations.IAnnotation master) => this.originalNote.TryGetMaster(out master);

    public IEnumerable<OblaLio.Annotations.IAnnotation> Slaves => this.originalNote.Slaves;

    public bool TryGetFrameFromMaster(out OblaLio.Geometry.IFrame frame) => this.originalNote.TryGetFrameFromMaster(out frame);

    /// <summary>
    /// Does nothing for implicit notes.
    /// </summary>
    public void AdjustConnectionTag()
    {
    }

    public bool IsLayerReadOnly => this.Parent.IsLayerReadOnly;

    ILayer IHasLayer.Layer
    {
      // Layer, locking and line style are read and written on the parent.
      get => this.Parent.Layer;
      set => this.Parent.Layer = value;
    }

    bool IHasLayer.IsLocked
    {
      get => this.Parent.IsLocked;
      set => this.Parent.IsLocked = value;
    }

    ILineStyle IHasLayer.LineStyle
    {
      get => this.Parent.LineStyle;
      set => this.Parent.LineStyle = value;
    }

    LineWeight IHasLayer.LineWeight
    {
      // Reads the effective weight, which is the parent's override, while assignment writes the
      // parent's LineWeight.
      get => ((IHasLineWeight) this).EffectiveLineWeight;
      set => this.Parent.LineWeight = value;
    }

    /// <summary>
    /// Typed self-reference used to reach explicitly implemented members.
    /// </summary>
    protected IImplicitNote IImplicitNote => (IImplicitNote) this;

    LineWeight IHasLineWeight.EffectiveLineWeight => this.IImplicitNote.OverrideLineWeight;

    LineWeight IHasLineWeight.OverrideLineWeight
    {
      get => this.Parent.OverrideLineWeight;
      set => this.Parent.OverrideLineWeight = value;
    }

    bool IHasLineWeight.IsReadOnly => this.Parent.IsReadOnly;

    public bool? MasterOverrideVisibility
    {
      get => this.Parent.MasterOverrideVisibility;
      set => this.Parent.MasterOverrideVisibility = value;
    }

    /// <summary>
    /// Visibility is linked to the original, with no special visibility parent.
    /// </summary>
    VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType => VisibilityLinkageType.WithOriginal;

    bool IHasLinkedVisibility.HasSpecialVisibilityParent => false;

    IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent => (IHasVisibility) null;

    bool? IHasLocking.OverrideLocking
    {
      get => this.Parent.OverrideLocking;
      set => this.Parent.OverrideLocking = value;
    }

    bool IHasLocking.EffectiveLocking => this.Parent.EffectiveLocking;

    /// <summary>
    /// Falls back to the context's settings when the annotation has no effective object detail
    /// settings.
    /// </summary>
    public IDetailSettings DetailSettings => AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>((OblaLio.Annotations.IAnnotation) this) ?? DetailSettingsHelper.GetSettings(this.Context);

    private IScaledDetailSettings ScaledDetailSettings => AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>((OblaLio.Annotations.IAnnotation) this);

    IScaledDetailSettings IHasScaledDetailSettings.DetailSettings => this.ScaledDetailSettings;

    /// <summary>
    /// Demanding settings always throws for an annotation; the generic interfaces below do the
    /// same.
    /// </summary>
    IScaledDetailSettings IHasScaledDetailSettings.DemandSettings => throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation");

    public double SettingsScale
    {
      get
      {
        IScaledDetailSettings scaledDetailSettings = this.ScaledDetailSettings;
        // Defaults to 1 when no scaled settings apply.
        return scaledDetailSettings != null ? scaledDetailSettings.Scale : 1.0;
      }
    }

    /// <summary>
    /// The line style scale uses the parent's scaled detail settings, not this annotation's own.
    /// </summary>
    private IScaledDetailSettings GetScaledDetailSettingsForLineStyle() => DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>((IEvaluation) this.Parent);

    private double GetSettingsLineStyleScale()
    {
      IScaledDetailSettings forLineStyle = this.GetScaledDetailSettingsForLineStyle();
      return forLineStyle != null ? forLineStyle.Scale : 1.0;
    }

    public double SettingsLineStyleScale
    {
      get
      {
        // Checks stay suspended while the value is computed, so nested reads don't re-run the
        // state check. The finally block restores the previous flag even when computing throws.
        bool doCheckUpdate = this.CheckUpdateAndSuspend();
        try
        {
          if (!this.cachedSettingsLineStyleScale.HasValue)
            this.cachedSettingsLineStyleScale = new double?(this.GetSettingsLineStyleScale());
          return this.cachedSettingsLineStyleScale.Value;
        }
        finally
        {
          this.RestoreCheckUpdate(doCheckUpdate);
        }
      }
    }

    IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings => AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>((OblaLio.Annotations.IAnnotation) this);

    IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings => throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation");

    IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DetailSettings => AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>((OblaLio.Annotations.IAnnotation) this);

    IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DemandSettings => throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation");

    /// <summary>
    /// The parent is compared by reference and the original by Equals. The hash XORs the same two
    /// parts, keeping it consistent with Equals.
    /// </summary>
    public override bool Equals(object obj) => obj is ImplicitNote implicitNote && (object) implicitNote.Parent == (object) this.Parent && this.originalNote.Equals((object) implicitNote.originalNote);

    public override int GetHashCode() => this.Parent.GetHashCode() ^ this.originalNote.GetHashCode();

    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(
      IEvalContext sourceContext)
    {
      // Builds a composite moniker from the parent's and the original's target monikers in the
      // source context.
      return (IMoniker<TEvaluation>) new ImplicitNoteMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.originalNote.GetTargetMoniker(sourceContext));
    }

    public void DebugDump(StringBuilder sb, string label, string prefix)
    {
      // A null prefix or label becomes empty.
      if (prefix == null)
        prefix = string.Empty;
      if (label == null)
        label = string.Empty;
      // Writes prefix, label, ToString() and ": " on one line, then dumps the text on the
      // following lines with the prefix indented by two spaces.
      sb.Append(prefix);
      if (!string.IsNullOrEmpty(label))
        sb.Append(label);
      sb.Append(this.ToString());
      sb.Append(": ");
      sb.AppendLine();
      ((IDebugPrint) this.NoteText).DebugDump(sb, "text: ", prefix + "  ");
    }

    public string DebugToString()
    {
      StringBuilder sb = new StringBuilder();
      // Dumps with an empty label and prefix.
      this.DebugDump(sb, string.Empty, string.Empty);
      return sb.ToString();
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    public void DebugWrite()
    {
    }

    public IList<ITrimmedCurve> AttachmentCurves
    {
      get
      {
        this.CheckUpdate();
        if (this.attachmentCurves == null)
        {
          // The box edges lie in the frame's XY plane, with corners taken in parameter order
          // (0,0), (1,0), (1,1), (0,1).
          Plane plane = new Plane(this.Frame.Origin, this.Frame.DirX, this.Frame.DirY);
          BoxUV planeBox = this.PlaneBox;
          Point3D[] point3DArray = new Point3D[4]
          {
            plane.Evaluate(planeBox[0.0, 0.0]).Point,
            plane.Evaluate(planeBox[1.0, 0.0]).Point,
            plane.Evaluate(planeBox[1.0, 1.0]).Point,
            plane.Evaluate(planeBox[0.0, 1.0]).Point
          };
          this.attachmentCurves = (IList<ITrimmedCurve>) new List<ITrimmedCurve>();
          // Edges whose ends coincide are skipped. A box of zero height gives two segments over
          // the same points, bottom and top, and a box collapsed to a point gives an empty list.
          if (point3DArray[0] != point3DArray[1])
            this.attachmentCurves.Add((ITrimmedCurve) new LineSegment(point3DArray[0], point3DArray[1]));
          if (point3DArray[1] != point3DArray[2])
            this.attachmentCurves.Add((ITrimmedCurve) new LineSegment(point3DArray[1], point3DArray[2]));
          if (point3DArray[2] != point3DArray[3])
            this.attachmentCurves.Add((ITrimmedCurve) new LineSegment(point3DArray[2], point3DArray[3]));
          if (point3DArray[3] != point3DArray[0])
            this.attachmentCurves.Add((ITrimmedCurve) new LineSegment(point3DArray[3], point3DArray[0]));
        }
        return this.attachmentCurves;
      }
    }

    /// <summary>
    /// Colour is set on the parent rather than on this note.
    /// </summary>
    public IHasColor ColorDeterminant => (IHasColor) this.Parent;

    public bool SetColorOnDeterminant => true;
  }
}
