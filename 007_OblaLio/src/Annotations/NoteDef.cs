/*
 * Defines a note annotation whose size and formatting come from one text object it owns. Width,
 * height, flagnote, circular and stacking settings are read from that text's properties and
 * written through to them. Many setters return early when nothing changes and call Backup before
 * writing. Evaluations are built as Note objects, and the live one is found by Id through the
 * document's evaluation context. A note may name another note as its frame master, stored as a
 * moniker with a transform. Saving writes the text, moniker and transform under NoteDef_v1, while
 * the override plane box lives only in memory.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Acts as its own evaluation provider, handing out the live Note from the document context,
    /// and as a layer holder that forwards LayerId to the base.
    /// </summary>
    [Serializable]
    public class NoteDef : AnnotationDef, INoteDef, IEvaluationProvider<INote>, IEvaluationProvider, IHasLayerDef
    {
        /// <summary>
        /// The note's single text, bound to this definition. The constructors create it, and
        /// IdChanged and SetObjectData set this definition as its parent again.
        /// </summary>
        protected IText text;
        /// <summary>
        /// Null means the note has no frame master; otherwise the moniker is resolved against
        /// Context each time FrameMaster is read.
        /// </summary>
        private IMoniker<INote> frameMasterMoniker;
        /// <summary>
        /// Stored with the frame master and compared with == in its setter, which returns early on
        /// equality.
        /// </summary>
        private Matrix transformFromFrameMaster;

        /// <summary>
        /// Kept out of binary and XML serialization and not written by GetObjectData, so a loaded
        /// or proxy-built note starts with null here.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private BoxUV? overridePlaneBox;

        protected NoteDef(NoteDef other)
            : base(other)
        {
            // The clone gets its own Text instance, built from the source's text with the clone as
            // owner. The moniker, transform and box are assigned as they are.
            text = new Text((Text)other.text, this, true);
            frameMasterMoniker = other.frameMasterMoniker;
            transformFromFrameMaster = other.transformFromFrameMaster;
            overridePlaneBox = other.overridePlaneBox;
        }

        /// <summary>
        /// A note in the given frame with a text of the default properties (Text.MakeText's
        /// default).
        /// </summary>
        public NoteDef(IDefinition parent, IEvaluatedAnnotationFrame frame)
            : base(parent, frame)
        {
            text = Text.MakeText((IEvaluationProvider<INote>)this);
        }

        /// <summary>
        /// setDefaultProperties as Note.Create passes it: true takes the default properties, false
        /// leaves the text's own.
        /// </summary>
        public NoteDef(IDefinition parent, IEvaluatedAnnotationFrame frame, bool setDefaultProperties)
            : base(parent, frame)
        {
            text = Text.MakeText((IEvaluationProvider<INote>)this, setDefaultProperties);
        }

        /// <summary>
        /// The text takes the given paragraph properties; null leaves the text's own.
        /// </summary>
        public NoteDef(IDefinition parent, IEvaluatedAnnotationFrame frame, ITextParagraphProperties defaultTextProperties)
            : base(parent, frame)
        {
            text = Text.MakeText((IEvaluationProvider<INote>)this, defaultTextProperties);
        }

        public override void OnDeserialization(object sender)
        {
            int version;
            // Stays null when the document has no saved version. In that case the text receives
            // null instead of a release value.
            BuildVersion.MajorReleaseVersions? documentVersion = null;

            if (OblaLio.Document.TryGetSavedVersion(Document, out version))
                documentVersion = (BuildVersion.MajorReleaseVersions)version;

            // Not exactly right, we only want to update text when the file version
            // is prior to the point of introduction of text in master files
            // We don't have a way to make that distinction now.
            if (text != null)
                text.OnDefinitionDeserialization(this, documentVersion);
        }

        public new INote GetEvaluation(IEvalContext context)
        {
            return (INote)base.GetEvaluation(context);
        }

        public override double Width
        {
            get
            {
                // Reading Width also stores the text's width into the base, so the base value
                // follows the text on every read.
                double width = text.Width;
                base.Width = width;
                return width;
            }
            set
            {
                // The text is resized only when it fits to some box limit. With BBoxLimits.None
                // only the base width changes and the text keeps its own size.
                if (text.TextToFit != BBoxLimits.None)
                {
                    Backup();
                    text.Width = value;
                    text.UpdateLayout();
                }
                base.Width = value;
            }
        }

        public override double Height
        {
            get
            {
                double height = text.Height;
                base.Height = height;
                return height;
            }
            set
            {
                // Height reaches the text only in the isotropic fit mode; in any other mode only
                // the base height is set.
                if (text.TextToFit == BBoxLimits.WidthAndHeightIsotropic)
                {
                    Backup();
                    text.Height = value;
                    text.UpdateLayout();
                }
                base.Height = value;
            }
        }

        public override void UpdateAnnotationLayout()
        {
            // The text layout is updated against the anchor position before the base runs its own
            // layout update.
            AnnotationHelper.NoteTextUpdateAnnotationLayout(text, AnchorPosition);

            base.UpdateAnnotationLayout();
        }

        protected override void IdChanged(ObjectId oldId, ObjectId newId)
        {
            base.IdChanged(oldId, newId);
            // Re-parents the text so it stays bound to this definition after the id change; a null
            // text is skipped.
            if (text != null)
            {
                ((Text)text).SetParent(this);
            }
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new Note(context, this);
        }

        public override IDefinition Clone()
        {
            return new NoteDef(this);
        }

        public override bool Update()
        {
            if (!base.Update())
                return false;
            return true;
        }

        protected override StringFormat StringFormat
        {
            get
            {
                // Starts from the base format and appends the note's text to it.
                StringFormat stringFormat = base.StringFormat;
                Note.AppendNoteTextString(text, stringFormat);
                return stringFormat;
            }
        }

        #region Serialization
        /// <summary>
        /// Leaves every field unset; SetObjectData later fills the text, moniker and transform from
        /// NoteDef_v1 data.
        /// </summary>
        protected internal NoteDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the text, moniker and transform under fixed keys and names NoteDef_v1 as the
            // type to rebuild. overridePlaneBox is not written.
            base.GetObjectData(info, context);
            info.AddValue("text", text);
            info.AddValue("frameMasterMoniker", frameMasterMoniker);
            info.AddValue("transformFromFrameMaster", transformFromFrameMaster);
            DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.NoteDef_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.NoteDef_v1 data)
        {
            // The loaded text is given this definition as parent right after it is assigned.
            text = data.text;
            ((Text)text).SetParent(this);
            frameMasterMoniker = data.frameMasterMoniker;
            transformFromFrameMaster = data.transformFromFrameMaster;
        }
        #endregion

        /// <summary>
        /// Yields exactly one item, the note's text, even when that text is null.
        /// </summary>
        public IEnumerable<IText> Texts { get { yield return text; } }

        /// <summary>
        /// Get or set the text for the Note, with the text alignment and multi-line formatting.
        /// </summary>
        public IText NoteText
        {
            get { return text; }
            set
            {
                // No backup is taken while the undo manager is rolling. The value is merged into
                // the existing text rather than replacing the text object.
                if (!UndoManagerBase.Instance.IsRolling)
                    Backup();
                ((Text)text).MergeText(value, true);
            }
        }

        /// <summary>
        /// Gets or sets the flagnote type of this Note. 
        /// </summary>
        public FlagnoteType FlagnoteType
        {
            get
            {
                // A null flagnote means the note has none and reads as None.
                var flagnote = text.Properties.Flagnote;
                if (flagnote == null)
                    return FlagnoteType.None;
                return flagnote.Type;
            }
            set
            {
                // Returns before Backup when nothing would change: no flagnote with None
                // requested, or a flagnote already of the requested type.
                var flagnote = text.Properties.Flagnote;
                if (flagnote == null)
                {
                    if (value == FlagnoteType.None)
                        return;
                }
                else
                {
                    if (flagnote.Type == value)
                        return;
                }

                Backup();
                if (value == FlagnoteType.None)
                    text.Properties.Flagnote = null;
                else
                {
                    // Changing from one flagnote type to another keeps the old minimum width on
                    // the new flagnote; a flagnote created from none starts at None.
                    // MakeFlagnote's result is null-checked before the width is copied.
                    MinimumFlagnoteWidth width = MinimumFlagnoteWidth.None;
                    if (text.Properties.Flagnote != null)
                        width = text.Properties.Flagnote.MinimumFlagnoteWidth;
                    text.Properties.Flagnote = Flagnote.MakeFlagnote(value);
                    if (text.Properties.Flagnote != null)
                        text.Properties.Flagnote.MinimumFlagnoteWidth = width;
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum flagnote width of this Note.
        /// </summary>
        public MinimumFlagnoteWidth MinimumFlagnoteWidth
        {
            get
            {
                var flagnote = text.Properties.Flagnote;
                if (flagnote == null)
                    return MinimumFlagnoteWidth.None;
                return flagnote.MinimumFlagnoteWidth;
            }
            set
            {
                var flagnote = text.Properties.Flagnote;
                // Without a flagnote there is nowhere to store the width, so the set is dropped
                // and the getter keeps returning None.
                if (flagnote == null)
                    return;

                if (flagnote.MinimumFlagnoteWidth == value)
                    return;

                Backup();
                text.Properties.Flagnote.MinimumFlagnoteWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the circular text type of this Note.
        /// </summary>
        public CircularTextType CircularTextType
        {
            get { return text.Properties.CircularTextProperties.Type; }
            set
            {
                // Switching between two circular types keeps the stored radius. A radius is
                // computed only when the text was NotCircular.
                if (text.Properties.CircularTextProperties.Type == value)
                    return;
                Backup();
                if (text.Properties.CircularTextProperties == CircularTextProperties.NotCircular)
                {
                    // A new properties object replaces NotCircular before the radius is written,
                    // so NotCircular itself is never changed.
                    text.Properties.CircularTextProperties = new CircularTextProperties();
                    // The radius starts at the text width and is clamped to between 4 and 5 times
                    // the ascent of the widest line. It is then enlarged if the circumference is
                    // under 1.2 times the width. For example, width 30 and ascent 5 clamp to 25,
                    // and 2π·25 ≈ 157 ≥ 36 keeps it. Width 200 also clamps to 25, but 157 < 240,
                    // so the radius becomes 240/2π ≈ 38.2.
                    double radius = text.Width;
                    IParagraphLine longestline = null;
                    foreach (var paragraph in text.Paragraphs)
                        foreach (var line in paragraph.Lines)
                            if (longestline == null || longestline.Width < line.Width)
                                longestline = line;
                    if (radius < longestline.Ascent * 4.0)
                        radius = longestline.Ascent * 4.0;
                    else if (radius > longestline.Ascent * 5.0)
                        radius = longestline.Ascent * 5.0;
                    if (2 * Math.PI * radius < 1.2 * text.Width)
                    {
                        // Make sure the circumference is at least 1.2 times the width of the text
                        radius = 1.2 * text.Width / (2 * Math.PI);
                    }

                    // Top anchors add the full text height only for CW, and bottom anchors only
                    // for CCW. Centre anchors always add half the height, and any other anchor
                    // adds nothing. For example, radius 25, height 10 and TopCenter with CW give
                    // 35.
                    switch (AnchorPosition)
                    {
                        case AnchorPosition.LeftTop:
                        case AnchorPosition.RightTop:
                        case AnchorPosition.TopCenter:
                            if (value == CircularTextType.CW)
                                radius += text.Height;
                            break;
                        case AnchorPosition.LeftBottom:
                        case AnchorPosition.RightBottom:
                        case AnchorPosition.BottomCenter:
                            if (value == CircularTextType.CCW)
                                radius += text.Height;
                            break;
                        case AnchorPosition.LeftCenter:
                        case AnchorPosition.RightCenter:
                        case AnchorPosition.Center:
                            radius += text.Height / 2;
                            break;
                    }
                    text.Properties.CircularTextProperties.Radius = radius;
                }

                text.Properties.CircularTextProperties.Type = value;
            }
        }

        /// <summary>
        /// Gets or sets the circular text radius of this Note.
        /// </summary>
        public double CircularTextRadius
        {
            get
            {
                return text.Properties.CircularTextProperties.Radius;
            }
            set
            {
                // A value within Accuracy.EqualLengths of the current radius counts as unchanged
                // and skips the backup.
                if (Accuracy.EqualLengths(text.Properties.CircularTextProperties.Radius, value))
                    return;

                Backup();

                // Setting a radius on a NotCircular text first swaps in a new properties object,
                // so the radius is not written into NotCircular.
                if (text.Properties.CircularTextProperties == CircularTextProperties.NotCircular)
                {
                    text.Properties.CircularTextProperties = new CircularTextProperties();
                }
                text.Properties.CircularTextProperties.Radius = value;
            }
        }

        public bool Stacked
        {
            get { return text.Properties.Stacked; }
            set
            {
                if (text.Properties.Stacked == value)
                    return;

                Backup();
                text.Properties.Stacked = value;
            }
        }

        /// <summary>
        /// Note that setting this property here does not result in a call to OnChange()
        /// this property is evaluated by the Note when rebuilding.
        /// </summary>
        public BoxUV? OverridePlaneBox
        {
            get
            {
                return overridePlaneBox;
            }
            set
            {
                // Backup depends on the ValdanoBackupNoteSelectionBox option; when that option is
                // off, the box changes without a backup.
                if (overridePlaneBox == value)
                    return;
                if (IncubatorOptions.ValdanoBackupNoteSelectionBox)
                    Backup();
                overridePlaneBox = value;
            }
        }
 
        public INote FrameMaster
        {
            get
            {
                // Resolved against Context on every read, so the returned note follows whatever
                // that context currently holds.
                if (frameMasterMoniker == null)
                    return null;
                return frameMasterMoniker.Resolve(Context);
            }
            set
            {
                // Clearing a frame master that is already empty does nothing and takes no backup.
                if (value == null && frameMasterMoniker == null)
                    return;

                // Walks up the chain of frame masters, stopping at null or at an implicit
                // annotation. For example, if A's master is B and B.FrameMaster is set to A: A's
                // definition is not B, so the walk moves on to B, whose definition is this, and
                // the set is dropped without a backup.
                for (var operand = value; operand != null && !(operand is IImplicitAnnotation); operand = operand.Definition.FrameMaster)
                {
                    if (operand.Definition == this)
                        //Do not allow a note to be a frameMaster of itself or other notes that point to it
                        return;
                }

                Backup();
                // Only the value's moniker is kept, not the note object itself.
                frameMasterMoniker = value == null ? null : value.Moniker;
            }
        }

        public Matrix TransformFromFrameMaster
        {
            get { return transformFromFrameMaster; }
            set
            {
                if (transformFromFrameMaster == value)
                    return;

                Backup();
                transformFromFrameMaster = value;
            }
        }

        private INote NoteEvaluation
        {
            get
            {
                // Returns null when there is no document, no evaluation context for it, or the
                // evaluation under this Id is not an INote.
                IDocument document = Document;
                if (document == null)
                    return null;

                IEvalContext evalContext = DocManager.Instance.GetContext(document);
                return evalContext?.GetEvaluation(Id) as INote;
            }
        }

        /// <summary>
        /// Both provider interfaces answer with the same lookup.
        /// </summary>
        INote IEvaluationProvider<INote>.Evaluation
        {
            get { return NoteEvaluation; }
        }

        IEvaluation IEvaluationProvider.Evaluation
        {
            get { return NoteEvaluation; }
        }

        ObjectId IHasLayerDef.LayerId
        {
            // Reads and writes go straight to the base LayerId.
            get { return LayerId; }
            set { LayerId = value; }
        }
    }
}
