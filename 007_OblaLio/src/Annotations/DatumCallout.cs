/*
 * Defines a datum callout annotation, drawn as one or more circles stacked along a layout side,
 * each crossed by a diameter line along its local X axis and carrying an upper and a lower note,
 * plus the value struct that passes one note pair's texts and position to and from the GUI.
 * Geometry, plane box, connect point tags and model scale are computed lazily into private caches
 * that Update clears and that accessors refill after CheckUpdate. Notes live in an implicit child
 * cache keyed by (callout index, isUpper), which is invalidated when the definition's update state
 * changes. Most settings forward to IDatumCalloutDef, so the definition holds the persistent
 * state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Data that is exchanged with the GUI, and represents the current state
    /// of some DatumCalloutNote
    /// </summary>
    [Serializable]
    public struct DatumCalloutNoteData : IDatumCalloutNoteData
    {
        private IText upperText;
        private IText lowerText;
        private Vector position;
        #region properties

        /// <inheritdoc/>
        public Vector Position { get { return position; } }
        #endregion

        /// <summary>
        /// Gets the moniker of the note that holds the upper or lower text of a callout.
        /// </summary>
        public static IMoniker<INote> GetParentNoteMoniker(IDatumCalloutDef def, int index, bool isUpper)
        {
            // The key pair (index, isUpper) has the same shape as the keys DatumCalloutNoteCache
            // yields, so the moniker points at the note that holds that text.
            return new DatumCalloutNoteMoniker<INote>(new BasicMoniker<IDatumCallout>(def), new Pair<int, bool>(index, isUpper));
        }

        /// <summary>
        /// The incoming texts are copied into new texts whose evaluation provider belongs to the
        /// matching note of the given callout definition, so references inside the text resolve
        /// against that note: the upper text is bound to key (index, true) and the lower text to
        /// (index, false).
        /// </summary>
        public DatumCalloutNoteData(IText upperText, IText lowerText, Vector position, IDatumCalloutDef parent, int index)
        {
            this.position = position;
            this.upperText = Text.MakeText(EvaluationProviderFactory.CreateProvider<INote>(parent, GetParentNoteMoniker(parent, index, true)));
            ((Text)this.upperText).CopyText(upperText);
            this.lowerText = Text.MakeText(EvaluationProviderFactory.CreateProvider<INote>(parent, GetParentNoteMoniker(parent, index, false)));
            ((Text)this.lowerText).CopyText(lowerText);
       }
        #region IDatumCalloutNoteData Members

        ///  <inheritdoc/> 
        public DatumCalloutNoteData(IText upperText, IText lowerText, Vector position)
        {
            // Unlike the other constructor, this one keeps the texts' own evaluation context and
            // only clones them.
            this.position = position;
            this.upperText = upperText.CloneText();
            this.lowerText = lowerText.CloneText();
        }

        /// <inheritdoc/>
        public IText UpperText
        {
            get { return this.upperText; }
        }

        /// <inheritdoc/>
        public IText LowerText
        {
            get { return this.lowerText; }
        }
        #endregion

        #region IEquatable<IDatumCalloutNoteData> Members

        /// <inheritdoc/>
        public bool Equals(IDatumCalloutNoteData other)
        {
            // Position is compared by value, while the texts are compared with ==, which on
            // interface-typed values compares references.
            return this.position.Equals(other.Position) && this.upperText == other.UpperText && this.lowerText == other.LowerText;
        }
        #endregion

    }
    /// <summary>
    /// Defines a DatumCallout, an annotation on the view plane. 
    /// </summary>
    public class DatumCallout : Annotation, IDatumCallout
    {
        public override void RecordUpdateState(IUpdateState state)
        {
            // Base state is recorded first, and a refresh below happens only if a referenced datum
            // target has changed since the text last read it.
            base.RecordUpdateState(state);
            // Key (0, false) selects the lower note of the first callout, which is the text that
            // can hold a datum target reference.
            var upperNote = this.GetNote(new Pair<int, bool>(0, false)); //We check the small text because this can reference a datum
            if (upperNote != null && this.UnVersionedVariableTextFields.Count > 0)
            {
                // The reference run is looked up by the lower datum target tag; a null result
                // means the text holds no such reference and nothing needs refreshing.
                var variableText = upperNote.NoteText.TryGetReferenceTextRunByTag(DatumTargetTextReference.IdTagLower, false);
                if (variableText != null)
                {
                    var textReference = variableText.TextReference as DatumTargetTextReference;
                    if (textReference != null && !string.IsNullOrEmpty(textReference.LastDatumTargetName))
                    {
                        var referenceDt = textReference.Reference as IDatumTarget;
                        // A refresh is triggered when the referenced target is no longer alive or
                        // has been renamed since the reference stored its last name; both the
                        // callout and the note are updated so the displayed name is rebuilt.
                        if (!referenceDt.IsAlive() || referenceDt.Name != textReference.LastDatumTargetName)
                        {
                            this.Update();
                            upperNote.Update();
                        }
                    }
                }
            }
        }
        /// <inheritdoc/>
        public override void Update()
        {
            base.Update();
            // The note cache is invalidated and the current update state stored together, so
            // CheckUpdateNoteCache does not invalidate it again for the same state.
            noteCache.Invalidate();
            updateStateAtLastCacheUpdate = Definition.UpdateState;

            // Clearing these fields makes the next reader rebuild them: circles and lines through
            // TryGetData, the plane box and tags through their cached properties, and the scale
            // through TransformFromModelScale.
            cachedConnectPointTags = null;
            cachedPlaneBox = null;
            cachedLines = null;
            cachedCircles = null;
            modelScale = null;
        }

        #region properties
        /// <inheritdoc/>
        public bool IsTargetHidden
        {
            // These properties hold no state of their own; reads and writes go straight to the
            // definition.
            get { return Definition.IsTargetHidden; }
            set { Definition.IsTargetHidden = value; }
        }

        /// <inheritdoc/>
        public DatumCalloutTextPosition TextPosition
        {
            get { return Definition.TextPosition; }
            set { Definition.TextPosition = value; }
        }

        /// <inheritdoc/>
        public IDictionary<int, IDatumCalloutNoteData> VersionedVariableTextFields { get { return this.Definition.VersionedVariableTextFields; } }
        /// <inheritdoc/>
        public IDictionary<int, IDatumCalloutNoteData> UnVersionedVariableTextFields { get { return this.Definition.UnVersionedVariableTextFields; } }

        /// <inheritdoc/>
        public int NumberOfCallouts
        {
            get { return Definition.NumberOfCallouts; }
            set { Definition.NumberOfCallouts = value; }
        }

        /// <summary>
        /// Lazily built geometry and scale; null means not yet computed, and Update resets all of
        /// them to null.
        /// </summary>
        private IList<ICircle> cachedCircles;
        private IList<LineSegment> cachedLines;
        private double? modelScale;
        /// <summary>
        /// Created once in the constructor with this callout as parent and never replaced.
        /// </summary>
        private readonly DatumCalloutNoteCache noteCache;

        /// <summary>
        /// Builds one circle and one horizontal diameter line per callout into cachedCircles and
        /// cachedLines, transformed into model space; returns false without touching the caches
        /// when there is no frame, the text height is not positive or there are no callouts.
        /// </summary>
        private bool TryGetData()
        {
            if (Frame == null)
            {
                return false;
            }

            if (!Accuracy.LengthIsPositive(this.TextHeight))
            {
                return false;
            }

            if (this.NumberOfCallouts < 1)
            {
                return false;
            }

            // The lists are assigned before the matrix check. If TransformToModel is null, the
            // method returns false and sets the caches back to null, so later calls retry.
            cachedCircles = new List<ICircle>();
            cachedLines = new List<LineSegment>();

            // The circle diameter is a ratio of the default text height, taken from the detail settings.
            double heightRatio = DetailSettingsHelper.GetSettings(this).DatumCalloutTextHeightRatio;
            // A non-positive setting falls back to a ratio of 3.5; with a default text height of
            // 2.5 this gives spacing 8.75 and radius 4.375.
            if (heightRatio <= 0)
            {
                heightRatio = 3.5;
            }

            Point3D center = Point3D.Origin;
            // Spacing equals the circle diameter, so neighbouring circles touch.
            double spacing = heightRatio * Annotation.DefaultTextHeight;//must be in the model space
            double radius = spacing / 2;

            var matrix = TransformToModel;
            if (matrix == null)
            {
                cachedCircles = null;
                cachedLines = null;
                return false;
            }

            // Multiple Callouts stack along the layout direction.
            for (int i = 0; i < this.NumberOfCallouts; i++)
            {
                // Make one circle/line at the center position.
                ICircle circle = new Circle(center, Direction.DirX, Direction.DirY, radius);
                LineSegment line = new LineSegment(center - Direction.DirX * radius, center + Direction.DirX * radius);
                // Shapes are built around the local center and then copied through the model
                // transform, so the cached lists hold model-space geometry.
                cachedCircles.Add(circle.CreateTransformedCopy(matrix));
                cachedLines.Add(line.CreateTransformedCopy(matrix));

                // For multiple callouts, position each line-circle pair relative to the global center position.
                switch (this.Layout)
                {
                    //The box for this direction is global to the annotation frame. 
                    case RectangleSide.Top: center += Direction.DirY * spacing; break;
                    case RectangleSide.Bottom: center -= Direction.DirY * spacing; break;
                    case RectangleSide.Left: center -= Direction.DirX * spacing; break;
                    case RectangleSide.Right: center += Direction.DirX * spacing; break;
                }
            }

            return true;
        }

        /// <inheritdoc/>
        public void SetFontProperties(IFontProperties fontProperties)
        {
            if (fontProperties == null)
            {
                return;
            }

            // The incoming properties are copied into a local object, and only the font size is
            // taken from it, becoming the text height through the TextHeight setter.
            var thisFontProperties = new FontProperties();
            thisFontProperties.SetFontProperties(fontProperties);
            if (thisFontProperties.FontSize.HasValue)
            {
                TextHeight = thisFontProperties.FontSize.Value;
                thisFontProperties.FontSize = null;
            }
        }

        /// <inheritdoc/>
        public bool TryGetFontProperties(out IFontProperties fontProperties)
        {
            // Only the font size is reported, as the current text height; the object is freshly
            // created, so the method returns true.
            fontProperties = new FontProperties()
            {
                FontSize = TextHeight
            };
            return fontProperties != null;
        }

        /// <inheritdoc/>
        public bool TryGetCircles(out IList<ICircle> circles)
        {
            circles = null;
            // CheckUpdate runs first so caches from an outdated state are cleared before being
            // reused; a failed TryGetData leaves the list null and the method returns false.
            CheckUpdate();
            if (cachedCircles == null) TryGetData();
            circles = cachedCircles;
            return circles != null;
        }

        /// <inheritdoc/>
        public bool TryGetLines(out IList<LineSegment> lines)
        {
            lines = null;
            CheckUpdate();
            // Lines are built together with circles in TryGetData, so either accessor fills both
            // caches.
            if (cachedLines == null) TryGetData();
            lines = cachedLines;
            return lines != null;
        }

        /// <inheritdoc/>
        public RectangleSide Layout
        {
            get { return this.Definition.Layout; }
            set { this.Definition.Layout = value; }
        }

        /// <inheritdoc/>
        public override double TransformFromModelScale
        {
            get
            {
                // Update checks are suspended while the scale is computed and restored in finally,
                // even when reading the detail settings throws.
                bool startedAtUpdatedState = CheckUpdateAndSuspend();

                try
                {
                    if (!modelScale.HasValue)
                    {
                        // The scale starts at 1 when no scaled detail settings apply, then is
                        // divided by the callout scale; for example detail scale 2 and Scale 0.5
                        // give 2 * (1 / 0.5) = 4.
                        this.modelScale = 1d;
                        var detailSettingsEval = AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
                        if (detailSettingsEval != null)
                        {
                            this.modelScale = detailSettingsEval.Scale;
                        }
                        this.modelScale = this.modelScale * (1 / Scale);
                    }
                    return modelScale.Value;
                }
                finally
                {
                    RestoreCheckUpdate(startedAtUpdatedState);
                }
            }
        }

        public override double TransformToModelScale
        {
            // Reciprocal of the cached scale; a scale of 4 gives 0.25.
            get { return 1 / this.TransformFromModelScale; }
        }

        /// <inheritdoc/>
        public double TextHeight
        {
            // Text height is stored as a scale factor on the definition: with a default height of
            // 2.5, setting 5 stores Scale 2, and reading gives 2.5 * 2 = 5.
            get { return DefaultTextHeight * Scale; }
            set
            {
                // Zero, negative or too small heights are ignored, so the scale never becomes zero
                // or negative through this setter.
                if (!Accuracy.LengthIsPositive(value))
                    return;

                Definition.Scale = value / DefaultTextHeight;
            }
        }

        /// <inheritdoc/>
        public double Scale
        {
            get { return Definition.Scale; }
            set { Definition.Scale = value; }
        }
        /// <inheritdoc/>
        public IDatumCalloutNote GetNote(Pair<int, bool> index)
        {
            // Linear search over the cached notes that skips deleted ones; returns null when no
            // live note carries the key.
            foreach (var note in noteCache.Children)
            {
                if (note.IsDeleted)
                {
                    continue;
                }
                if (((IHasImplicitEvalIndex<Pair<int, bool>>)note).ImplicitEvalIndex.Equals(index))
                {
                    return note;
                }
            }
            return null;
        }

        /// <inheritdoc/>
        public IDatumCalloutNote GetNote(int index, bool isUpper)
        {
            // isUpper true selects the upper note, false the lower one.
            return this.GetNote(new Pair<int, bool>(index, isUpper));
        }
        #endregion

        #region implementation
        protected internal DatumCallout(IEvalContext context, IDatumCalloutDef def) : base(context, def, false) 
        {
            // The cache needs this instance as its parent to query the number of callouts and to
            // call back into CheckUpdateNoteCache.
            this.noteCache = new DatumCalloutNoteCache(this);
        }

        private class DatumCalloutNoteCache : ImplicitChildCache<IDatumCallout, IDatumCalloutNote, Pair<int, bool>>
        {
            public DatumCalloutNoteCache(IDatumCallout parent) : base(parent)
            {
            }
            /// <summary>
            /// Before the cache reads its children, the parent compares its update state so a
            /// changed definition rebuilds the notes.
            /// </summary>
            protected override void CheckUpdateParent(IDatumCallout parent)
            {
                ((DatumCallout)parent).CheckUpdateNoteCache();
            }

            protected override IEnumerable<Pair<int, bool>> GetChildData(IDatumCallout datumCallout)
            {
                // Two keys per callout, upper first: three callouts yield (0,true), (0,false),
                // (1,true), (1,false), (2,true), (2,false), six notes in all.
                for (int i = 0; i < datumCallout.NumberOfCallouts; i++)
                {
                    yield return new Pair<int, bool>(i, true);
                    yield return new Pair<int, bool>(i, false);
                }
            }

            protected override bool ChildDataEqual(IDatumCalloutNote child, Pair<int, bool> data)
            {
                // A child matches a key when its implicit evaluation index equals that key.
                var implicitChild = (IHasImplicitEvalIndex<Pair<int, bool>>) child;
                return implicitChild.ImplicitEvalIndex.Equals(data);
            }

            protected override IDatumCalloutNote GetNewChild(IDatumCallout datumCallout, Pair<int, bool> data)
            {
                return new DatumCalloutNote(datumCallout, data);
            }
        }

        

        /// <summary>
        /// Definition update state seen when the note cache was last invalidated; Update and
        /// CheckUpdateNoteCache both write it.
        /// </summary>
        private ObjectId updateStateAtLastCacheUpdate = ObjectId.Empty;

        private void CheckUpdateNoteCache()
        {
            // A deleted callout keeps its cache as it is and does not track the definition any
            // more.
            if (IsDeleted)
            {
                return;
            }

            var updateState = Definition.UpdateState;
            if (updateState == updateStateAtLastCacheUpdate)
            {
                return;
            }

            // The cache is invalidated only when the definition's update state differs from the
            // stored one, so repeated reads in the same state reuse the notes.
            noteCache.Invalidate();
            updateStateAtLastCacheUpdate = updateState;
        }

        private INoteHandleBox noteHandleBox;
        private INoteHandleBox GetNoteHandleBox()
        {
            if (noteHandleBox == null)
            {
                // CompareExchange stores the new box only if the field is still null, so when two
                // threads race, both return the single box that won and the other one is dropped.
                Interlocked.CompareExchange<INoteHandleBox>(ref this.noteHandleBox, new NoteHandleBox(this), null);
            }
            return noteHandleBox;
        }
        /// <inheritdoc/>
        public override void UpdateChildren()
        {
            DatumCalloutChildrenUpdate(this);
        }

        /// <summary>
        /// Walks the evaluation tree depth first and updates each descendant after its own
        /// children; the evaluation passed in is not updated here.
        /// </summary>
        private static void DatumCalloutChildrenUpdate(IEvaluation eval)
        {
            var children = eval.GetChildren<IEvaluation>();
            foreach (var child in children)
            {
                DatumCalloutChildrenUpdate(child);
                child.Update();
            }
        }

        /// <inheritdoc/>
        public override IList<TChild> GetChildren<TChild>()
        {
            // Throws for a deleted callout before any child list is built.
            EvalArgument.IsNotDeleted("this", this);
            var baseList = base.GetChildren<TChild>();
            int addedChildren = 0;
            // Each flag is true when TChild is the child interface itself or a type it can be
            // assigned to, such as object, so one call can receive both the notes and the handle
            // box.
            var noteChildType = typeof(TChild).IsAssignableFrom(typeof(IDatumCalloutNote));
            var noteHandleBoxType = typeof(TChild).IsAssignableFrom(typeof(INoteHandleBox));
            if (noteChildType)
            {
                addedChildren += noteCache.Children.Length;
            }
            if (noteHandleBoxType)
            {
                addedChildren += 1;
            }
            // When TChild matches neither extra child type, the base list is returned unchanged.
            if (addedChildren == 0)
            {
                return baseList;
            }
            
            // Extra children are placed in the order notes then handle box; for three callouts and
            // TChild object the array holds 6 notes followed by 1 box, appended after the base
            // list.
            var array = new TChild[addedChildren];
            int index = 0;
            if (noteChildType)
            {
                // The copy into a TChild array relies on array covariance between the note array
                // and the requested child type.
                this.noteCache.Children.CopyTo(array, index);
                index += this.noteCache.Children.Length;
            }
            if (noteHandleBoxType)
            {
                array[index] = (TChild) GetNoteHandleBox();
            }
            return CompoundList<TChild>.Create(baseList, array);
        }
        #endregion
     
        /// <inheritdoc/>
        protected IDatumCallout IDatumCallout { get { return this; } }

        /// <inheritdoc/>

        public override LineWeight EffectiveLineWeight
        {
            get
            {
                // A valid override on the definition wins; otherwise the default weight for the
                // annotation type comes from the detail settings.
                if (IDatumCallout.OverrideLineWeight.IsValid)
                    return IDatumCallout.OverrideLineWeight;

                return LineWeight.GetDefaultLineweight(DetailSettingsHelper.GetSettings(this), UserDetailSettings.AnnotationType);
            }
        }

        /// <inheritdoc/>
        public override LineWeight OverrideLineWeight
        {
            get { return IDatumCallout.Definition.OverrideLineWeight; }
            set { IDatumCallout.Definition.OverrideLineWeight = value; }
        }

        /// <inheritdoc/>
        public static IDatumCallout Create(IFramedEvaluation parent, IEvaluatedAnnotationFrame frame, 
            RectangleSide layout, double textSize, int numCallouts, DatumCalloutTextPosition position)
        {
            // Invalid input yields null instead of a definition: no callouts, or a text size that
            // is not a positive length.
            if (numCallouts < 1 || !Accuracy.LengthIsPositive(textSize))
            {
                return null;
            }
            var docSettings = DocumentSettings.GetDocumentSettings(parent.Context);
            var def = new DatumCalloutDef(parent.Definition, frame, layout, textSize, numCallouts, position);
            // The evaluation is obtained from the new definition in the parent's context, and its
            // master override color is then set from the creation color in the detail settings.
            var eval = def.GetEvaluation(parent.Context);

            var settings = DetailSettingsHelper.GetSettings(eval);
            ((DatumCallout)eval).MasterOverrideColor = settings.AnnotationCreationColor;
            return eval;
        }

        /// <summary>
        /// CheckUpdate runs first so a box from an outdated state is not returned.
        /// </summary>
        private BoxUV CheckPlaneBox() { CheckUpdate(); return CachedPlaneBox; }
        private BoxUV CachedPlaneBox
        {
            get
            {
                // The box unites each circle's bounding box, taken through the inverse of the
                // frame transform and projected onto the XY plane, so it is expressed in frame
                // coordinates; with no circles it stays BoxUV.Empty, which is cached too.
                if (cachedPlaneBox == null)
                {
                    BoxUV result = BoxUV.Empty;
                    IList<ICircle> circles;
                    if (this.TryGetCircles(out circles))
                    {
                        var transform=Matrix.CreateTransformToFrame(this.Frame);
                        IPlane plane = Plane.PlaneXY;

                        foreach (var circle in circles)
                        {
                            var box = circle.GetBoundingBox(Circle.CircleParameterization.Range, transform.Inverse);
                            result = BoxUV.Unite(result, BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(box, plane, 0.0));
                        }
                    }

                    cachedPlaneBox = result;
                }
                return cachedPlaneBox.Value;
            }
        }
        private BoxUV? cachedPlaneBox;
        /// <inheritdoc/>
        public override BoxUV PlaneBox
        {
            get
            {
                return CheckPlaneBox();
            }
        }

        /// <inheritdoc/>
        public override Box GetBoundingBox(Matrix transf, double extension)
        {
            // This overload returns an empty box for any transform and extension, and both
            // GetSceneBox and the single-argument GetBoundingBox delegate to it.
            return Box.Empty;
        }

        /// <inheritdoc/>
        public override bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
        {
            // Any tag, including null, is mapped to the standard center tag, and the method
            // reports success.
            disambiguationTag = CenterConnectPointTag.StandardTag;
            return true;
        }
        /// <inheritdoc/>
        public override IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
            get
            {
                // The iterator body runs only when enumerated, so CheckUpdate and cache building
                // happen at that point and not when the property is read.
                var result = CachedConnectPointTags;
                foreach (var item in result)
                {
                    yield return item;
                }
            }
        }

        private IAnnotationConnectPointTag[] cachedConnectPointTags;
        private IAnnotationConnectPointTag[] CachedConnectPointTags
        {
            get
            {
                CheckUpdate();
                if (cachedConnectPointTags == null)
                {
                    var result = new List<IAnnotationConnectPointTag>();
                    IList<ICircle> circles;
                    if (this.TryGetCircles(out circles))
                    {
                        // One center tag for the first circle, a bottom tag on the first circle, a
                        // top tag on the last, and left and right tags on every circle; one circle
                        // gives 5 tags, three circles give 9.
                        result.Add(new DatumCalloutConnectPointTag(0, AnchorPosition.Center));
                        for (int i = 0; i < circles.Count; i++)
                        {
                            if (i == 0)
                            {
                                result.Add(new DatumCalloutConnectPointTag(i, AnchorPosition.BottomCenter));
                            }
                            if (i == circles.Count - 1)
                            {
                                result.Add(new DatumCalloutConnectPointTag(i, AnchorPosition.TopCenter));
                            }
                            result.Add(new DatumCalloutConnectPointTag(i, AnchorPosition.LeftCenter));
                            result.Add(new DatumCalloutConnectPointTag(i, AnchorPosition.RightCenter));
                        }
                    }
                    // An empty array is cached when there are no circles, and it stays until
                    // Update clears it.
                    cachedConnectPointTags = result.ToArray();
                }
                return cachedConnectPointTags;
            }
        }

        /// <inheritdoc/>
        public override bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            if (tag == null)
            {
                point = Point3D.Origin;
                return false;
            }
            // Only datum callout tags are evaluated, by the tag itself against this callout; any
            // other tag type yields the origin and false.
            var dcTag = tag as IDatumCalloutConnectPointTag;
            if (dcTag != null)
            {
                Point3D datumPoint;
                if (dcTag.TryEvaluateOuterPoint(this, out datumPoint))
                {
                    point = datumPoint;
                    return true;
                }
            }

            point = Point3D.Origin;
            return false;
        }

        /// <inheritdoc/>
        public override bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            if (tag == null)
            {
                point = Point3D.Origin;
                return false;
            }
            // Same dispatch as TryEvaluateOuterPoint, asking the tag for its inner point.
            var dcTag = tag as IDatumCalloutConnectPointTag;
            if (dcTag != null)
            {
                Point3D datumPoint;
                if (dcTag.TryEvaluateInnerPoint(this, out datumPoint))
                {
                    point = datumPoint;
                    return true;
                }
            }
            point = Point3D.Origin;
            return false;
        }
       
        /// <inheritdoc/>
        public override bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
        {
            if (tag == null)
            {
                direction = Direction.Zero;
                return false;
            }
            // The tag supplies the outward normal in frame space; unsupported tags return
            // Direction.Zero and false.
            var dcTag = tag as IDatumCalloutConnectPointTag;
            if (dcTag != null)
            {
                Direction datumDir;
                if (dcTag.TryOutwardNormalInFrame(this, out datumDir))
                {
                    direction = datumDir;
                    return true;
                }
            }
            direction = Direction.Zero;
            return false;
        }

        /// <summary>Gets the size of the object</summary>
        /// <param name="transf">transform to apply to the object</param>
        public override Box GetSceneBox(Matrix transf)
        {
            return GetBoundingBox(transf, 0);
        }

        /// <summary>Gets the size of the object</summary>
        /// <param name="transf">transform to apply to the object</param>
        public override Box GetBoundingBox(Matrix transf)
        {
            return GetBoundingBox(transf, 0.0);
        }

        /// <inheritdoc/>
        public IMoniker<IDatumCallout> Moniker { get { return GetMoniker<IDatumCallout>(base.Context); } }

        /// <inheritdoc/>
        public IMoniker<IDatumCallout> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumCallout>(sourceContext);
        }

        #region IDatumCallout Members

        /// <inheritdoc/>
        public new IDatumCalloutDef Definition { get { return (IDatumCalloutDef)base.Definition; } }
        #endregion

        /// <inheritdoc/>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, or the cast throws.
            return new DatumCalloutOcc((ITransformInstance)instance, this);
        }

        #region IDeleteParent Members

        /// <inheritdoc/>
        public bool HandleChildDeletion(IEvaluation child)
        {
            // Losing any child deletes the whole callout, and the deletion is reported as handled.
            this.Delete();
            return true;
        }
        #endregion
    }

}
