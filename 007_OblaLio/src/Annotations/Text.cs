/*
 * Holds the rich text body of an annotation as a list of paragraphs, each made of runs. A run is
 * regular text, a line break or a reference run whose local text is itself a nested Text. The text
 * is edited through 1-based positions and a start/end selection. Edits such as InsertText,
 * DeleteSelected and the font-property methods resolve a position to a paragraph, run and offset
 * through GetPositionInfo or GetSelection, change the runs, and then lay out again through
 * UpdateLayout or the base UpdateTextLayout. UpdateLayout lays out runs and paragraphs, stacks
 * paragraphs from the bottom up to derive Width and Height, notifies the parent annotation or
 * enclosing text, and rebuilds circular glyphs. Layout can be held off by a local flag, the
 * DisableLayoutUpdate scope, document-wide suppression or a re-entrancy guard, and after
 * deserialization it runs lazily on the first getter access.
 */
using static OblaLio.BuildVersion;
using OblaLio.Collections;
using OblaLio.Fonts;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.UserInterface;
using OblaLio.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Serialization;
using System.Text;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Serialized through ISerializable. GetObjectData writes only the fit mode, the paragraphs and
    /// the properties, and redirects deserialization to the Text_v1 proxy type. Every field marked
    /// NonSerialized is rebuilt or recomputed at runtime, mostly by the next UpdateLayout.
    /// </summary>
    [Serializable]
    public class Text : TextBase, ISerializable, IText, IDebugPrint, IDebugToString
    {
        /// <summary>
        /// Re-entrancy guard for UpdateLayout: a nested call made while a layout is running returns
        /// at once. ScaleText also raises it, so the Width, Height and property setters it calls
        /// cannot start a layout halfway through scaling.
        /// </summary>
        [NonSerialized]
        private bool updateInProgress;
        /// <summary>
        /// Local switch that is combined with document-wide suppression in UpdateLayoutEnabled.
        /// DisableLayoutUpdate scopes and the batch editing methods save it, clear it and restore
        /// the saved value, so nested disabling unwinds in the right order.
        /// </summary>
        [NonSerialized]
        private bool updateLayoutEnabled = true;
        /// <summary>
        /// Recomputed near the end of each full UpdateLayout. It is true when any reference run in
        /// the nested run tree holds a field reference with editing enabled, and it is not
        /// refreshed while layout is disabled.
        /// </summary>
        [NonSerialized]
        private bool hasEditableFields;
        /// <summary>
        /// Fit mode of the text inside its box. With None, UpdateLayout derives Width from the
        /// widest paragraph. With WidthAndHeightIsotropic, Height is left as set and the first
        /// paragraph is pushed to the top of the box.
        /// </summary>
        private ExtensibleEnum<BBoxLimits> textToFit;
        /// <summary>
        /// Members such as GetPositionInfo, NominalTopLineOffset and SetDefaultPropertiesFrom index
        /// the first and last entry directly, so this list is expected to hold at least one
        /// paragraph. DoDeleteAll rebuilds a single paragraph instead of leaving it empty.
        /// </summary>
        private List<ITextParagraph> paragraphs;
        private TextProperties properties;

        /// <summary>
        /// Set by the proxy constructor and by MarkJustDeserializedButNotNeedingOnDeserialization,
        /// and copied by CopyFields. While it is set, the first getter that calls
        /// UpdateLayoutIfJustDeserialized on the main thread runs a full layout and then clears it.
        /// </summary>
        [NonSerialized]
        private bool justDeserialized;

        /// <summary>
        /// Cached total length of all runs, line breaks included. UpdateLayout sets it to -1 while
        /// its run loop is in progress, and TextLength then falls back to summing the runs
        /// directly.
        /// </summary>
        [NonSerialized]
        private int nTextLength;
        /// <summary>
        /// The selection is held as two positions that are set together and cleared together.
        /// SetSelection stores them ordered by Position, and the StartSelection and EndSelection
        /// getters drop both as soon as either one is no longer valid.
        /// </summary>
        [NonSerialized]
        private ITextPosition startSelection;
        [NonSerialized]
        private ITextPosition endSelection;

        [NonSerialized]
        private int updateSeqNumber;              // gets incrimented on each update layout - allows caching of this properities which is expensive to compute
        /// <summary>
        /// Value of UpdateSeqCount at the time cachedFontProperties was filled. A stored value of 0
        /// is treated as "no cache" by MergeWholeTextIFontProperties.
        /// </summary>
        [NonSerialized]
        private int updateSeqNumberOfCachedFontProperties = 0;

        /// <summary>
        /// Reference saved by TryDetachFromReference while the text holds plain text in its place.
        /// TryReAttachToReference reinserts it and clears this field.
        /// </summary>
        [NonSerialized]
        private ITextReference detachedTextReference = null;
        /// <summary>
        /// Result of the last full merge in MergeWholeTextIFontProperties. It is reused while the
        /// layout sequence number has not moved since the merge.
        /// </summary>
        [NonSerialized]
        private IFontProperties cachedFontProperties = new FontProperties();

        /// <summary>
        /// Layout is allowed only when the local flag is set and the document is not suppressing
        /// all text layout updates. When this is false, UpdateLayout only refreshes the text length
        /// and the selection, and the lazy layout after deserialization is postponed.
        /// </summary>
        private bool UpdateLayoutEnabled
        {
            get
            {
                return updateLayoutEnabled && !DerivedDocument.AllTextLayoutUpdatesSuppressed;
            }
        }

        /// <summary>
        /// Parentless text with black as the font color.
        /// </summary>
        public static Text MakeText()
        {
            return MakeText(Color.Black);
        }

        /// <summary>
        /// Builds the object without a parent: one empty paragraph, new text properties and the
        /// default paragraph and run properties. The color is then applied through
        /// SetFontProperties, which changes the paragraph default and every run and lays the text
        /// out again until no run differs.
        /// </summary>
        public static Text MakeText(Color color)
        {
            Text text = new Text()
                        {
                            textToFit = BBoxLimits.None,
                            paragraphs = new List<ITextParagraph>()
                        };

            TextParagraph para = new TextParagraph(text);
            text.paragraphs.Add(para);

            text.properties = new TextProperties(text);
            text.SetDefaultProperties();

            FontProperties fontProps = new FontProperties();
            fontProps.Color = color;
            text.SetFontProperties(fontProps);
            return text;
        }

        /// <summary>
        /// Shortcut that applies the default paragraph and run properties.
        /// </summary>
        public static Text MakeText(IEvaluationProvider<INote> parent)
        {
            return MakeText(parent, true);
        }

        /// <summary>
        /// When setDefaultProperties is true, TextParagraphProperties.DefaultParagraphProperties is
        /// copied into the first paragraph and, through its TextProperties, into that paragraph's
        /// first run. Otherwise the constructor's own defaults stay.
        /// </summary>
        public static Text MakeText(IEvaluationProvider<INote> parent, bool setDefaultProperties)
        {
            Text text = new Text(parent);
            if (setDefaultProperties)
            {
                text.SetDefaultProperties();
            }
            return text;
        }

        /// <summary>
        /// A null defaultTextProperties leaves the new paragraph with whatever properties its
        /// constructor gave it. Any other value is copied into the first paragraph and its first
        /// run.
        /// </summary>
        public static Text MakeText(IEvaluationProvider<INote> parent, ITextParagraphProperties defaultTextProperties)
        {
            Text text = new Text(parent);
            if (defaultTextProperties != null)
            {
                SetDefaultPropertiesFrom(text, defaultTextProperties);
            }
            return text;
        }

        /// <summary>
        /// The constructor has already rebuilt the paragraph list and the properties with the
        /// single-line and uniform-font-size flags. The defaults are then copied over the new
        /// structure.
        /// </summary>
        public static Text MakeText(IEvaluationProvider<INote> parent, bool singleLine, bool uniformFontSize)
        {
            Text text = new Text(parent, singleLine, uniformFontSize);
            text.SetDefaultProperties();
            return text;
        }

        /// <summary>
        /// Reference-run parent variants of the factory. They mirror the note overloads: default
        /// properties are applied unless explicitly turned off.
        /// </summary>
        public static Text MakeText(IReferenceTextRun parent)
        {
            return MakeText(parent, true);
        }

        public static Text MakeText(IReferenceTextRun parent, bool setDefaultProperties)
        {
            Text text = new Text(parent);
            if (setDefaultProperties)
                text.SetDefaultProperties();
            return text;
        }

        public static Text MakeText(IReferenceTextRun parent, bool singleLine, bool uniformFontSize)
        {
            Text text = new Text(parent, singleLine, uniformFontSize);
            text.SetDefaultProperties();
            return text;
        }

        /// <summary>
        /// Table parent variants with the same pattern of defaults.
        /// </summary>
        public static Text MakeText(IEvaluationProvider<ITable> parent)
        {
            return MakeText(parent, true);
        }

        public static Text MakeText(IEvaluationProvider<ITable> parent, bool setDefaultProperties)
        {
            Text text = new Text(parent);
            if (setDefaultProperties)
                text.SetDefaultProperties();
            return text;
        }

        public static Text MakeText(IEvaluationProvider<ITable> parent, bool singleLine, bool uniformFontSize)
        {
            Text text = new Text(parent, singleLine, uniformFontSize);
            text.SetDefaultProperties();
            return text;
        }

        /// <summary>
        /// Hole-table parent variants with the same pattern of defaults.
        /// </summary>
        public static Text MakeText(IEvaluationProvider<IHoleTable> parent)
        {
            return MakeText(parent, true);
        }

        public static Text MakeText(IEvaluationProvider<IHoleTable> parent, bool setDefaultProperties)
        {
            Text text = new Text(parent);
            if (setDefaultProperties)
                text.SetDefaultProperties();
            return text;
        }

        public static Text MakeText(IEvaluationProvider<IHoleTable> parent, bool singleLine, bool uniformFontSize)
        {
            Text text = new Text(parent, singleLine, uniformFontSize);
            text.SetDefaultProperties();
            return text;
        }

        /// <summary>
        /// Only a flag-taking factory is offered for this parent type, and it always applies the
        /// defaults.
        /// </summary>
        public static Text MakeText(IEvaluationProvider<IMfgCurveTable> parent, bool singleLine, bool uniformFontSize)
        {
            Text text = new Text(parent, singleLine, uniformFontSize);
            text.SetDefaultProperties();
            return text;
        }

        /// <summary>
        /// Datum-feature-symbol parent variants with the same pattern of defaults.
        /// </summary>
        public static Text MakeText(IEvaluationProvider<IDatumFeatureSymbol> parent)
        {
            return MakeText(parent, true);
        }

        public static Text MakeText(IEvaluationProvider<IDatumFeatureSymbol> parent, bool setDefaultProperties)
        {
            Text text = new Text(parent);
            if (setDefaultProperties)
            {
                text.SetDefaultProperties();
            }
            return text;
        }

        public static Text MakeText(IEvaluationProvider<IDatumFeatureSymbol> parent, bool singleLine, bool uniformFontSize)
        {
            Text text = new Text(parent, singleLine, uniformFontSize);
            text.SetDefaultProperties();
            return text;
        }

        /// <summary>
        /// Generic evaluation parent. Only the flag-taking form exists, and it applies the
        /// defaults.
        /// </summary>
        public static Text MakeText(IEvaluationProvider<IEvaluation> parent, bool singleLine, bool uniformFontSize)
        {
            Text text = new Text(parent, singleLine, uniformFontSize);
            text.SetDefaultProperties();
            return text;
        }

        /// <summary>
        /// Leaves the paragraph list and the properties null. MakeText(Color) fills them right
        /// after through an object initializer, and SetObjectData fills them during
        /// deserialization.
        /// </summary>
        public Text()
        {
        }

        /// <summary>
        /// Copy that keeps the same parent and preserves the single-line setting of the source
        /// properties.
        /// </summary>
        public Text(Text other)
            : this(other, other.Parent, true)
        {
        }

        /// <summary>
        /// Unlike the other parent-typed constructors, this one builds the single empty paragraph
        /// and default text properties inline instead of through SetupSinleLineAndUniformSize. No
        /// default run properties are copied here; the factory methods decide that.
        /// </summary>
        private Text(IEvaluationProvider<INote> parent)
            : base(parent)
        {
            this.textToFit = BBoxLimits.None;
            this.paragraphs = new List<ITextParagraph>();

            TextParagraph para = new TextParagraph(this);
            this.paragraphs.Add(para);

            this.properties = new TextProperties(this);
        }

        /// <summary>
        /// Runs the plain constructor and then SetupSinleLineAndUniformSize. The setup replaces the
        /// paragraph list and properties just created with a fresh paragraph and properties that
        /// carry the flags.
        /// </summary>
        private Text(IEvaluationProvider<INote> parent, bool singleLine, bool uniformFontSize)
            : this(parent)
        {
            SetupSinleLineAndUniformSize(singleLine, uniformFontSize);
        }

        /// <summary>
        /// All typed public copy constructors funnel into this one through an object parent. The
        /// TextBase part is copied by the base constructor, and the body by CopyFields.
        /// </summary>
        private Text(Text other, object parent, bool preserveSingleLine)
            : base(other, parent)
        {
            Text.CopyFields(this, other, preserveSingleLine);
        }

        public Text(Text other, IEvaluationProvider<INote> parent, bool preserveSingleLine)
            : this(other, (object)parent, preserveSingleLine)
        {
        }

        /// <summary>
        /// Builds one empty paragraph and flag-free properties through the shared setup.
        /// </summary>
        private Text(IReferenceTextRun parent)
            : base(parent)
        {
            this.SetupSinleLineAndUniformSize(false, false);
        }

        /// <summary>
        /// The setup runs twice: once in the chained constructor without flags and again here with
        /// the requested flags. Only the second result is kept.
        /// </summary>
        private Text(IReferenceTextRun parent, bool singleLine, bool uniformFontSize)
            : this(parent)
        {
            SetupSinleLineAndUniformSize(singleLine, uniformFontSize);
        }

        public Text(Text other, IReferenceTextRun parent)
            : this(other, parent, true)
        {
        }

        private Text(IEvaluationProvider<ITable> parent)
            : base(parent)
        {
            this.SetupSinleLineAndUniformSize(false, false);
        }

        private Text(IEvaluationProvider<ITable> parent, bool singleLine, bool uniformFontSize)
            : this(parent)
        {
            SetupSinleLineAndUniformSize(singleLine, uniformFontSize);
        }

        public Text(Text other, IEvaluationProvider<ITable> parent)
            : this(other, parent, true)
        {
        }

        private Text(IEvaluationProvider<IHoleTable> parent)
            : base(parent)
        {
            this.SetupSinleLineAndUniformSize(false, false);
        }

        /// <summary>
        /// Manufacturing-curve-table parent; the structure comes from the shared setup, as for the
        /// other table kinds.
        /// </summary>
        private Text(IEvaluationProvider<IMfgCurveTable> parent) : base(parent)
        {
            this.SetupSinleLineAndUniformSize(false, false);
        }

        private Text(IEvaluationProvider<IHoleTable> parent, bool singleLine, bool uniformFontSize)
            : this(parent)
        {
            SetupSinleLineAndUniformSize(singleLine, uniformFontSize);
        }

        private Text(IEvaluationProvider<IMfgCurveTable> parent, bool singleLine, bool uniformFontSize)
            : this(parent)
        {
            SetupSinleLineAndUniformSize(singleLine, uniformFontSize);
        }

        public Text(Text other, IEvaluationProvider<IHoleTable> parent)
            : this(other, parent, true)
        {
        }

        public Text(Text other, IEvaluationProvider<IMfgCurveTable> parent)
            : this(other, parent, true)
        {
        }

        private Text(IEvaluationProvider<IDatumFeatureSymbol> parent)
            : base(parent)
        {
            this.SetupSinleLineAndUniformSize(false, false);
        }

        private Text(IEvaluationProvider<IDatumFeatureSymbol> parent, bool singleLine, bool uniformFontSize)
            : this(parent)
        {
            SetupSinleLineAndUniformSize(singleLine, uniformFontSize);
        }

        public Text(Text other, IEvaluationProvider<IDatumFeatureSymbol> parent)
            : this(other, parent, true)
        {
        }

        private Text(IEvaluationProvider<IEvaluation> parent)
            : base(parent)
        {
            this.SetupSinleLineAndUniformSize(false, false);
        }

        private Text(IEvaluationProvider<IEvaluation> parent, bool singleLine, bool uniformFontSize)
            : this(parent)
        {
            SetupSinleLineAndUniformSize(singleLine, uniformFontSize);
        }

        /// <summary>
        /// Layout is disabled on the source for the duration of the copy. Reading its TextToFit,
        /// Paragraphs and TextLength therefore cannot start a lazy layout on it. Each paragraph is
        /// rebuilt by the TextParagraph copy constructor bound to the target. The length and
        /// sequence number are copied so the target's cached values match its contents without a
        /// new layout.
        /// </summary>
        private static void CopyFields(Text target, IText other, bool preserveSingleLine)
        {
            using (new Text.DisableLayoutUpdate(other))
            {
                target.textToFit = other.TextToFit;
                target.paragraphs = new List<ITextParagraph>();
                foreach (ITextParagraph para in other.Paragraphs)
                {
                    target.paragraphs.Add(new TextParagraph(para, target));
                }

                target.properties = new TextProperties(other.Properties, target, preserveSingleLine);
                target.nTextLength = other.TextLength;
                target.updateSeqNumber = other.UpdateSeqCount;

                Text otherText = other as Text;
                if (otherText != null)
                {
                    // Copying the flag means a clone of a text that has not been laid out since
                    // deserialization is also laid out lazily, on its first access.
                    target.justDeserialized = otherText.justDeserialized;
                }
            }
        }
        /// <summary>
        /// Copies the application's default paragraph properties into the first paragraph and its
        /// first run.
        /// </summary>
        private void SetDefaultProperties()
        {
            ITextParagraphProperties defaulParagraphProperties = TextParagraphProperties.DefaultParagraphProperties;
            SetDefaultPropertiesFrom(this, defaulParagraphProperties);
        }

        /// <summary>
        /// A null target is a no-op. Otherwise the first paragraph takes the paragraph properties,
        /// and its first run, which must be a regular run for the cast to succeed, takes the
        /// contained text run properties. Other paragraphs and runs are left untouched.
        /// </summary>
        public static void SetDefaultPropertiesFrom(IText target, ITextParagraphProperties properties)
        {
            if (target == null)
            {
                return;
            }
            target.Paragraphs[0].Properties.MakeSameAs(properties);
            ((IRegularTextRun)target.Paragraphs[0].Runs[0]).Properties.MakeSameAs(properties.TextProperties);
        }

        /// <summary>
        /// Resets the fit mode to None and replaces any existing paragraphs with one new empty
        /// paragraph. New properties carrying the two flags are created in the same step.
        /// </summary>
        private void SetupSinleLineAndUniformSize(bool singleLine, bool uniformFontSize)
        {
            this.textToFit = BBoxLimits.None;
            this.paragraphs = new List<ITextParagraph>();

            TextParagraph para = new TextParagraph(this);
            this.paragraphs.Add(para);

            this.properties = new TextProperties(this, singleLine, uniformFontSize);
        }

        private IText IText
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Wraps the note definition in an evaluation provider before storing it as the parent.
        /// </summary>
        internal void SetParent(NoteDef noteDef)
        {
            SetParent(EvaluationProviderFactory.CreateProvider<INote>(noteDef));
        }

        public void SetParent(IEvaluationProvider<INote> provider)
        {
            Parent = provider;
        }

        /// <summary>
        /// Stores a reference run as the parent, which is how nested local texts are linked to the
        /// run that embeds them.
        /// </summary>
        internal void SetParent(IReferenceTextRun refTextRun)
        {
            Parent = refTextRun;
        }

        /// <summary>
        /// Wraps the table definition in an evaluation provider before storing it as the parent.
        /// </summary>
        internal void SetParent(TableDef tableDef)
        {
            SetParent(EvaluationProviderFactory.CreateProvider<ITable>(tableDef));
        }

        internal void SetParent(IEvaluationProvider<ITable> provider)
        {
            Parent = provider;
        }

        /// <summary>
        /// Copies the box geometry, then the body, from another text. Calling it with this same
        /// instance does nothing, since CopyFields would otherwise rebuild the paragraphs from the
        /// list it is replacing.
        /// </summary>
        internal void CopyText(IText other)
        {
            if (this != other)
            {
                Origin = other.Origin;
                Width = other.Width;
                Height = other.Height;

                Text.CopyFields(this, other, true);
            }
        }

        /// <summary>
        /// Replaces the body with the other text's body while keeping track of this text's tagged
        /// reference runs. They are gathered before the old paragraphs are dropped, and each new
        /// TextParagraph is built with that list and the alwaysKeepReferenceTextRuns flag.
        /// Reference runs with a null or empty tag are not gathered.
        /// </summary>
        internal void MergeText(IText other, bool alwaysKeepReferenceTextRuns)
        {
            List<IReferenceTextRun> todoKeep = new List<IReferenceTextRun>();

            //get the reference text runs to keep
            foreach (ITextParagraph paragraph in this.Paragraphs)
            {
                foreach (ITextRun run in paragraph.Runs)
                {
                    IReferenceTextRun referenceTextRun = run as IReferenceTextRun;
                    if (referenceTextRun != null && !String.IsNullOrEmpty(referenceTextRun.TextReference.Tag))
                    {
                        todoKeep.Add(referenceTextRun);
                    }
                }
            }

            // The gathering above also runs when other is this instance, but nothing else changes
            // in that case.
            if (this != other)
            {
                Origin = other.Origin;
                Width = other.Width;
                Height = other.Height;

                textToFit = other.TextToFit;
                paragraphs = new List<ITextParagraph>();
                foreach (ITextParagraph otherParagraph in other.Paragraphs)
                {
                    paragraphs.Add(new TextParagraph(otherParagraph, todoKeep, alwaysKeepReferenceTextRuns, this));
                }

                properties = new TextProperties(other.Properties, this, true);
                nTextLength = other.TextLength;
                updateSeqNumber = other.UpdateSeqCount;
            }
        }

        /// <summary>
        /// Entry point for circular glyph generation. It starts the first pass with no per-line
        /// angle justification.
        /// </summary>
        private void MakeCircularTextGlyphs()
        {
            MakeCircularTextGlyphsWithHorizontalJustification(null);
        }

        /// <summary>
        /// Places every glyph on a circle in up to two passes. The first pass lays the lines out
        /// with zero angle justification and records, per line, the angle offset and justification
        /// returned by the run or bidi glyph generator. When any paragraph is not left aligned, or
        /// an annotation anchor applies, a justification angle is computed for each line and the
        /// method calls itself once with that list. A non-null list prevents a third pass.
        /// </summary>
        private void MakeCircularTextGlyphsWithHorizontalJustification(List<double> linesAngleJustification)
        {
            ICircularTextProperties circularTextProperties = this.Properties.CircularTextProperties;
            if (circularTextProperties.Type == CircularTextType.None)
            {
                // it doesn't applicable to this text, so we skip this step
                return;
            }
            bool needUpdateHorizonatlJustification = false;
            // The origin used for glyphs is this text's origin shifted by the origin of the
            // enclosing reference run, if there is one, so nested texts are placed in the
            // coordinates of their outer text.
            Point3D origin = Origin;
            Point3D parentOrgin = Point3D.Origin;
            ReferenceTextRun parentRun = this.GetParent<ReferenceTextRun>();
            if (parentRun != null)
            {
                parentOrgin = parentRun.Origin;
            }
            origin.X += parentOrgin.X;
            origin.Y += parentOrgin.Y;
            origin.Z += parentOrgin.Z;

            // The descent of the last line and the box height feed the anchor offsets below. When
            // a different top text encloses this one, the center, height and descent are taken
            // from that outer text instead.
            ITextParagraph lastParagraph = Paragraphs[Paragraphs.Count - 1];
            IParagraphLine lastLine = lastParagraph.Lines[lastParagraph.Lines.Count - 1];
            double r = circularTextProperties.Radius;
            Point3D bboxCenter = origin;
            double textBoxHeight = Height;
            double descent = lastLine.Descent;
            IText topText = GetTopText();
            if (topText != null && topText != this)
            {
                bboxCenter = topText.Origin;
                textBoxHeight = topText.Height;
                lastParagraph = topText.Paragraphs[topText.Paragraphs.Count - 1];
                descent = lastParagraph.Lines[lastParagraph.Lines.Count - 1].Descent;
            }

            // During glyph generation the live properties hold a copy, while the local variable
            // keeps the original. The original gets its Center updated and is put back at the end,
            // unless a second justified pass runs.
            Properties.CircularTextProperties = new CircularTextProperties(circularTextProperties);
            // The sign picks which side of the text the circle lies on. For example, CW with
            // radius 10 gives +1 and moves the center 10 units down, while any other type gives -1
            // and moves it 10 units up.
            double circType = (circularTextProperties.Type == CircularTextType.CW ? 1 : -1);
            bboxCenter.Y -= circType * r;

            /* new code for anchor positioning */
            AnchorPosition? anchorPosition = null;
            if (topText != null)
            {
                // When the top text's row parent is an evaluation provider of an annotation, that
                // annotation's anchor takes over. The circle center is then the annotation frame
                // origin mapped through TransformFromModel and shifted by the radius.
                object rowParent = (topText as Text).RowParent;
                if (rowParent != null)
                {
                    IEvaluationProvider provider = rowParent as IEvaluationProvider;
                    if (provider != null)
                    {
                        IAnnotation annotationEval = provider.Evaluation as IAnnotation;
                        if (annotationEval != null)
                        {
                            anchorPosition = annotationEval.AnchorPosition;

                            bboxCenter = annotationEval.TransformFromModel * annotationEval.Frame.Origin;
                            bboxCenter.Y -= circType * r;
                        }
                    }
                }
            }
            /* end anchor positioning code */

            circularTextProperties.Center = bboxCenter;

            // Parallel per-line lists filled during the first pass: inner holds each line's angle
            // offset and outer its angle justification. innerAngleOffset keeps the value for the
            // line closest to the circle.
            List<double> innerLinesAngleJustification = null;
            List<double> outerLinesAngleJustification = null;
            IParagraphLine innerLine = null;

            double innerAngleOffset = 0;
            int innerAngleJustificationIndex = 0;
            foreach (ITextParagraph paragraph in Paragraphs)
            {
                // Any non-left paragraph, or any anchor, forces the justified second pass.
                if (paragraph.Properties.TextAlign != TextAlignType.Left || anchorPosition != null)
                {
                    // if there are more than one paragraph, we need to calculate jusification by about inner linse
                    needUpdateHorizonatlJustification = true;
                }

                IList<ITextRun> textRuns = paragraph.Runs;
                Point3D paragraphOrigin = new Point3D(origin.X + paragraph.Origin.X, origin.Y + paragraph.Origin.Y, origin.Z + paragraph.Origin.Z);
                Point3D runOrigin = Point3D.Origin;
                foreach (IParagraphLine line in paragraph.Lines)
                {
                    // The inner line is the one whose absolute vertical position is smallest,
                    // meaning the line nearest the text's own origin row.
                    if (innerLine == null || Math.Abs(paragraphOrigin.Y + innerLine.Origin.Y) > Math.Abs(paragraphOrigin.Y + line.Origin.Y))
                        innerLine = line;

                    // In the second pass one entry is consumed per line, in paragraph and line
                    // order, the same order in which the lists were filled.
                    double angleJustification = linesAngleJustification == null ? 0 : linesAngleJustification[innerAngleJustificationIndex++];
                    // Radial distance for this line. For example, radius 10, CW, no parent offset,
                    // line origin Y 2 and gap 0.5 give 10 + 1*(2 - 0.5) = 11.5.
                    double offsetY = r + circType * (parentOrgin.Y + line.Origin.Y - line.Gap);

                    // Anchors shift every line by part of the box height, measured from the
                    // descent. With a center anchor, height 4 and descent 1, the line above moves
                    // from 11.5 to 11.5 - 1*(2 - 1) = 10.5.
                    if (anchorPosition != null)
                    {
                        switch (anchorPosition)
                        {
                            case AnchorPosition.LeftBottom:
                            case AnchorPosition.RightBottom:
                            case AnchorPosition.BottomCenter:
                                offsetY -= circType * (-descent);
                                break;
                            case AnchorPosition.LeftCenter:
                            case AnchorPosition.RightCenter:
                            case AnchorPosition.Center:
                                offsetY -= circType * (textBoxHeight / 2 - descent);
                                break;
                            case AnchorPosition.LeftTop:
                            case AnchorPosition.RightTop:
                            case AnchorPosition.TopCenter:
                                offsetY -= circType * (textBoxHeight - descent);
                                break;
                        }
                    }

                    // Lines with right-to-left characters are placed as a whole by their
                    // bidirectional line. It returns a single offset and justification for the
                    // line.
                    if (HasRightToLeftCharacters && line.BidirectionalLine != null)
                    {
                        double curAngleOffset, curAngleJustification;
                        line.BidirectionalLine.MakeCircularTextGlyphs(paragraphOrigin, offsetY, bboxCenter, circularTextProperties, angleJustification, out curAngleOffset, out curAngleJustification);
                        if (outerLinesAngleJustification == null)
                        {
                            innerLinesAngleJustification = new List<double>();
                            outerLinesAngleJustification = new List<double>();
                        }

                        innerLinesAngleJustification.Add(curAngleOffset);
                        outerLinesAngleJustification.Add(curAngleJustification);

                        if (line == innerLine)
                            innerAngleOffset = curAngleOffset;
                    }
                    else
                    {
                        // Other lines are placed run by run. Each run in the line's range is cast
                        // to a regular run, with its origin made absolute by adding the paragraph
                        // origin.
                        for (int i = line.FirstRunInLine; i <= line.LastRunInLine; ++i)
                        {
                            IRegularTextRun textRun = textRuns[i] as IRegularTextRun;
                            runOrigin.X = paragraphOrigin.X + textRun.Origin.X;
                            runOrigin.Y = paragraphOrigin.Y + textRun.Origin.Y;
                            runOrigin.Z = paragraphOrigin.Z + textRun.Origin.Z;


                            double curAngleOffset, curAngleJustification;
                            textRun.MakeCircularTextGlyphs(runOrigin, offsetY, bboxCenter, circularTextProperties, angleJustification, out curAngleOffset, out curAngleJustification);
                            if (outerLinesAngleJustification == null)
                            {
                                innerLinesAngleJustification = new List<double>();
                                outerLinesAngleJustification = new List<double>();
                            }

                            // Only the first run of a line records values, which keeps the lists
                            // at one entry per line. That keeps them aligned with the index
                            // consumed in the second pass.
                            if (i == line.FirstRunInLine)
                            {
                                innerLinesAngleJustification.Add(curAngleOffset);
                                outerLinesAngleJustification.Add(curAngleJustification);

                                if (line == innerLine)
                                    innerAngleOffset = curAngleOffset;
                            }
                        }
                    }
                }
            }

            // The second pass runs only from the first pass, and only when at least one line
            // produced values.
            if (needUpdateHorizonatlJustification && linesAngleJustification == null && outerLinesAngleJustification != null)
            {
                Properties.CircularTextProperties.Flat = circularTextProperties.Flat;

                // Finds the line whose span between offset and justification angle is the widest.
                // That angle span and its index drive the right and center alignment below.
                double maxWidth = double.MinValue;
                int maxWidthIndex = 0;
                for (int i = 0; i < innerLinesAngleJustification.Count; ++i)
                {
                    double current = Math.Abs(innerLinesAngleJustification[i] - outerLinesAngleJustification[i]);
                    if (maxWidth < current)
                    {
                        maxWidth = current;
                        maxWidthIndex = i;
                    }
                }

                innerAngleJustificationIndex = 0;
                linesAngleJustification = new List<double>();
                foreach (ITextParagraph para in Paragraphs)
                {
                    foreach (IParagraphLine line in para.Lines)
                    {
                        double angleOffset = 0.0;
                        if (para.Properties.TextAlign == TextAlignType.Left)
                        {
                            // Left-aligned lines stay put without an anchor. With an anchor they
                            // are shifted by their own offset relative to the inner line's offset.
                            angleOffset = anchorPosition != null ? circType * (innerLinesAngleJustification[innerAngleJustificationIndex] - innerAngleOffset) : 0.0;
                        }
                        else if (para.Properties.TextAlign == TextAlignType.Right)
                        {
                            // Right alignment starts from the line's justification minus a quarter
                            // turn and adds the widest span. A center anchor halves that span and
                            // a right-side anchor drops it to zero.
                            double maxWidthInner = maxWidth;
                            if (anchorPosition != null)
                            {
                                if (anchorPosition.Value == AnchorPosition.BottomCenter || anchorPosition.Value == AnchorPosition.Center || anchorPosition.Value == AnchorPosition.TopCenter)
                                    maxWidthInner /= 2.0;
                                else if (anchorPosition.Value == AnchorPosition.RightBottom || anchorPosition.Value == AnchorPosition.RightCenter || anchorPosition.Value == AnchorPosition.RightTop)
                                    maxWidthInner = 0.0;
                            }
                            angleOffset = circType * ((outerLinesAngleJustification[innerAngleJustificationIndex] - Math.PI / 2.0)) + maxWidthInner;
                        }
                        else if (para.Properties.TextAlign == TextAlignType.Center)
                        {
                            // Centered lines are moved by half the angular difference between
                            // their justification and that of the widest line. For example, a line
                            // at 0.8 rad with the widest at 0.4 rad, CW, is offset by 0.2 rad.
                            angleOffset = circType * ((outerLinesAngleJustification[innerAngleJustificationIndex] - outerLinesAngleJustification[maxWidthIndex]) / 2.0);
                        }
                        linesAngleJustification.Add(angleOffset);
                        innerAngleJustificationIndex++;
                    }
                }
                // The recursive pass receives a non-null list, so it goes straight to the restore
                // branch and stops there.
                MakeCircularTextGlyphsWithHorizontalJustification(linesAngleJustification);
            }
            else
            {
                // Puts the original circular properties object back, now holding the computed
                // Center.
                this.Properties.CircularTextProperties = circularTextProperties;
            }
        }

        /// <summary>
        /// Inserts text written in the mtext markup at a 1-based position, and returns false for
        /// empty input or a position that cannot be resolved. The parser builds runs that start
        /// from the formatting of the run found at that position, and that run splices them in at
        /// its local offset.
        /// </summary>
        public bool InsertMText(int posInText, string mtext)
        {
            if (String.IsNullOrEmpty(mtext))
            {
                return false;
            }

            // A normalized value of 0 means the position cannot be used. On an empty text only
            // position 1 is accepted.
            posInText = TextPosition.TryGetNormalizedPositionInText(this, posInText);
            if (posInText == 0 ||
                (TextLength == 0 && posInText != 1))
            {
                return false;
            }

            ITextParagraph paragraph;
            IRegularTextRun regularRun;
            int posInRunOut;
            if (!GetPositionInfo(posInText, out paragraph, out regularRun, out posInRunOut))
            {
                return false;
            }

            ITextRunProperties textRunProperties = regularRun.Properties;
            MtextParser mtextParser = new MtextParser(mtext);
            IList<ITextRun> textRunsToInsert = mtextParser.MakeRuns(textRunProperties);
            regularRun.InsertRuns(posInRunOut, textRunsToInsert);
            return true;
        }

        /// <summary>
        /// Decodes \U+XXXX escapes, maps two tolerance symbol characters to the program's GDT
        /// strings, optionally converts GDT notation, and inserts the result as plain text through
        /// InsertText.
        /// </summary>
        public bool InsertMTextFragment(int posInText, string fragment, bool gdt)
        {
            string mtext = fragment;

            // decode the \U+XXXX unicode sequences
            bool validUnicode = true;
            // Each pass replaces the first escape and searches again from the start. For example,
            // "a\U+0041b" becomes "aAb". A truncated or non-hex escape stops the decoding, and
            // that escape and any after it stay literal.
            int unicodeIndex = mtext.IndexOf("\\U+");
            while (unicodeIndex != -1)
            {
                // The escape needs seven characters from its start: the three-character marker
                // plus four hex digits.
                if (mtext.Length < unicodeIndex + 7)
                {
                    validUnicode = false;
                    break;
                }

                string textBefore = mtext.Substring(0, unicodeIndex);
                string hexCode = mtext.Substring(unicodeIndex + 3, 4);
                string textAfter = mtext.Substring(unicodeIndex + 7);
                foreach (char hexChar in hexCode)
                {
                    if (!MtextParser.IsHexadecimal(hexChar))
                    {
                        validUnicode = false;
                        break;
                    }
                }
                if (!validUnicode)
                {
                    break;
                }

                // Four hex digits are at most 0xFFFF, which always fits in a single char.
                int charCode = Convert.ToInt32(hexCode, 16);
                mtext = string.Concat(textBefore, Convert.ToChar(charCode).ToString(), textAfter);
                unicodeIndex = mtext.IndexOf("\\U+");
            }

            // The contourized and angular tolerance characters of the GDTSymbolUnicode enum are
            // swapped for the diameter and angularity GDT strings before any further conversion.
            mtext = mtext.Replace(Convert.ToChar((int)GDTSymbolUnicode.AutoCADGeometricToleranceContourized).ToString(), GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DIAMETER));
            mtext = mtext.Replace(Convert.ToChar((int)GDTSymbolUnicode.AutoCADGeometricToleranceAngularSymbol).ToString(), GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.ANGULARITY));

            // while !mtext incdicates the gdt use an special character for diameter prepend
            if (gdt)
            {
                // Converts GDT notation through the MtextParser helper only when the caller marks
                // the fragment as GDT.
                mtext = MtextParser.ConvertDdtFromAutoCADToOblaLio(mtext);
            }

            return InsertText(posInText, mtext);
        }

        /// <summary>
        /// Inserts text written with %% control codes. %%o is dropped, and %%d, %%p and %%c, in
        /// either case, become the degree, plus and diameter GDT strings. %%u toggles underline:
        /// the markers are removed and the spans between them are underlined after insertion.
        /// </summary>
        public bool InsertDText(int posInText, string dtext)
        {
            string formatedDText = dtext.Replace("%%o", "").Replace("%%O", "");
            formatedDText = formatedDText.Replace("%%d", GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DEGREE)).Replace("%%D", GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DEGREE));
            formatedDText = formatedDText.Replace("%%p", GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS)).Replace("%%P", GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS));
            formatedDText = formatedDText.Replace("%%c", GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DIAMETER)).Replace("%%C", GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DIAMETER));
            // Lowercase underline markers are normalized so the search below only needs one
            // spelling.
            formatedDText = formatedDText.Replace("%%u", "%%U");

            // need to handle this special situation (underline)
            List<int> underlineList = new List<int>();
            // Records each marker's offset in the final text, with the markers already removed.
            // For example, "ab%%Ucd%%Uef" finds markers at 2 and 7 and stores 2 and 7-3=4, and the
            // stripped text "abcdef" then has "cd" at offsets 2 to 4.
            int pos = 0;
            int prevPos = -1;
            while(formatedDText.Length > 0)
            {
                prevPos = formatedDText.IndexOf("%%U", pos);
                if(prevPos < 0)
                {
                    break;
                }
                // we need to care about the removing some %%U symbols that have been decoded, so we need to get the value without them
                underlineList.Add(prevPos - 3 * underlineList.Count);
                pos = prevPos + 3;
            }

            if(underlineList.Count > 0)
            {
                formatedDText = formatedDText.Replace("%%U", "");
            }
            
            // If the plain insertion fails, no underline changes are made.
            if (!InsertText(posInText, formatedDText))
            {
                return false;
            }

            // set non udnerline over all the whole text
            IFontProperties fontProperties = new FontProperties();
            // Clears underline over the whole inserted range first, so only the marked spans end
            // up underlined whatever the surrounding formatting was.
            fontProperties.Underline = false;
            SetSelection(posInText, posInText + formatedDText.Length);
            ChangeSelectionFontProperties(fontProperties);

            // create underline
            int start = -1;
            int end = -1;
            // Markers are taken in pairs as on/off. With posInText 1 and offsets 2 and 4,
            // positions 3 to 5 are selected, covering "cd". An unpaired last marker underlines up
            // to the end of the inserted text.
            for (int i = 0; i < underlineList.Count; i += 2)
            {
                start = posInText + underlineList[i];
                end = i + 1 < underlineList.Count ? posInText + underlineList[i + 1] : posInText + formatedDText.Length;
                fontProperties.Underline = true;
                SetSelection(start, end);
                ChangeSelectionFontProperties(fontProperties);
            }

            // The selection was only a tool for the formatting calls, so it is removed before
            // returning.
            ClearSelection();

            return true;
        }

        /// <summary>
        /// Exports the current selection as an RTF document and returns false when there is no
        /// usable selection. The run-level selection bounds are returned as well.
        /// </summary>
        public bool GetSelectionInRtf(out IRegularTextRun startSelectionRun, out int startSelectionPosInRun, out IRegularTextRun endSelectionRun, out int endSelectionPosInRun, out string rtf)
        {
            startSelectionRun = null;
            startSelectionPosInRun = 0;
            endSelectionRun = null;
            endSelectionPosInRun = 0;
            rtf = string.Empty;

            if (!GetSelection(out startSelectionRun, out startSelectionPosInRun, out endSelectionRun, out endSelectionPosInRun))
            {
                return false;
            }

            // Fonts, font families and colors are collected first, because the RTF header has to
            // declare these tables before the body refers to them by index.
            List<string> uniqueFonts = new List<string>();
            List<UnsafeNativeMethods.FontFamilies> uniqueFontFamilies = new List<UnsafeNativeMethods.FontFamilies>();
            List<Color> uniqueColors = new List<Color>();
            RtfWriter.GetTextFontsFamiliesAndColorsForRtf(this, startSelectionRun, endSelectionRun, uniqueFonts,
                                                          uniqueFontFamilies, uniqueColors);

            rtf += RtfWriter.Header(uniqueFonts, uniqueFontFamilies, uniqueColors);
            rtf += RtfWriter.Text(this, startSelectionRun, startSelectionPosInRun,
                                  endSelectionRun, endSelectionPosInRun, uniqueFonts, uniqueFontFamilies, uniqueColors);
            // Closes the group opened by the header.
            rtf += "}";

            return true;
        }

        /// <summary>
        /// Parses RTF into runs and inserts them at a 1-based position, with the same position
        /// rules as InsertText. It returns true when the RTF produced no runs.
        /// </summary>
        public bool InsertTextInRtf(int posInText, string rtfToInsert)
        {
            if (String.IsNullOrEmpty(rtfToInsert))
            {
                return false;
            }

            posInText = TextPosition.TryGetNormalizedPositionInText(this, posInText);
            int lengthBeforeInsert = TextLength;
            if (posInText == 0 ||
                (lengthBeforeInsert == 0 && posInText != 1))
            {
                return false;
            }

            ITextParagraph paragraph;
            IRegularTextRun regularRun;
            int posInRunOut;
            if (!GetPositionInfo(posInText, out paragraph, out regularRun, out posInRunOut))
            {
                return false;
            }

            IList<ITextRun> textRunsToInsert = RtfReader.MakeRunsFromRtf(rtfToInsert);
            if (textRunsToInsert.Count > 0)
            {
                // Reference runs are not split. At the very start of a reference run the new runs
                // go after the previous run, or at the front of the paragraph when there is none.
                // Elsewhere they go after the reference run. Each inserted run becomes the anchor
                // for the next, which keeps the order.
                if (regularRun is IReferenceTextRun)
                {
                    if (posInRunOut == 1)
                    {
                        int indexOfPreviousRun = paragraph.Runs.IndexOf(regularRun);
                        ITextRun newRun = indexOfPreviousRun > 0 ? paragraph.Runs[indexOfPreviousRun - 1] : null;
                        foreach (ITextRun textRunToInsert in textRunsToInsert)
                        {
                            newRun = ((TextParagraph)paragraph).InsertRunAfter(newRun, textRunToInsert);
                        }
                    }
                    else
                    {
                        ITextRun newRun = regularRun;
                        foreach (ITextRun textRunToInsert in textRunsToInsert)
                        {
                            newRun = ((TextParagraph)paragraph).InsertRunAfter(newRun, textRunToInsert);
                        }
                    }
                    // Single-line texts are trimmed to their first line after insertion, and
                    // uniform font size is reapplied.
                    RemoveAllLinesButFirstIfSingleLine(posInText, lengthBeforeInsert);
                    return true;

                }
                else
                {
                    bool result = regularRun.InsertRuns(posInRunOut, textRunsToInsert);
                    RemoveAllLinesButFirstIfSingleLine(posInText, lengthBeforeInsert);
                    return result;
                }
            }

            return true;
        }

        /// <summary>
        /// Enforces two text-level rules after an insertion that may add lines or sizes. A
        /// single-line text keeps only its first line, and uniform font size copies the first run's
        /// size to the whole text.
        /// </summary>
        private void RemoveAllLinesButFirstIfSingleLine(int posInText, int textLengthBeforeInsert)
        {
            if (this.Properties.SingleLine)
            {
                //Single line -> delete all lines but the first line
                int storedNewLine = TextHelper.GetString(this).IndexOf('\n');
                if (storedNewLine > -1)
                {
                    SetSelection(storedNewLine + 1, -(textLengthBeforeInsert - posInText + 2));
                    DeleteSelected();
                }
            }

            UpdateTextLayout();

            // implemets uniform font property (all text has same font size)
            if (this.Properties.UniformFontSize)
            {
                // The size of the first run of the first paragraph is taken as the size for all
                // text. It is applied through a temporary select-all that is cleared afterwards.
                IRegularTextRun regularRun = this.Paragraphs[0].Runs[0] as IRegularTextRun;
                if (regularRun != null)
                {
                    FontProperties fontProperties = new FontProperties();
                    fontProperties.FontSize = regularRun.Properties.FontSize;
                    this.SelectAll();
                    this.ChangeSelectionFontProperties(fontProperties);
                    this.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Deserialization entry through the proxy. Setting the flag defers the first layout until
        /// a getter needs it.
        /// </summary>
        protected internal Text(IDeserializationProxy proxy)
            : base(proxy)
        {
            justDeserialized = true;
        }

        /// <summary>
        /// Writes the TextBase data, the fit mode, the paragraphs as an array and the properties,
        /// and then redirects the stored type to Text_v1.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("textToFit", this.textToFit);
            // The array object is stored first and filled afterwards. This works because AddValue
            // keeps a reference to the array, so the filled contents are what gets serialized.
            ITextParagraph[] paragraphArray = new ITextParagraph[this.paragraphs.Count];
            info.AddValue("paragraph_Values", paragraphArray);
            int index = 0;
            foreach (ITextParagraph para in this.paragraphs)
            {
                paragraphArray[index++] = para;
            }

            info.AddValue("properties", this.properties);

            DeserializationProxy.SetType(info, typeof(Text_v1));
        }

        /// <summary>
        /// Rebuilds the fields from the proxy data, points every paragraph back at this text, and
        /// replaces missing properties with defaults before reparenting them.
        /// </summary>
        internal void SetObjectData(Text_v1 data)
        {
            textToFit = data.textToFit;
            paragraphs = new List<ITextParagraph>(data.paragraph_Values);
            foreach (ITextParagraph para in paragraphs)
            {
                ((TextParagraph)para).SetParent(this);
            }

            properties = data.properties;
            if (properties == null)
            {
                properties = new TextProperties();
            }
            properties.SetParent(this);
        }

        /// <summary>
        /// Conditional("DEBUG") removes both the method and its call sites from non-debug builds.
        /// </summary>
        [Conditional("DEBUG")]
        private void DebugOnDefinitionDeserialization()
        {
            System.Diagnostics.Debug.WriteLine("DeserializationCallback justDeserialized=" + justDeserialized.ToString() + " FormLabel=" + Properties.FormLabel);
            Debug.Indent();
        }

        [Conditional("DEBUG")]
        private void DebugOnUpdateLayoutIfJustDeserialized()
        {
            System.Diagnostics.Debug.WriteLine("UpdateLayoutIfJustDeserialized justDeserialized=" + justDeserialized.ToString() + " FormLabel=" + Properties.FormLabel);
        }

        /// <summary>
        /// Called by annos when the text is first attached to a document as part of a definition and skips the deserialize
        /// Also called once after the def is deserialized
        /// 
        /// Gives a chance for text fields to do some setup (like ensure name is unique)
        /// </summary>
        /// <param name="def">current definition instance that contains this text</param>
        public void OnDefinitionDeserialization(IDefinition def, BuildVersion.MajorReleaseVersions? version)
        {
            // Starts the depth-first walk with an empty stack of text and reference-run pairs that
            // records the current nesting path.
            List<Pair<IText, IReferenceTextRun>> stack = new List<Pair<IText, IReferenceTextRun>>();
            OnDefinitionDeserializationRecursive(def, version, stack);
        }

        /// <summary>
        /// Recursive version to handle references to sub notes.  We need to make sure we do the parents first
        /// in case they change the names of their children.
        /// For example, when this sheet ref is on a sheet, the parent (frame) needs to update our name first
        /// so we can get a new unique name
        /// </summary>
        /// <param name="def">current definition instance that contains this text</param>
        private void OnDefinitionDeserializationRecursive(IDefinition def, BuildVersion.MajorReleaseVersions? version, List<Pair<IText, IReferenceTextRun>> stack)
        {
            // Layout stays disabled on this text throughout the walk, so callbacks that rename or
            // change references do not trigger a layout halfway through.
            using (TextHelper.DisabledLayoutUpdate(this))
            {
                foreach (ITextParagraph para in this.paragraphs.Copy())
                {
                    foreach (IReferenceTextRun textRef in CollectionHelper.Create(Walk.Filter<IReferenceTextRun>(para.Runs)))
                    {
                        // The pair is pushed before the callback and the nested walk, and popped
                        // in finally. Each callback therefore sees the full path from the
                        // outermost text to its own reference run, even when a callback throws.
                        stack.Add(new Pair<IText, IReferenceTextRun>(this, textRef));
                        try
                        {
                            ITextReferenceWithDeserializationCallback textRefMod = textRef.TextReference as ITextReferenceWithDeserializationCallback;
                            if (textRefMod != null)
                            {
                                textRefMod.OnDeserialization(def, version, stack);
                            }

                            // The nested local text is visited only after its own reference has
                            // been called back, which lets the parent adjust things such as names
                            // before its children do.
                            Text nestedText = textRef.LocalText as Text;
                            if (nestedText != null)
                            {
                                nestedText.OnDefinitionDeserializationRecursive(def, version, stack);
                            }
                        }
                        finally
                        {
                            stack.RemoveAt(stack.Count - 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the text so the next getter access lays it out, without running the definition
        /// deserialization walk.
        /// </summary>
        internal void MarkJustDeserializedButNotNeedingOnDeserialization()
        {
            // NOTE: this function is internal - it's not part of ITexts.
            justDeserialized = true;
        }

        /// <summary>
        /// The lazy first layout happens only when layout is allowed, no note-children upgrade is
        /// in progress, and the caller is on the main thread. Otherwise the flag stays set for a
        /// later access.
        /// </summary>
        private void UpdateLayoutIfJustDeserialized()
        {
            if (justDeserialized && UpdateLayoutEnabled && !AnnotationUpgradeHelper.IsTryChangeNoteChildrenInProgress() && ThreadHelper.IsMainThread)
            {
                UpdateLayout();
                justDeserialized = false;
            }
        }

        /// <summary>
        /// Keeps the selection only while the text length is unchanged. If the length moved, the
        /// stored positions may point at different characters, so both are dropped.
        /// </summary>
        private void UpdateTextSelection(int prevTextLength)
        {
            if (HasSelection)
            {
                if (prevTextLength != TextLength)
                {
                    startSelection = endSelection = null;
                }
                else
                {
                    int start = startSelection.Position;
                    int end = endSelection.Position;
                    startSelection.Position = start;
                    endSelection.Position = end;
                }
            }
        }

        /// <summary>
        /// Resolves a 1-based text position to a paragraph, a regular run and a 1-based offset in
        /// that run. Lengths are summed over every run, so line breaks count as well. A boundary
        /// between two runs resolves to the earlier run, at its end. For example, with runs "abc"
        /// and "de", position 4 gives the first run at offset 4, and position 5 gives the second
        /// run at offset 2.
        /// </summary>
        private bool GetPositionInfo(int posInText, out ITextParagraph parOut, out IRegularTextRun runOut, out int posInRunOut)
        {
            parOut = null;
            runOut = null;
            posInRunOut = 0;
            posInText = TextPosition.TryGetNormalizedPositionInText(this, posInText);
            if (posInText == 0)
            {
                return false;
            }
            else if (posInText == 1)
            {
                // Position 1 is answered directly with the first run of the first paragraph at
                // offset 1.
                parOut = ParagraphList[0];
                runOut = ParagraphList[0].Runs[0] as IRegularTextRun;
                posInRunOut = 1;
                return true;
            }
            int posInTextCounter = 0;
            foreach (ITextParagraph paragraph in paragraphs)
            {
                for (int i = 0, runsCount = paragraph.Runs.Count; i < runsCount; ++i)
                {
                    ITextRun currRun = paragraph.Runs[i];
                    IRegularTextRun regularRun = currRun as IRegularTextRun;
                    if (regularRun != null)
                    {
                        int textLen = regularRun.TextLength;
                        if (posInText <= posInTextCounter + textLen + 1)
                        {
                            parOut = paragraph;
                            runOut = regularRun;
                            posInRunOut = posInText - posInTextCounter;
                            return true;
                        }
                    }

                    posInTextCounter += currRun.TextLength;
                }
            }
            return false;
        }

        /// <summary>
        /// Same mapping as the overload above, but the walk follows each line's run range and also
        /// returns the line. Lines are expected to hold only regular runs, since every run in the
        /// range is dereferenced as one.
        /// </summary>
        private bool GetPositionInfo(int posInText, out ITextParagraph parOut, out IParagraphLine lineOut, out IRegularTextRun runOut, out int posInRunOut)
        {
            parOut = null;
            lineOut = null;
            runOut = null;
            posInRunOut = 0;

            posInText = TextPosition.TryGetNormalizedPositionInText(this, posInText);
            if (posInText == 0)
            {
                return false;
            }
            else if (posInText == 1)
            {
                parOut = ParagraphList[0];
                lineOut = ParagraphList[0].Lines[0];
                runOut = ParagraphList[0].Runs[0] as IRegularTextRun;
                posInRunOut = 1;
                return true;
            }

            int posInTextCounter = 0;
            foreach (ITextParagraph paragraph in ParagraphList)
            {
                for (int i = 0; i < paragraph.Lines.Count; ++i)
                {
                    IParagraphLine line = paragraph.Lines[i];
                    for (int j = line.FirstRunInLine; j <= line.LastRunInLine; ++j)
                    {
                        IRegularTextRun regularRun = paragraph.Runs[j] as IRegularTextRun;
                        int textLen = regularRun.TextLength;
                        if (posInText <= posInTextCounter + textLen + 1)
                        {
                            parOut = paragraph;
                            lineOut = line;
                            runOut = regularRun;
                            posInRunOut = posInText - posInTextCounter;
                            return true;
                        }

                        posInTextCounter += textLen;
                    }


                    // Only the run just after a line's last run is checked for a line break, and
                    // if it is one its length is added before the next line starts.
                    if (line.LastRunInLine < paragraph.Runs.Count - 1)
                    {
                        ILineBreakTextRun linebreak = paragraph.Runs[line.LastRunInLine + 1] as ILineBreakTextRun;
                        if (linebreak != null)
                        {
                            posInTextCounter += linebreak.TextLength;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Index form of the line-aware lookup, returning the positions of the paragraph, line and
        /// run in their lists.
        /// </summary>
        private bool GetPositionInfo(int posInText, out int parIndexOut, out int lineIndexOut, out int runIndexOut, out int posInRunOut)
        {
            parIndexOut = lineIndexOut = runIndexOut = posInRunOut = 0;

            ITextParagraph paragraph;
            IParagraphLine line;
            IRegularTextRun regularRun;
            if (!GetPositionInfo(posInText, out paragraph, out line, out regularRun, out posInRunOut))
            {
                return false;
            }

            parIndexOut = ParagraphList.IndexOf(paragraph);
            lineIndexOut = paragraph.Lines.IndexOf(line);
            runIndexOut = paragraph.Runs.IndexOf(regularRun);

            return true;
        }

        #region IText Members

        /// <summary>
        /// Reading the origin first lays the text out if it was just deserialized, so the value
        /// reflects the current contents.
        /// </summary>
        public Point3D Origin
        {
            get
            {
                UpdateLayoutIfJustDeserialized();
                return base.Origin;
            }
            set
            {
                base.Origin = value;
            }
        }

        public Point3D LeftBottomPoint
        {
            get
            {
                return Origin;
            }
        }

        /// <summary>
        /// The corner properties work in text-local axes with Y growing upward from the bottom-left
        /// origin, which matches the bottom-up stacking in UpdateLayout.
        /// </summary>
        public Point3D LeftTopPoint
        {
            get
            {
                Point3D leftTopPoint = LeftBottomPoint;
                leftTopPoint.Y += this.Height;
                return leftTopPoint;
            }
        }

        public Point3D RightBottomPoint
        {
            get
            {
                Point3D rightBottomPoint = LeftBottomPoint;
                rightBottomPoint.X += this.Width;
                return rightBottomPoint;
            }
        }

        public Point3D RightTopPoint
        {
            get
            {
                Point3D rightTopPoint = LeftBottomPoint;
                rightTopPoint.X += this.Width;
                rightTopPoint.Y += this.Height;
                return rightTopPoint;
            }
        }

        /// <summary>
        /// A positive width from the base is returned directly. A zero width inside a field
        /// reference falls back to the width of one space, so an empty field still takes up room.
        /// </summary>
        public double Width
        {
            get
            {
                UpdateLayoutIfJustDeserialized();
                if (base.Width > 0)
                {
                    return base.Width;
                }
                bool isInFieldTextReference = false;
                object rowParent = RowParent;
                if (rowParent is IReferenceTextRun)
                {
                    ITextReference textRefeence = (rowParent as IReferenceTextRun).TextReference;
                    if (textRefeence != null && textRefeence is IFieldTextReference)
                    {
                        isInFieldTextReference = true;
                    }
                }
                if (isInFieldTextReference)
                {
                    // Width of a single space in the first paragraph's default font. For example,
                    // advance 0.5, character space 0.1, size 2, width factor 1 and scale 1 give
                    // (0.5 + 0.1) * 2 * 1 * 1 = 1.2.
                    ITextRunProperties textRunProperties = ParagraphList[0].Properties.TextProperties;
                    return (textRunProperties.Font[' '].IncX + textRunProperties.CharacterSpace) * textRunProperties.FontSize * textRunProperties.WidthFactor * ParagraphList[0].Scale;
                }
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        public double Height
        {
            get
            {
                UpdateLayoutIfJustDeserialized();
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        /// <summary>
        /// Inner width available to the text. For example, width 10, margins 1 and 1, and flag-note
        /// margins 0.5 and 0.5 give 10 - 1 - 1 - 1 = 7.
        /// </summary>
        public double WidthWithoutMargins
        {
            get
            {
                double additionalIndent = this.Properties.Flagnote == null ? 0.0 : this.Properties.Flagnote.LeftMargin + this.Properties.Flagnote.RightMargin;
                return Width - this.Properties.LeftMargin - this.Properties.RightMargin - additionalIndent;
            }
        }

        /// <summary>
        /// Inner height: the vertical spaces before and after, plus any flag-note top and bottom
        /// margins, are removed from the height.
        /// </summary>
        public double HeightWithoutMargins
        {
            get
            {
                double additionalIndent = this.Properties.Flagnote == null ? 0.0 : this.Properties.Flagnote.BottomMargin + this.Properties.Flagnote.TopMargin;
                return Height - this.Properties.SpaceBefore - this.Properties.SpaceAfter - additionalIndent;
            }
        }

        /// <summary>
        /// Natural width of the content whatever the fit mode. In a fit mode, a throwaway copy is
        /// switched to None, which lays it out and derives its own width. Otherwise the widest
        /// paragraph width is returned without margins.
        /// </summary>
        public double IntrinsicWidth
        {
            get
            {
                if (TextToFit != BBoxLimits.None)
                {
                    Text textAuto = new Text(this);
                    textAuto.TextToFit = BBoxLimits.None;
                    return textAuto.Width;
                }
                else
                {
                    double width = 0.0;
                    foreach (ITextParagraph paragraph in ParagraphList)
                    {
                        if (width < paragraph.Width)
                        {
                            width = paragraph.Width;
                        }
                    }
                    return width;
                }
            }
        }

        /// <summary>
        /// Assigning an equal value does nothing. Any change lays the text out again.
        /// </summary>
        public BBoxLimits TextToFit
        {
            get
            {
                UpdateLayoutIfJustDeserialized();
                return textToFit;
            }
            set
            {
                if (textToFit != value)
                {
                    if (!this.Properties.SingleLine)
                    {
                        textToFit = value;
                        UpdateLayout();
                    }
                    else
                    {
                        // Single-line texts accept only None and anisotropic fitting. Width and
                        // isotropic requests become anisotropic, and any other value leaves the
                        // mode unchanged, although a layout still runs.
                        if ((value == BBoxLimits.None) || (value == BBoxLimits.WidthAndHeightAnisotropic))
                        {
                            textToFit = value;
                        }
                        else if ((value == BBoxLimits.Width) || (value == BBoxLimits.WidthAndHeightIsotropic))
                        {
                            textToFit = BBoxLimits.WidthAndHeightAnisotropic;
                        }
                        UpdateLayout();
                    }
                }

            }
        }

        public ITextProperties Properties
        {
            get
            {
                return properties;
            }
        }

        /// <summary>
        /// Live list for internal use, after any pending lazy layout. Callers outside the class get
        /// the read-only wrapper below instead.
        /// </summary>
        private List<ITextParagraph> ParagraphList
        {
            get
            {
                UpdateLayoutIfJustDeserialized();
                return paragraphs;
            }
        }

        public IList<ITextParagraph> Paragraphs
        {
            get
            {
                UpdateLayoutIfJustDeserialized();
                return paragraphs.AsReadOnly();
            }
        }

        /// <summary>
        /// Before a layout, each reference run is flagged for update and its local text is laid
        /// out. The outer runs then measure up-to-date nested content.
        /// </summary>
        private void UpdateReferences()
        {
            for (IRegularTextRun regularTextRun = GetNextRegularTextRun(null); regularTextRun != null; regularTextRun = GetNextRegularTextRun(regularTextRun))
            {
                IReferenceTextRun referenceTextRun = regularTextRun as IReferenceTextRun;
                if (referenceTextRun != null)
                {
                    referenceTextRun.NeedsUpdate = true;
                    referenceTextRun.LocalText.UpdateLayout();
                }
            }
        }

        /// <summary>
        /// Annotations get a layout refresh, while other evaluations get a plain Update.
        /// </summary>
        private static void UpdateParentEvaluation(IEvaluation eval)
        {
            IAnnotation anno = eval as IAnnotation;
            if (anno != null)
            {
                anno.UpdateAnnotationLayout();
            }
            else
            {
                eval.Update();
            }
        }

        /// <summary>
        /// Counts every run, line breaks included, so the total matches the position numbering used
        /// by GetPositionInfo.
        /// </summary>
        private int ComputedTextLength()
        {
            int nTextLength = 0;
            foreach (ITextParagraph textParagraph in ParagraphList)
            {
                foreach (ITextRun run in ((TextParagraph)textParagraph).Runs)
                {
                    nTextLength += run.TextLength;
                }
            }

            return nTextLength;
        }

        /// <summary>
        /// Update layout info (computes width/height, position of glyphs etc.)
        /// The IText object keeps track of any changes you make to it, so calling this function is optional.
        /// However - you may want to call it if you want to put a current value in a field (like ObjectFieldTextReference)
        /// or if it's necessary to update the layout before you can perform some modification (like the two-step TryReplaceNextPreviousText or TryReplaceSelectionSelectionWithText)
        /// </summary>
        public void UpdateLayout()
        {
            // In standalone runtime mode no layout is done at all, as the existing note states.
            if (RuntimeHelper.IsStandalone)
            {
                //Don't update the layout in Standalone mode
                //It can crash it (because it doesn't resolves)
                return;
            }

            // A text without paragraphs, such as a bare instance before its fields are filled, has
            // nothing to lay out.
            if (paragraphs.Count == 0)
            {
                return;
            }
            if (updateInProgress)
            {
                return;
            }

            // Graphics updates are suspended for the whole layout, and the suspension is released
            // by the using block even if the layout throws.
            using (Session.Current.SuspendGraphics())
            {
                try
                {
                    updateInProgress = true;
                    // With layout disabled, only the cached length and the selection are
                    // refreshed, which keeps positions consistent during batched edits.
                    if (!UpdateLayoutEnabled)
                    {
                        int prevTextLengthInner = nTextLength;
                        this.nTextLength = this.ComputedTextLength();
                        UpdateTextSelection(prevTextLengthInner);
                        return;
                    }

                    // Only the outermost text erases the circular text box outline.
                    if (this.GetTopText() == this)
                    {
                        this.Properties.CircularTextProperties.EraseBoxOutline();
                    }

                    UpdateReferences();
                    int prevTextLength = nTextLength;

                    int tmpTextLength;
                    bool layoutDone;
                    // A run or paragraph that reports its layout as not done ends the pass, and
                    // the whole loop starts again from the first paragraph with scales reset to 1.
                    // The loop ends only when a full pass completes.
                    do
                    {
                        // In None mode the width is cleared first, so paragraphs are measured
                        // unconstrained and the width is rebuilt from them below.
                        if (TextToFit == BBoxLimits.None)
                        {
                            Width = 0;
                        }

                        // -1 makes TextLength compute its value on demand while runs are being
                        // laid out.
                        nTextLength = -1;
                        tmpTextLength = 0;
                        layoutDone = true;
                        foreach (TextParagraph textParagraph in this.ParagraphList)
                        {
                            textParagraph.Scale = 1.0;
                            foreach (ITextRun textRun in textParagraph.Runs)
                            {
                                IReferenceTextRun refRun = textRun as IReferenceTextRun;
                                if (refRun != null)
                                {
                                    refRun.Scale = 1.0;
                                }
                                if (!textRun.UpdateLayout())
                                {
                                    layoutDone = false;
                                    break;
                                }
                                tmpTextLength += textRun.TextLength;
                            }
                            if (!layoutDone || !textParagraph.UpdateLayout())
                            {
                                layoutDone = false;
                                break;
                            }
                        }
                    }
                    while (!layoutDone);
                    nTextLength = tmpTextLength;

                    //We need to update the origin of each paragraph
                    double maxwidth = 0d, maxheight = 0d;
                    // Paragraphs are stacked from the last one upward, starting at SpaceAfter. For
                    // example, two paragraphs of height 3 and 2 with spaces 0.5 place the second
                    // at Y 0.5 and the first at Y 2.5, and Height becomes 3 + 2 + 0.5 + 0.5 = 6.
                    double curX = Properties.LeftMargin;
                    double curY = Properties.SpaceAfter;
                    // In isotropic mode the height is fixed, so the start is raised until the
                    // first paragraph touches the top of the inner box.
                    if (TextToFit == BBoxLimits.WidthAndHeightIsotropic)
                    {
                        curY += HeightWithoutMargins - ParagraphList[0].Height;
                    }

                    for (int paraIndex = ParagraphList.Count - 1; paraIndex >= 0; --paraIndex)
                    {
                        TextParagraph para = (TextParagraph)ParagraphList[paraIndex];
                        para.Origin = new Point3D(curX, curY, 0);
                        if (TextToFit == BBoxLimits.None && para.Width > maxwidth)
                        {
                            maxwidth = para.Width;
                        }
                        // maxheight holds the sum of all stacked paragraph heights.
                        // Height below is derived from that value.
                        if (TextToFit != BBoxLimits.WidthAndHeightIsotropic)
                        {
                            maxheight += para.Height;
                        }
                        curY += para.Height;
                    }

                    // In None mode the width is the widest paragraph plus the left and right
                    // margins.
                    if (TextToFit == BBoxLimits.None)
                    {
                        Width = maxwidth + Properties.LeftMargin + Properties.RightMargin;
                    }
                    if (TextToFit != BBoxLimits.WidthAndHeightIsotropic)
                    {
                        Height = maxheight + Properties.SpaceBefore + Properties.SpaceAfter;
                    }

                    // The flag note frames the final box, so it is updated after the width and
                    // height are known.
                    IFlagnote flagnote = Properties.Flagnote;
                    if (flagnote != null)
                    {
                        flagnote.Update(this);
                    }

                    // A finished layout is pushed outward. A direct annotation parent gets its
                    // layout refreshed, while a text nested in a reference run makes its
                    // containing text relayout.
                    object parentOfText = RowParent;
                    if (parentOfText != null)
                    {
                        if (parentOfText is IEvaluationProvider)
                        {
                            IAnnotation anno = ((IEvaluationProvider)parentOfText).Evaluation as IAnnotation;
                            if (anno != null)
                            {
                                anno.UpdateAnnotationLayout();
                            }
                        }
                        else if (parentOfText is IReferenceTextRun)
                        {
                            // Climbs the RowParent links from the enclosing reference run. When an
                            // evaluation provider is reached, the object just below it, the
                            // outermost text, is laid out if it is an IText, and the climb stops.
                            IRowTextBaseChild temp = (IReferenceTextRun)parentOfText;
                            while (temp != null)
                            {
                                if (parentOfText == null)
                                {
                                    break;
                                }

                                if (parentOfText is IEvaluationProvider)
                                {
                                    IText parentText = temp as IText;
                                    if (parentText != null)
                                    {
                                        parentText.UpdateLayout();
                                        break;
                                    }
                                }
                                else
                                {
                                    temp = parentOfText as IRowTextBaseChild;
                                }

                                parentOfText = temp.RowParent;
                            }
                        }
                    }
                    // Compared with the length from before the layout, so a change in length drops
                    // the selection.
                    UpdateTextSelection(prevTextLength);

                    // Scans nested runs too, stopping at the first field reference with editing
                    // enabled.
                    hasEditableFields = false;
                    foreach (IReferenceTextRun refTextRun in WalkTextRuns<IReferenceTextRun>(null))
                    {
                        IFieldTextReference fieldReference = refTextRun.TextReference as IFieldTextReference;
                        if (fieldReference != null && fieldReference.EditTextEnabled)
                        {
                            hasEditableFields = true;
                            break;
                        }
                    }

                    // Circular glyphs depend on the final paragraph and line geometry, so they are
                    // generated last.
                    MakeCircularTextGlyphs();

                    // Bumped only after a full layout, so anything cached by sequence number is
                    // invalidated by real layout changes.
                    updateSeqNumber++;
                }
                finally
                {
                    updateInProgress = false;
                }
            }
        }

        /// <summary>
        /// Counter of completed layouts, copied to clones by CopyFields.
        /// MergeWholeTextIFontProperties keys its cache on it.
        /// </summary>
        public int UpdateSeqCount
        {
            get
            {
                return updateSeqNumber;
            }
        }

        /// <summary>
        /// Resetting to 0 also makes the font-property cache check treat the text as uncached until
        /// the next layout.
        /// </summary>
        public void ClearSeqCount()
        {
            updateSeqNumber = 0;
        }

        public bool UpdateInProgress
        {
            get
            {
                return updateInProgress;
            }
        }

        /// <summary>
        /// Selects from position 1 to the end, where -1 stands for the end of the text.
        /// </summary>
        public void SelectAll()
        {
            ClearSelection();
            SetSelection(1, -1);
        }

        /// <summary>
        /// Converts the stored selection into regular runs and 1-based offsets in those runs. It
        /// returns false when there is no selection, when a position cannot be mapped, or when the
        /// selection is collapsed inside a non-empty run. Boundary offsets are moved so the
        /// selection starts on a first character and ends on a last one.
        /// </summary>
        public bool GetSelection(out IRegularTextRun startSelectionRun, out int startSelectionPosInRun, out IRegularTextRun endSelectionRun, out int endSelectionPosInRun)
        {
            startSelectionRun = endSelectionRun = null;
            startSelectionPosInRun = endSelectionPosInRun = 0;

            ITextPosition startSelPosObj = StartSelection;
            ITextPosition endSelPosObj = EndSelection;

            if (startSelPosObj == null || endSelPosObj == null)
            {
                return false;
            }

            if (!startSelPosObj.GetRunInfo(out startSelectionRun, out startSelectionPosInRun) ||
                !endSelPosObj.GetRunInfo(out endSelectionRun, out endSelectionPosInRun))
            {
                return false;
            }

            //Positions, which are indicating the very beginning or the very end of a run,
            //can be adjusted, so that the text selection starts at the first character and ends at the last character of a run
            if (startSelectionPosInRun == startSelectionRun.TextLength + 1)
            {
                if (startSelectionRun == endSelectionRun)
                {
                    //Cannot start anything after the last run
                    return false;
                }
                else if (startSelectionRun.TextLength > 0)
                {
                    // A start sitting at the end of a run is moved to offset 1 of the next regular
                    // run. For example, a start at offset 4 of "abc" becomes offset 1 of the
                    // following run.
                    startSelectionRun = GetNextRegularTextRun(startSelectionRun);
                    if (startSelectionRun == null)
                    {
                        return false;
                    }
                    startSelectionPosInRun = 1;
                }
            }
            // An end sitting at offset 1 of a run is moved back to just after the last character
            // of the previous regular run, found by scanning from the first run. An end in the
            // very first run cannot be moved back, so the selection is rejected.
            if (endSelectionPosInRun == 1)
            {
                if (startSelectionRun == endSelectionRun)
                {
                    //Cannot stop before the very first run
                    return false;
                }
                else if (endSelectionRun.TextLength > 0)
                {
                    IRegularTextRun temp = GetNextRegularTextRun(null);
                    if (temp == endSelectionRun)
                    {
                        //Cannot stop before the very first run
                        return false;
                    }
                    bool found = false;
                    while (temp != null)
                    {
                        IRegularTextRun next = GetNextRegularTextRun(temp);
                        if (next == endSelectionRun)
                        {
                            found = true;
                            endSelectionRun = temp;
                            break;
                        }
                        temp = next;
                    }
                    if (!found) // Check for the very last run
                    {
                        return false;
                    }
                    endSelectionPosInRun = endSelectionRun.TextLength + 1;
                }
            }

            // A start and end at the same place inside a run with text is an empty selection. An
            // empty run is still accepted, so callers can format it.
            if (startSelectionRun == endSelectionRun &&
                 startSelectionPosInRun == endSelectionPosInRun &&
                 startSelectionRun.TextLength > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the selected text as plain text. Reference runs contribute their whole local
        /// text, and a newline is inserted only after permanent line breaks.
        /// </summary>
        public bool GetSelection(out IRegularTextRun startSelectionRun, out int startSelectionPosInRun, out IRegularTextRun endSelectionRun, out int endSelectionPosInRun, out string text)
        {
            startSelectionRun = null;
            startSelectionPosInRun = 0;
            endSelectionRun = null;
            endSelectionPosInRun = 0;
            text = string.Empty;

            if (!GetSelection(out startSelectionRun, out startSelectionPosInRun, out endSelectionRun, out endSelectionPosInRun))
            {
                return false;
            }

            // Within one run the substring is taken from 1-based offsets. For example, offsets 2
            // to 4 in "hello" give Substring(1, 2) = "el".
            if (startSelectionRun == endSelectionRun)
            {
                IReferenceTextRun refRunInner = startSelectionRun as IReferenceTextRun;
                if (refRunInner != null)
                {
                    text = refRunInner.LocalTextString;
                }
                else
                {
                    text = startSelectionRun.Text.Substring(startSelectionPosInRun - 1, endSelectionPosInRun - startSelectionPosInRun);
                }

                return true;
            }

            // Across runs the first run contributes its tail and middle runs their full text,
            // while the end run contributes its head.
            bool isStarted = false;
            string lineSep = string.Empty;

            foreach (ITextParagraph parag in paragraphs)
            {
                foreach (ITextRun run in parag.Runs)
                {
                    IRegularTextRun regularRun = run as IRegularTextRun;
                    if (regularRun != null)
                    {
                        IReferenceTextRun refRun = regularRun as IReferenceTextRun;

                        if (!isStarted)
                        {
                            if (regularRun == startSelectionRun)
                            {
                                if (refRun != null)
                                {
                                    text = refRun.LocalTextString;
                                }
                                else
                                {
                                    text = regularRun.Text.Substring(startSelectionPosInRun - 1);
                                }
                                isStarted = true;
                            }
                        }
                        else
                        {
                            if (regularRun == endSelectionRun)
                            {
                                if (refRun != null)
                                {
                                    text += lineSep + refRun.LocalTextString;
                                }
                                else
                                {
                                    text += lineSep + regularRun.Text.Substring(0, endSelectionPosInRun - 1);
                                }
                                return true;
                            }

                            if (refRun != null)
                            {
                                text += lineSep + refRun.LocalTextString;
                            }
                            else
                            {
                                text += lineSep + regularRun.Text;
                            }
                            lineSep = string.Empty;
                        }
                    }
                    else if (isStarted)
                    {
                        ILineBreakTextRun lineBreakRun = run as ILineBreakTextRun;
                        if (lineBreakRun != null && lineBreakRun.Permanent)
                        {
                            lineSep = "\n";
                        }
                    }
                }
            }
            // Reached only if the end run was not found after the start run.
            return false;
        }

        /// <summary>
        /// Returns paragraph and run indexes for the selection. Run indexes count every run in the
        /// paragraph, line breaks included, and the scan stops as soon as the end run is found.
        /// </summary>
        public bool GetSelection(out int startParagraphIndex, out int startSelectionRunIndex, out int startSelectionPosInRun, out int endParagraphIndex, out int endSelectionRunIndex, out int endSelectionPosInRun)
        {
            startParagraphIndex = endParagraphIndex = startSelectionRunIndex = endSelectionRunIndex = -1;

            IRegularTextRun startSelectionRun = null;
            IRegularTextRun endSelectionRun = null;

            if (GetSelection(out startSelectionRun, out startSelectionPosInRun, out endSelectionRun, out endSelectionPosInRun))
            {
                if (startSelectionRun != null && endSelectionRun != null)
                {
                    bool isFound = false;
                    int paragraphIndex = -1;

                    foreach (ITextParagraph parag in ParagraphList)
                    {
                        if (isFound)
                            break;

                        paragraphIndex++;
                        int runIndex = -1;

                        foreach (ITextRun run in parag.Runs)
                        {
                            if (isFound)
                                break;

                            runIndex++;
                            IRegularTextRun regularRun = run as IRegularTextRun;
                            if (regularRun != null)
                            {
                                if (startSelectionRunIndex == -1 && startSelectionRun == regularRun)
                                {
                                    startParagraphIndex = paragraphIndex;
                                    startSelectionRunIndex = runIndex;
                                }
                                if (endSelectionRunIndex == -1 && endSelectionRun == regularRun)
                                {
                                    endParagraphIndex = paragraphIndex;
                                    endSelectionRunIndex = runIndex;
                                    isFound = true;
                                }
                            }
                        }
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces the body with one empty paragraph while keeping the formatting of the first
        /// paragraph and of its first run. When there are no paragraphs or runs to take formatting
        /// from, the application defaults are used.
        /// </summary>
        private void DoDeleteAll()
        {
            ITextParagraphProperties paragraphProperties = null;
            ITextRunProperties regularProperties = null;

            if (paragraphs != null && paragraphs.Count > 0)
            {
                IList<ITextRun> textRuns = paragraphs[0].Runs;
                if (textRuns != null && textRuns.Count > 0)
                {
                    // Only an exact RegularTextRun counts as already empty. A lone empty reference
                    // run, or a run of another subclass, is still replaced.
                    if (textRuns.Count == 1 && textRuns[0].TextLength == 0 && textRuns[0].GetType() == typeof(RegularTextRun))
                    {
                        //there is already just one empty run, so do nothing
                        return;
                    }
                    paragraphProperties = paragraphs[0].Properties;
                    regularProperties = (textRuns[0] as IRegularTextRun).Properties;
                }
            }

            if (paragraphProperties == null)
            {
                //A sequence of paragraphs in a note cannot be empty, and there has to be at least one run in a paragraph
                paragraphProperties = TextParagraphProperties.ApplicationDefaultParagraphProperties;
            }

            paragraphs = new List<ITextParagraph>();
            TextParagraph para = new TextParagraph(paragraphProperties, this);
            paragraphs.Add(para);

            IRegularTextRun regularRun = paragraphs[0].Runs[0] as IRegularTextRun;
            if (regularProperties != null)
            {
                regularRun.Properties.MakeSameAs(regularProperties);
            }

            // During the layout run loop the length stays at -1, and this leaves it there.
            if (nTextLength != -1)
            {
                this.nTextLength = this.ComputedTextLength();
            }

            UpdateLayout();
        }

        public void DeleteAll()
        {
            ClearSelection();
            DoDeleteAll();
        }

        /// <summary>
        /// Deletes the selected range and returns the start position of the deletion. It returns 0
        /// when there is no selection or the runs cannot be found, and 1 when the text was already
        /// empty or was cleared completely.
        /// </summary>
        public int DeleteSelected()
        {
            ITextPosition startSelectionPosObj = StartSelection;
            ITextPosition endSelectionPosObj = EndSelection;
            if (startSelectionPosObj == null || endSelectionPosObj == null)
            {
                return 0;
            }

            // The selection is cleared before any change, so positions cannot outlive the runs
            // they refer to.
            ClearSelection();
            if (TextLength == 0)
            {
                return 1;
            }

            // A selection covering the text from position 1 to one past its end is handled as a
            // full clear that keeps the first formatting.
            if (startSelectionPosObj.Position == 1 && endSelectionPosObj.Position == TextLength + 1)
            {
                DoDeleteAll();
                return 1;
            }

            IRegularTextRun startRun = null;
            int startSelectionPosInRunOut = 0;
            IRegularTextRun endRun = null;
            int endSelectionPosInRunOut = 0;

            startSelectionPosObj.GetRunInfo(out startRun, out startSelectionPosInRunOut);
            endSelectionPosObj.GetRunInfo(out endRun, out endSelectionPosInRunOut);

            ITextParagraph startParagraph = null;
            ITextParagraph endParagraph = null;

            foreach (ITextParagraph paragraph in paragraphs)
            {
                if (startParagraph == null && paragraph.Runs.Contains(startRun))
                {
                    startParagraph = paragraph;
                }
                if (endParagraph == null && paragraph.Runs.Contains(endRun))
                {
                    endParagraph = paragraph;
                }
                if (startParagraph != null && endParagraph != null)
                {
                    break;
                }
            }

            if (startParagraph == null || endParagraph == null)
            {
                return 0;
            }

            if (startParagraph == endParagraph)
            {
                // When a whole paragraph is selected, its runs are removed if it is the only
                // paragraph. Otherwise the paragraph itself is dropped.
                if (startRun == startParagraph.Runs[0]
                    && endRun == endParagraph.Runs[(endParagraph.Runs.Count - 1)]
                    && startSelectionPosInRunOut == 1
                    && endSelectionPosInRunOut == endRun.TextLength + 1)
                {
                    if (paragraphs.Count == 1)
                    {
                        ((TextParagraph)startParagraph).RemoveAllRuns();
                    }
                    else
                    {
                        int index = this.paragraphs.IndexOf(startParagraph);
                        this.paragraphs.RemoveAt(index);
                    }
                }
                else
                {
                    ((TextParagraph)startParagraph).DeleteFromTo(startRun, startSelectionPosInRunOut, endRun, endSelectionPosInRunOut);
                }
            }
            else
            {
                // Paragraphs strictly between the two index bounds are removed, and the edges are
                // trimmed. For example, with paragraphs 0 to 3 and a selection from the middle of
                // 1 to the middle of 3, paragraph 3 loses its head, 1 loses its tail, and only 2
                // is removed.
                int firstParagraphIndex = paragraphs.IndexOf(startParagraph);
                int lastParagraphIndex = paragraphs.IndexOf(endParagraph);
                bool lastEntireRunSelected = false;
                // If the selection runs to the end of its last paragraph, the upper bound moves
                // past that paragraph so it is removed as well.
                if (endRun == endParagraph.Runs[(endParagraph.Runs.Count - 1)] && endSelectionPosInRunOut == endRun.TextLength + 1)
                {
                    lastParagraphIndex++;
                    lastEntireRunSelected = true;
                }
                else
                {
                    ((TextParagraph)endParagraph).DeleteFromTo(endParagraph.Runs[0] as IRegularTextRun, 1, endRun, endSelectionPosInRunOut);
                }

                // A selection starting at the very beginning of its first paragraph lowers the
                // bound so that paragraph is removed too. If the end paragraph is also fully
                // selected, the first paragraph instead loses its runs and stays as the holder.
                if (startRun == startParagraph.Runs[0] && startSelectionPosInRunOut == 1)
                {
                    if (!lastEntireRunSelected)
                    {
                        firstParagraphIndex--;
                    }
                    else
                    {
                        ((TextParagraph)startParagraph).RemoveAllRuns();
                    }
                }
                else
                {
                    // The tail is cut up to the end of the last regular run, found by scanning
                    // backwards past any trailing line breaks.
                    IRegularTextRun startParagraphLastRun = null;
                    for (int runIndex = startParagraph.Runs.Count - 1; runIndex >= 0 && startParagraphLastRun == null; --runIndex)
                    {
                        startParagraphLastRun = startParagraph.Runs[runIndex] as IRegularTextRun;
                    }
                    ((TextParagraph)startParagraph).DeleteFromTo(startRun, startSelectionPosInRunOut, startParagraphLastRun, startParagraphLastRun.TextLength + 1);
                }
                for (int i = lastParagraphIndex - 1; i > firstParagraphIndex; --i)
                {
                    paragraphs.RemoveAt(i);
                }
            }

            // The value is the selection start position, which stays valid after deleting forward
            // from it.
            UpdateLayout();
            return startSelectionPosObj.Position;
        }

        /// <summary>
        /// In uniform-size mode any font size change is first applied to the whole text, and then
        /// the requested properties go to the selection. The caller's selection is saved and
        /// restored around the temporary select-all.
        /// </summary>
        public void ChangeSelectionFontProperties(IFontProperties fontProperties)
        {
            // AutoCAD like tollerance first char has not the same size other have
            if (this.Properties.UniformFontSize)
            {
                if (fontProperties.FontSize.HasValue)
                {
                    ITextPosition startPos = this.startSelection;
                    ITextPosition endPos = this.endSelection;
                    this.ClearSelection();
                    this.SelectAll();
                    IFontProperties fontPropertyFontSize = new FontProperties();
                    fontPropertyFontSize.FontSize = fontProperties.FontSize;
                    this.ChangeFontPropertiesInCurrentSelection(fontPropertyFontSize);
                    this.startSelection = startPos;
                    this.endSelection = endPos;
                }
            }

            this.ChangeFontPropertiesInCurrentSelection(fontProperties);
        }

        /// <summary>
        /// Applies font properties to the selection with layout disabled, so that splitting runs
        /// does not relayout after every step. One layout is done after the saved flag is restored.
        /// </summary>
        private void ChangeFontPropertiesInCurrentSelection(IFontProperties fontProperties)
        {
            bool oldUpdateLayoutEnabled = updateLayoutEnabled;
            try
            {
                updateLayoutEnabled = false;
                IRegularTextRun startRun;
                IRegularTextRun endRun;
                int startPosInRun;
                int endPosInRun;
                if (!GetSelection(out startRun, out startPosInRun, out endRun, out endPosInRun))
                {
                    // GetSelection returns false for a caret inside an empty run but still reports
                    // that run. Formatting it lets text typed there later take the new properties.
                    if (startRun != null && endRun != null && startRun == endRun && startRun.TextLength == 0)
                    {
                        startRun.Properties.SetFontProperties(fontProperties);
                        UpdateLayout();
                    }
                    return;
                }

                // Runs strictly between the start and end runs are changed as a whole. The start
                // and end runs are handled below, because they may need to be split.
                for (IRegularTextRun singleRun = startRun; singleRun != null; singleRun = GetNextRegularTextRun(singleRun))
                {
                    if (singleRun == endRun)
                    {
                        break;
                    }
                    else if (singleRun != startRun)
                    {
                        singleRun.Properties.SetFontProperties(fontProperties);
                    }
                }

                ITextRunProperties lastRegularProperties = endRun.Properties.Copy();
                lastRegularProperties.SetFontProperties(fontProperties);

                if (startRun != endRun)
                {
                    if (endRun.TextLength == 0 || endRun is IReferenceTextRun)   //If the endRun is empty or its text is the same as the referenced text --> no need to split it
                    {
                        endRun.Properties.SetFontProperties(fontProperties);
                    }
                    else
                    {
                        // The end run is split after its selected head. For example, ending at
                        // offset 3 in "hello" changes the first 2 characters.
                        endRun.ChangeProperties(0, endPosInRun - 1, lastRegularProperties);
                    }
                    ITextRunProperties firstRegularProperties = startRun.Properties.Copy();
                    firstRegularProperties.SetFontProperties(fontProperties);
                    if (startRun.TextLength == 0 || startRun is IReferenceTextRun)   //If the startRun is empty or its text is the same as the referenced text --> no need to split it
                    {
                        startRun.Properties.SetFontProperties(fontProperties);
                    }
                    else
                    {
                        // The start run is changed from its first selected character to its end.
                        // For example, starting at offset 2 in "hello" changes "ello".
                        startRun.ChangeProperties((startPosInRun - 1), firstRegularProperties);
                    }
                }
                else
                {
                    if (endRun.TextLength == 0 || endRun is IReferenceTextRun)   //If the endRun is empty or its text is the same as the referenced text --> no need to split it
                    {
                        endRun.Properties.SetFontProperties(fontProperties);
                    }
                    else
                    {
                        // Within a single run only the span is changed. For example, offsets 2 to
                        // 4 in "hello" change 2 characters starting at index 1, which is "el".
                        endRun.ChangeProperties((startPosInRun - 1), (endPosInRun - startPosInRun), lastRegularProperties);
                    }
                }
            }
            finally
            {
                updateLayoutEnabled = oldUpdateLayoutEnabled;
            }
            UpdateLayout();
        }

        /// <summary>
        /// Same uniform-size handling as the font-properties overload, except the size is always
        /// taken from the given run properties.
        /// </summary>
        public void ChangeSelectionFontProperties(ITextRunProperties textRunProperties)
        {
            // AutoCAD like tollerance first char has not the same size other have
            if (this.Properties.UniformFontSize)
            {
                ITextPosition startPos = this.startSelection;
                ITextPosition endPos = this.endSelection;
                this.ClearSelection();
                this.SelectAll();
                IFontProperties fontPropertyFontSize = new FontProperties();
                fontPropertyFontSize.FontSize = textRunProperties.FontSize;
                this.ChangeFontPropertiesInCurrentSelection(fontPropertyFontSize);
                this.startSelection = startPos;
                this.endSelection = endPos;
            }

            this.ChangeFontPropertiesInCurrentSelection(textRunProperties);
        }

        /// <summary>
        /// Replaces the selected runs' properties through MakeSameAs rather than merging individual
        /// fields. Layout is not disabled while runs are split here, and reference runs are split
        /// like any other run.
        /// </summary>
        private void ChangeFontPropertiesInCurrentSelection(ITextRunProperties textRunProperties)
        {
            IRegularTextRun startRun;
            IRegularTextRun endRun;
            int startPosInRun;
            int endPosInRun;
            if (!GetSelection(out startRun, out startPosInRun, out endRun, out endPosInRun))
            {
                if (startRun != null && endRun != null && startRun == endRun && startRun.TextLength == 0)
                {
                    startRun.Properties.MakeSameAs(textRunProperties);
                    UpdateLayout();
                }
                return;
            }

            for (IRegularTextRun singleRun = startRun; singleRun != null; singleRun = GetNextRegularTextRun(singleRun))
            {
                if (singleRun == endRun)
                {
                    break;
                }
                else if (singleRun != startRun)
                {
                    singleRun.Properties.MakeSameAs(textRunProperties);
                }
            }

            ITextRunProperties lastRegularProperties = endRun.Properties.Copy();
            lastRegularProperties.MakeSameAs(textRunProperties);

            if (startRun != endRun)
            {
                if (endRun.TextLength == 0)
                {
                    endRun.Properties.MakeSameAs(lastRegularProperties);
                }
                else
                {
                    endRun.ChangeProperties(0, endPosInRun - 1, lastRegularProperties);
                }
                ITextRunProperties firstRegularProperties = startRun.Properties.Copy();
                firstRegularProperties.MakeSameAs(textRunProperties);
                if (startRun.TextLength == 0)
                {
                    startRun.Properties.MakeSameAs(firstRegularProperties);
                }
                else
                {
                    startRun.ChangeProperties((startPosInRun - 1), firstRegularProperties);
                }
            }
            else
            {
                if (endRun.TextLength == 0)
                {
                    endRun.Properties.MakeSameAs(lastRegularProperties);
                }
                else
                {
                    endRun.ChangeProperties((startPosInRun - 1), (endPosInRun - startPosInRun), lastRegularProperties);
                }
            }
            UpdateLayout();
        }

        /// <summary>
        /// Applies font properties to paragraph defaults and runs with layout disabled, and reports
        /// whether anything was changed. On the first pass every paragraph and regular run is set.
        /// Later passes touch only runs whose properties still differ from the request.
        /// </summary>
        private bool DoSetFontProperties(IFontProperties fontProperties, bool firstPass)
        {
            bool anyChanges = false;

            bool oldUpdateLayoutEnabled = updateLayoutEnabled;
            try
            {
                updateLayoutEnabled = false;

                foreach (ITextParagraph paragraph in paragraphs)
                {
                    if (firstPass)
                    {
                        paragraph.Properties.TextProperties.SetFontProperties(fontProperties);
                        anyChanges = true;
                    }

                    foreach (ITextRun run in paragraph.Runs)
                    {
                        IRegularTextRun regularRun = run as IRegularTextRun;
                        if (regularRun != null)
                        {
                            // If any of these values is different, we need to process this run (ie, for first pass they are)
                            if (firstPass || !new FontProperties(regularRun.Properties).AreFieldsWithValuesEqual(fontProperties))
                            {
                                // A reference run's local text also has layout disabled while the
                                // run's properties change, and its previous flag is restored in
                                // finally.
                                Text innerText = null;
                                IReferenceTextRun refTextRun = regularRun as IReferenceTextRun;
                                if (refTextRun != null)
                                {
                                    innerText = refTextRun.LocalText as Text;
                                }

                                bool innerOldEnabled = (innerText != null && innerText.updateLayoutEnabled);
                                try
                                {
                                    if (innerText != null)
                                    {
                                        innerText.updateLayoutEnabled = false;
                                    }

                                    regularRun.Properties.SetFontProperties(fontProperties);
                                }
                                finally
                                {
                                    if (innerText != null)
                                    {
                                        innerText.updateLayoutEnabled = innerOldEnabled;
                                    }
                                }

                                anyChanges = true;
                            }
                        }
                    }
                }
            }
            finally
            {
                updateLayoutEnabled = oldUpdateLayoutEnabled;
            }

            return anyChanges;
        }

        /// <summary>
        /// Repeats apply-then-layout until a pass finds nothing left to change, with at most 100
        /// passes. Usually the first pass sets everything and the second finds no difference, which
        /// ends the loop after one layout.
        /// </summary>
        public void SetFontProperties(IFontProperties fontProperties)
        {
            bool complete = false;

            // two passes - some of the changes only need to be considered on the first pass
            for (int i = 0; !complete && i < 100; i++)
            {
                bool anyChange = DoSetFontProperties(fontProperties, i == 0);

                if (anyChange)
                {
                    UpdateLayout();
                }
                else
                {
                    complete = true;
                }
            }
        }

        /// <summary>
        /// Sets the given paragraph properties on every paragraph and then lays out once.
        /// </summary>
        public void SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
            foreach (ITextParagraph paragraph in ParagraphList)
            {
                paragraph.Properties.SetParagraphProperties(paragraphProperties);
            }
            UpdateLayout();
        }

        /// <summary>
        /// Builds the paragraph properties shared by all paragraphs, where a null field means the
        /// paragraphs disagree on it. The first paragraph seeds the values, and the merge then
        /// clears any field that differs in any paragraph.
        /// </summary>
        public IParagraphProperties WholeTextIParagraphProperties
        {
            get
            {
                IParagraphProperties commonProperties = new ParagraphProperties();
                bool firstTime = true;
                foreach (ITextParagraph paragraph in ParagraphList)
                {
                    if (firstTime)
                    {
                        commonProperties.SetParagraphProperties(paragraph.Properties);
                        firstTime = false;
                    }
                    else
                    {
                        MergeWholeTextIParagraphProperties(ref commonProperties);
                    }
                }
                return commonProperties;
            }
        }

        /// <summary>
        /// Clears each nullable field of the argument that differs from any paragraph's value.
        /// Doubles are compared exactly here, unlike in the font merge.
        /// </summary>
        public void MergeWholeTextIParagraphProperties(ref IParagraphProperties paragraphProperties)
        {

            foreach (ITextParagraph paragraph in ParagraphList)
            {
                if (paragraphProperties.LineSpace != null)
                {
                    if ((double)paragraphProperties.LineSpace != paragraph.Properties.LineSpace)
                    {
                        paragraphProperties.LineSpace = null;
                    }
                }
                if (paragraphProperties.LineSpacingScaleFactor != null)
                {
                    if ((double)paragraphProperties.LineSpacingScaleFactor != paragraph.Properties.LineSpacingScaleFactor)
                    {
                        paragraphProperties.LineSpacingScaleFactor = null;
                    }
                }
                if (paragraphProperties.SpaceBefore != null)
                {
                    if ((double)paragraphProperties.SpaceBefore != paragraph.Properties.SpaceBefore)
                    {
                        paragraphProperties.SpaceBefore = null;
                    }
                }
                if (paragraphProperties.SpaceAfter != null)
                {
                    if ((double)paragraphProperties.SpaceAfter != paragraph.Properties.SpaceAfter)
                    {
                        paragraphProperties.SpaceAfter = null;
                    }
                }
                if (paragraphProperties.DefaultTabSize != null)
                {
                    if ((double)paragraphProperties.DefaultTabSize != paragraph.Properties.DefaultTabSize)
                    {
                        paragraphProperties.DefaultTabSize = null;
                    }
                }
                // Tab stops count as equal only when the lists have the same length and the same
                // values in the same order.
                if (paragraphProperties.TextTabStopList != null)
                {
                    if (paragraphProperties.TextTabStopList.Count == paragraph.Properties.TextTabStopList.Count)
                    {
                        for (int i = 0; i < paragraphProperties.TextTabStopList.Count; ++i)
                        {
                            if (paragraphProperties.TextTabStopList[i] != paragraph.Properties.TextTabStopList[i])
                            {
                                paragraphProperties.TextTabStopList = null;
                                break;
                            }
                        }
                    }
                    else
                    {
                        paragraphProperties.TextTabStopList = null;
                    }
                }
                // The text properties object is kept only when it is the same object in every
                // paragraph.
                if (paragraphProperties.TextProperties != null)
                {
                    if (paragraphProperties.TextProperties != paragraph.Properties.TextProperties)
                    {
                        paragraphProperties.TextProperties = null;
                    }
                }
                if (paragraphProperties.LeftMargin != null)
                {
                    if ((double)paragraphProperties.LeftMargin != paragraph.Properties.LeftMargin)
                    {
                        paragraphProperties.LeftMargin = null;
                    }
                }
                if (paragraphProperties.RightMargin != null)
                {
                    if ((double)paragraphProperties.RightMargin != paragraph.Properties.RightMargin)
                    {
                        paragraphProperties.RightMargin = null;
                    }
                }
                if (paragraphProperties.TextIndentLevel != null)
                {
                    if ((int)paragraphProperties.TextIndentLevel != paragraph.Properties.TextIndentLevel)
                    {
                        paragraphProperties.TextIndentLevel = null;
                    }
                }
                if (paragraphProperties.Indent != null)
                {
                    if ((double)paragraphProperties.Indent != paragraph.Properties.Indent)
                    {
                        paragraphProperties.Indent = null;
                    }
                }
                if (paragraphProperties.TextAlign != null)
                {
                    if ((TextAlignType)paragraphProperties.TextAlign != paragraph.Properties.TextAlign)
                    {
                        paragraphProperties.TextAlign = null;
                    }
                }
                if (paragraphProperties.RightToLeft != null)
                {
                    if ((bool)paragraphProperties.RightToLeft != paragraph.Properties.RightToLeft)
                    {
                        paragraphProperties.RightToLeft = null;
                    }
                }
            }
        }

        /// <summary>
        /// Font properties shared by all regular runs, with null fields where runs disagree. The
        /// result is null when there is no regular run at all.
        /// </summary>
        public IFontProperties WholeTextIFontProperties
        {
            get
            {
                IFontProperties commonProperties = null;
                foreach (ITextParagraph paragraph in ParagraphList)
                {
                    foreach (ITextRun textRun in paragraph.Runs)
                    {
                        IRegularTextRun regularRun = textRun as IRegularTextRun;
                        if (regularRun != null)
                        {
                            if (commonProperties == null)
                            {
                                commonProperties = new FontProperties(regularRun.Properties);
                            }
                            else
                            {
                                MergeWholeTextIFontProperties(ref commonProperties);
                            }
                        }
                    }
                }
                return commonProperties;
            }
        }

        /// <summary>
        /// Clears each nullable field that differs from any regular run. The result is cached and
        /// keyed by UpdateSeqCount, so repeated calls between layouts copy the cache instead of
        /// walking the runs again.
        /// </summary>
        public void MergeWholeTextIFontProperties(ref IFontProperties fontProperties)
        {
            if (updateSeqNumberOfCachedFontProperties != 0 && updateSeqNumberOfCachedFontProperties == UpdateSeqCount)
            {
                fontProperties.CopyFontProperties(cachedFontProperties);
                return;
            }

            foreach (ITextParagraph paragraph in ParagraphList)
            {
                foreach (ITextRun textRun in paragraph.Runs)
                {
                    IRegularTextRun regularRun = textRun as IRegularTextRun;
                    if (regularRun != null)
                    {
                        Color color = regularRun.Properties.Color;
                        string fontName = regularRun.Properties.FontName;
                        double fontSize = regularRun.Properties.FontSize;
                        double widthFactor = regularRun.Properties.WidthFactor;
                        bool bold = regularRun.Properties.Bold;
                        bool italic = regularRun.Properties.Italic;
                        bool underline = regularRun.Properties.Underline;
                        bool strikethrough = regularRun.Properties.Strikethrough;
                        RunOffsetUnits verticalOffsetUnits = regularRun.Properties.VerticalOffsetUnits;
                        RunOffsetUnits horizontalOffsetUnits = regularRun.Properties.HorizontalOffsetUnits;
                        double verticalOffset = regularRun.Properties.VerticalOffset;
                        double horizontalOffset = regularRun.Properties.HorizontalOffset;
                        double characterSpace = regularRun.Properties.CharacterSpace;

                        if (fontProperties.Color != null)
                        {
                            if ((Color)fontProperties.Color != color)
                            {
                                fontProperties.Color = null;
                            }
                        }
                        if (fontProperties.FontName != null && fontProperties.FontName != fontName)
                        {
                            fontProperties.FontName = null;
                        }
                        if (fontProperties.FontSize != null)
                        {
                            // Numeric fields are compared within Accuracy.EqualDoubles tolerance,
                            // so tiny rounding differences do not turn a shared size into null.
                            if (!Accuracy.EqualDoubles((double)fontProperties.FontSize, fontSize))
                            {
                                fontProperties.FontSize = null;
                            }
                        }
                        if (fontProperties.WidthFactor != null)
                        {
                            if (!Accuracy.EqualDoubles((double)fontProperties.WidthFactor, widthFactor))
                            {
                                fontProperties.WidthFactor = null;
                            }
                        }
                        if (fontProperties.Bold != null)
                        {
                            if ((bool)fontProperties.Bold != bold)
                            {
                                fontProperties.Bold = null;
                            }
                        }
                        if (fontProperties.Italic != null)
                        {
                            if ((bool)fontProperties.Italic != italic)
                            {
                                fontProperties.Italic = null;
                            }
                        }
                        if (fontProperties.Underline != null)
                        {
                            if ((bool)fontProperties.Underline != underline)
                            {
                                fontProperties.Underline = null;
                            }
                        }
                        if (fontProperties.Strikethrough != null)
                        {
                            if ((bool)fontProperties.Strikethrough != strikethrough)
                            {
                                fontProperties.Strikethrough = null;
                            }
                        }
                        if (fontProperties.VerticalOffsetUnits != null)
                        {
                            if ((RunOffsetUnits)fontProperties.VerticalOffsetUnits != verticalOffsetUnits)
                            {
                                fontProperties.VerticalOffsetUnits = null;
                            }
                        }
                        if (fontProperties.HorizontalOffsetUnits != null)
                        {
                            if ((RunOffsetUnits)fontProperties.HorizontalOffsetUnits != horizontalOffsetUnits)
                            {
                                fontProperties.HorizontalOffsetUnits = null;
                            }
                        }
                        if (fontProperties.VerticalOffset != null)
                        {
                            if (!Accuracy.EqualDoubles((double)fontProperties.VerticalOffset, verticalOffset))
                            {
                                fontProperties.VerticalOffset = null;
                            }
                        }
                        if (fontProperties.HorizontalOffset != null)
                        {
                            if (!Accuracy.EqualDoubles((double)fontProperties.HorizontalOffset, horizontalOffset))
                            {
                                fontProperties.HorizontalOffset = null;
                            }
                        }
                        if (fontProperties.CharacterSpace != null)
                        {
                            if (!Accuracy.EqualDoubles((double)fontProperties.CharacterSpace, characterSpace))
                            {
                                fontProperties.CharacterSpace = null;
                            }
                        }
                    }
                }
            }

            // The merged result is cached together with the sequence number it was computed at.
            cachedFontProperties.CopyFontProperties(fontProperties);
            updateSeqNumberOfCachedFontProperties = UpdateSeqCount;
        }

        /// <summary>
        /// Clears this selection and, recursively, the selections of every reference run's local
        /// text. Circular text flattening is also reset here, since tolerances set it only for the
        /// time they are being edited.
        /// </summary>
        public void ClearSelection()
        {
            startSelection = endSelection = null;
            for (IRegularTextRun regularTextRun = GetNextRegularTextRun(null); regularTextRun != null; regularTextRun = GetNextRegularTextRun(regularTextRun))
            {
                IReferenceTextRun referenceTextRun = regularTextRun as IReferenceTextRun;
                if (referenceTextRun != null)
                {
                    referenceTextRun.LocalText.ClearSelection();
                }
            }

            // reset flat because of tolernaces use it temporary - atthough it's not in selection 
            this.Properties.CircularTextProperties.Flat = false;
        }

        public bool HasSelection
        {
            get
            {
                return startSelection != null && endSelection != null;
            }
        }

        /// <summary>
        /// Returns the run after the given one across paragraphs, or the first run for null, and
        /// null past the end. Each call scans from the first paragraph.
        /// </summary>
        public ITextRun GetNextTextRun(ITextRun thisRun)
        {
            bool next = false;

            foreach (ITextParagraph para in paragraphs)
            {
                foreach (ITextRun tRun in para.Runs)
                {
                    if (thisRun == null)
                    {
                        return tRun;
                    }
                    else if (next)
                    {
                        return tRun;
                    }
                    else if (thisRun == tRun)
                    {
                        next = true;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same scan as GetNextTextRun, but only regular runs count. Loops that step with it
        /// therefore rescan from the start on every step.
        /// </summary>
        public IRegularTextRun GetNextRegularTextRun(IRegularTextRun thisRun)
        {
            bool next = false;

            foreach (ITextParagraph para in paragraphs)
            {
                foreach (ITextRun tRun in para.Runs)
                {
                    IRegularTextRun regularRun = tRun as IRegularTextRun;
                    if (regularRun != null)
                    {
                        if (thisRun == null)
                        {
                            return regularRun;
                        }
                        else if (next)
                        {
                            return regularRun;
                        }
                        else if (thisRun == regularRun)
                        {
                            next = true;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Lazily yields runs of the requested type that come after the given run, or all of them
        /// for null, descending into each reference run's local text right after the reference run
        /// itself. For example, runs A, R holding B and C, then D, are yielded in the order A, R,
        /// B, C, D.
        /// </summary>
        public IEnumerable<TTextRun> WalkTextRuns<TTextRun>(ITextRun thisRun)
            where TTextRun : class, ITextRun
        {
            bool found = thisRun == null;

            foreach (ITextParagraph para in paragraphs)
            {
                foreach (ITextRun runGeneric in para.Runs)
                {
                    if (found)
                    {
                        TTextRun run = runGeneric as TTextRun;
                        if (run != null)
                        {
                            yield return run;
                        }
                    }
                    else if (runGeneric == thisRun)
                    {
                        found = true;
                    }

                    IReferenceTextRun textRun = runGeneric as IReferenceTextRun;
                    if (textRun != null)
                    {
                        IText text = textRun.LocalText;
                        if (text != null)
                        {
                            // While the start run has not yet been found, the nested walk is given
                            // it too, so a start run inside a reference is found there. After any
                            // nested run is yielded, the outer walk counts the start as found.
                            foreach (TTextRun innerRun in text.WalkTextRuns<TTextRun>(found ? null : thisRun))
                            {
                                yield return innerRun;

                                found = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a moniker in the context of the parent evaluation. If that fails, it climbs the
        /// ancestors and, in each design, tries the part masters of its parts in order. It returns
        /// null for a null moniker, no parent evaluation or no match.
        /// </summary>
        public IEvaluation ResolveReference(IMoniker moniker)
        {
            if (moniker == null)
            {
                return null;
            }

            IEvaluation parentEval = this.ParentEvaluation;
            if (parentEval == null)
            {
                return null;
            }

            IEvaluation result = moniker.Resolve(parentEval.Context);
            if (result == null)
            {
                // try a partmaster
                for (IEvaluation walk = parentEval.Parent; (result == null) && walk != null; walk = walk.Parent)
                {
                    // The first part master that resolves the moniker ends both loops, and the
                    // outer climb stops as well.
                    IDesign design = walk as IDesign;
                    if (design != null)
                    {
                        foreach (IPart part in design.Parts)
                        {
                            foreach (IPart partMaster in part.WalkPartMasters)
                            {
                                result = moniker.Resolve(partMaster.Context);
                                if (result != null)
                                {
                                    break;
                                }
                            }
                            if (result != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// True once any ancestor along the RowParent chain is an evaluation provider, meaning the
        /// text is attached to an evaluation.
        /// </summary>
        public bool ParentInitialized
        {
            get
            {
                for (object parentRow = RowParent; parentRow != null; parentRow = (parentRow as IRowTextBaseChild).RowParent)
                {
                    if (parentRow is IEvaluationProvider) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Finds the nearest note provider up the RowParent chain. The null-conditional step ends
        /// the walk at a link that is not a row child.
        /// </summary>
        public INote ParentNote
        {
            get
            {
                for (object parentRow = RowParent; parentRow != null; parentRow = (parentRow as IRowTextBaseChild)?.RowParent)
                {
                    IEvaluationProvider<INote> note = parentRow as IEvaluationProvider<INote>;
                    if (note != null) return note.Evaluation;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the evaluation of the nearest provider up the RowParent chain.
        /// </summary>
        public IEvaluation ParentEvaluation
        {
            get
            {
                for (object parentRow = RowParent; parentRow != null; parentRow = (parentRow as IRowTextBaseChild).RowParent)
                {
                    IEvaluationProvider evalProvider = parentRow as IEvaluationProvider;
                    if (evalProvider != null)
                    {
                        //This will still resolve the proper moniker
                        return evalProvider.Evaluation;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets specific connect point tags to the text evaluation.
        /// This tags can be used for geting own attachment for connect ponits for annotation evaluations 
        /// or for other annotation evaluation which can use this connect points
        /// </summary>
        /// <seealso cref="ITextConnectPointTag"/>
        /// <seealso cref="TextConnectPointTagHelper"/>
        public IEnumerable<ITextConnectPointTag> ConnectPointTags
        {
            // Multi-line texts get the standard connect point tags. Single-line texts get the
            // one-line set, which is decided by the first paragraph's line count.
            get
            {
                if (this.ParagraphList[0].Lines.Count > 1)
                {
                    return TextConnectPointTagHelper.StandardTags;
                }
                else
                {
                    return TextConnectPointTagHelper.OneLineStandardTags;
                }
            }
        }

        /// <summary>
        /// A null tag gives the origin and false. Otherwise the tag computes the point from this
        /// text.
        /// </summary>
        public bool TryEvaluateOuterPoint(ITextConnectPointTag tag, out Point3D point)
        {
            if (tag == null)
            {
                point = Point3D.Origin;
                return false;
            }

            return tag.TryEvaluateOuterPoint(this, out point);
        }

        public bool TryEvaluateInnerPoint(ITextConnectPointTag tag, out Point3D point)
        {
            if (tag == null)
            {
                point = Point3D.Origin;
                return false;
            }

            return tag.TryEvaluateInnerPoint(this, out point);
        }

        /// <summary>
        /// Returns the cached length after any pending lazy layout, and counts the runs directly
        /// while the cache is marked as -1 by an ongoing layout.
        /// </summary>
        public int TextLength
        {
            get
            {
                UpdateLayoutIfJustDeserialized();

                if (nTextLength == -1)
                {
                    return ComputedTextLength();
                }

                return nTextLength;
            }
        }

        /// <summary>
        /// Inserts plain text at a 1-based position and returns false for empty input, an unusable
        /// position or a failed lookup. In a regular run the run inserts it at its own offset.
        /// Reference runs are never split; a new regular run with the reference's formatting is
        /// placed before or after the reference instead.
        /// </summary>
        public bool InsertText(int posInText, string textToInsertIn)
        {
            if (String.IsNullOrEmpty(textToInsertIn))
            {
                return false;
            }

            string textToInsert;
            int newLine = textToInsertIn.IndexOf('\n');
            // Single-line texts keep only the part before the first newline. For example, "ab\ncd"
            // inserts "ab".
            if (this.Properties.SingleLine && newLine > -1)
            {
                textToInsert = textToInsertIn.Substring(0, newLine);
            }
            else
            {
                textToInsert = textToInsertIn;
            }

            posInText = TextPosition.TryGetNormalizedPositionInText(this, posInText);
            if (posInText == 0 ||
                (TextLength == 0 && posInText != 1))
            {
                return false;
            }

            ITextParagraph paragraph;
            IRegularTextRun regularRun;
            int posInRunOut;
            if (!GetPositionInfo(posInText, out paragraph, out regularRun, out posInRunOut))
            {
                return false;
            }

            // At offset 1 of a reference run the new run goes after the previous run, which puts
            // it before the reference. Elsewhere the new run goes after the reference.
            if (regularRun is IReferenceTextRun)
            {
                if (posInRunOut == 1)
                {
                    int indexOfPreviousRun = paragraph.Runs.IndexOf(regularRun);
                    ITextRun newRun = indexOfPreviousRun > 0 ? paragraph.Runs[indexOfPreviousRun - 1] : null;
                    ((TextParagraph)paragraph).InsertRegularTextRunAfter(newRun, regularRun.Properties, textToInsert);
                    UpdateTextLayout();
                    return true;
                }
                else
                {
                    ((TextParagraph)paragraph).InsertRegularTextRunAfter(regularRun, regularRun.Properties, textToInsert);
                    UpdateTextLayout();
                    return true;
                }
            }

            return regularRun.InsertText(posInRunOut, textToInsert);
        }

        /// <summary>
        /// Inserts the runs of another text at a 1-based position, using the same position and
        /// reference-run rules as the string overload. Afterwards single-line trimming and uniform
        /// font size are applied.
        /// </summary>
        public bool InsertText(int posInText, IText textToInsert)
        {           
            if (textToInsert == null)
            {
                return false;
            }

            posInText = TextPosition.TryGetNormalizedPositionInText(this, posInText);
            int lengthBeforeInsert = TextLength;
            if (posInText == 0 ||
                (lengthBeforeInsert == 0 && posInText != 1))
            {
                return false;
            }

            ITextParagraph paragraph;
            IRegularTextRun regularRun;
            int posInRunOut;
            if (!GetPositionInfo(posInText, out paragraph, out regularRun, out posInRunOut))
            {
                return false;
            }

            // A copy of the source is taken so its runs can be moved into this text without taking
            // them from the caller's object. The source must be a Text for the copy.
            Text textToInsertInner = new Text(textToInsert as Text);

            List<ITextRun> textRunsToInsert = new List<ITextRun>();
            using (TextHelper.DisabledLayoutUpdate(textToInsertInner))
            {
                foreach (ITextParagraph para in textToInsertInner.ParagraphList)
                {
                    foreach (ITextRun run in para.Runs)
                    {
                        // Line breaks that are not permanent are dropped, because this paragraph
                        // will produce its own line wrapping in the next layout.
                        ILineBreakTextRun lineBreak = run as ILineBreakTextRun;
                        if (lineBreak == null || lineBreak.Permanent)
                        {
                            // Each moved run is pointed at the target paragraph before it is
                            // inserted.
                            run.Parent = paragraph;
                            textRunsToInsert.Add(run);
                        }
                    }
                }
            }

            if (textRunsToInsert.Count > 0)
            {
                if (regularRun is IReferenceTextRun)
                {
                    if (posInRunOut == 1)
                    {
                        int indexOfPreviousRun = paragraph.Runs.IndexOf(regularRun);
                        ITextRun newRun = indexOfPreviousRun > 0 ? paragraph.Runs[indexOfPreviousRun - 1] : null;
                        foreach (ITextRun textRunToInsert in textRunsToInsert)
                        {
                            newRun = ((TextParagraph)paragraph).InsertRunAfter(newRun, textRunToInsert);
                        }
                    }
                    else
                    {
                        ITextRun newRun = regularRun;
                        foreach (ITextRun textRunToInsert in textRunsToInsert)
                        {
                            newRun = ((TextParagraph)paragraph).InsertRunAfter(newRun, textRunToInsert);
                        }
                    }
                    RemoveAllLinesButFirstIfSingleLine(posInText, lengthBeforeInsert);
                    return true;

                }
                else
                {
                    bool result = regularRun.InsertRuns(posInRunOut, textRunsToInsert);
                    RemoveAllLinesButFirstIfSingleLine(posInText, lengthBeforeInsert);
                    return result;
                }
            }

            return true;
        }

        /// <summary>
        /// Swaps one reference run for a run holding a new reference in the paragraph that contains
        /// it, and returns the new run. The return is null for a null reference or when no
        /// paragraph holds the old run.
        /// </summary>
        internal IReferenceTextRun ReplaceReferenceTextRun(IReferenceTextRun oldReferenceRun, ITextReference reference)
        {
            if (reference == null)
            {
                return null;
            }

            for (int i = 0, n = paragraphs.Count; i < n; ++i)
            {
                TextParagraph paragraph = paragraphs[i] as TextParagraph;
                if (paragraph != null)
                {
                    if (paragraph.Runs.Contains(oldReferenceRun))
                    {
                        IReferenceTextRun newReferenceRun = paragraph.ReplaceReferenceTextRun(oldReferenceRun, reference);
                        UpdateTextLayout();
                        return newReferenceRun;
                    }
                }
            }

            return null;
        }

        public IReferenceTextRun InsertReference(int posInText, ITextReference reference)
        {
            return InsertReference(posInText, reference, false, false);
        }

        /// <summary>
        /// Inserts a reference run at a 1-based position, with the same position rules as
        /// InsertText. The flags are passed on to the reference run for its local text.
        /// </summary>
        public IReferenceTextRun InsertReference(int posInText, ITextReference reference, bool singleLine, bool uniformFontSize)
        {
            if (reference == null)
            {
                return null;
            }

            posInText = TextPosition.TryGetNormalizedPositionInText(this, posInText);
            if (posInText == 0 ||
                (TextLength == 0 && posInText != 1))
            {
                return null;
            }

            ITextParagraph paragraph;
            IRegularTextRun regularRun;
            int posInRunOut;
            if (!GetPositionInfo(posInText, out paragraph, out regularRun, out posInRunOut))
            {
                return null;
            }

            return regularRun.InsertReference(posInRunOut, reference, singleLine, uniformFontSize);
        }

        /// <summary>
        /// Finds a reference run by its reference tag. All runs at this level are checked before
        /// any nested text. With deepSearch, each reference's local text is then searched
        /// recursively, in run order.
        /// </summary>
        public IReferenceTextRun TryGetReferenceTextRunByTag(String tag, bool deepSearch)
        {
            for (IRegularTextRun regularTextRun = GetNextRegularTextRun(null); regularTextRun != null; regularTextRun = GetNextRegularTextRun(regularTextRun))
            {
                IReferenceTextRun referenceTextRun = regularTextRun as IReferenceTextRun;
                if (referenceTextRun != null && referenceTextRun.TextReference.Tag == tag)
                {
                    return referenceTextRun;
                }
            }

            if (deepSearch)
            {
                for (IRegularTextRun regularTextRun = GetNextRegularTextRun(null); regularTextRun != null; regularTextRun = GetNextRegularTextRun(regularTextRun))
                {
                    IReferenceTextRun referenceTextRun = regularTextRun as IReferenceTextRun;
                    if (referenceTextRun != null)
                    {
                        IReferenceTextRun result = referenceTextRun.LocalText.TryGetReferenceTextRunByTag(tag, deepSearch);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds a tagged reference run at any depth and returns its size and its origin relative
        /// to this text. The origin is the sum of run and paragraph origins at every nesting level
        /// up to this text.
        /// </summary>
        public bool TryGetReferenceTextRunOriginAndSizeByTag(String tag, out Point3D origin, out double width, out double height)
        {
            origin = Point3D.Origin;
            width = height = 0.0;

            IReferenceTextRun refRun = TryGetReferenceTextRunByTag(tag, true);
            if (refRun == null)
            {
                return false;
            }

            width = refRun.Width;
            height = refRun.Height;
            // Each level adds the run origin and the paragraph origin, and then moves up through
            // the text's RowParent to the enclosing reference run. A chain that ends without
            // reaching this text resets the outputs and returns false.
            while (refRun != null)
            {
                origin += refRun.Origin;
                ITextParagraph paragraph = refRun.Parent;
                origin += paragraph.Origin;
                IText text = paragraph.Parent;
                if (text == this)
                {
                    return true;
                }
                Text refText = text as Text;
                if (refText == null)
                {
                    break;
                }
                refRun = refText.RowParent as IReferenceTextRun;
            }

            origin = new Point3D();
            width = height = 0.0;
            return false;
        }

        /// <summary>
        /// Hit-tests a point in text-local coordinates and returns the nearest text position, or an
        /// invalid position outside the inner box or past the last line. The point is moved into
        /// paragraph, line and run space in turn.
        /// </summary>
        public ITextPosition GetPosition(Point3D coord)
        {
            // Points inside the margins and vertical spaces are rejected before any paragraph is
            // checked.
            if (coord.X >= Properties.LeftMargin &&
                coord.X < Width - Properties.RightMargin &&
                coord.Y >= Properties.SpaceAfter &&
                coord.Y < Height - Properties.SpaceBefore)
            {
                for (int paraIndex = 0; paraIndex < ParagraphList.Count; ++paraIndex)
                {
                    ITextParagraph para = ParagraphList[paraIndex];
                    // Translating by the paragraph origin taken in reverse makes the paragraph's
                    // bottom-left corner the new zero.
                    Point3D coordCurrentParagraph = Matrix.CreateTranslation(new Vector(para.Origin, Point3D.Origin)) * coord;
                    if (coordCurrentParagraph.Y >= 0 && coordCurrentParagraph.Y < para.Height)
                    {
                        for (int lineIndex = 0; lineIndex < para.Lines.Count; ++lineIndex)
                        {
                            IParagraphLine line = para.Lines[lineIndex];
                            Point3D coordCurrentLine = Matrix.CreateTranslation(new Vector(line.Origin, Point3D.Origin)) * coordCurrentParagraph;
                            // The gap above a line is counted as part of that line, so a click
                            // between lines lands on the lower line.
                            if (coordCurrentLine.Y >= 0 && coordCurrentLine.Y < line.Height + line.Gap)
                            {
                                // A point right of the line's content goes to the position after
                                // the line.
                                if (coordCurrentLine.X >= line.Width)
                                {
                                    return new TextPosition(this, paraIndex, lineIndex, line.PositionAfterLine);
                                }
                                else
                                {
                                    IBidirectionalLine bidiLine = line.BidirectionalLine;
                                    if (bidiLine == null)
                                    {
                                        /* Change to logical line order, as we use to calculate the PositionInText */
                                        int posInTextResult = line.PositionBeforeLine;
                                        // Walks the glyphs in logical order and stops at the first
                                        // glyph whose midpoint lies right of the point. For
                                        // example, a glyph at x 1 with width 0.4 takes points up
                                        // to x 1.2 as "before" it, and points beyond as "after".
                                        for (int i = line.FirstRunInLine; i <= line.LastRunInLine; ++i)
                                        {
                                            IRegularTextRun run = para.Runs[i] as IRegularTextRun;
                                            Point3D coordCurrentRun = Matrix.CreateTranslation(new Vector(run.Origin, Point3D.Origin)) * coordCurrentParagraph;
                                            double[] glyphs = run.OriginsX;
                                            double[] glyphWidth = run.GlyphsWidth;
                                            for (int j = 0; j < glyphs.Length; ++j)
                                            {
                                                /* we consider the middle of a Glyph to decide in which side the cursor lies */
                                                if (coordCurrentRun.X <= glyphs[j] + (glyphWidth[j] / 2.0))
                                                {
                                                    return new TextPosition(this, paraIndex, lineIndex, posInTextResult);
                                                }
                                                else
                                                {
                                                    ++posInTextResult;
                                                }
                                            }
                                        }
                                        return new TextPosition(this, paraIndex, lineIndex, posInTextResult);
                                    }
                                    else
                                    {
                                        // Bidi lines are walked in visual order. The logical
                                        // position is rebuilt by adding the lengths of the earlier
                                        // runs in the line plus the character's index in its own
                                        // run.
                                        int posInTextResult = line.PositionBeforeLine;
                                        IList<ITextRun> textRuns = para.Runs;
                                        /* If text has right to left characters, the lists are BiDi sorted! */
                                        for (int charIndex = 0; charIndex < bidiLine.Length; ++charIndex)
                                        {
                                            BidiChar bidiChar = bidiLine[charIndex];
                                            IRegularTextRun run = textRuns[bidiChar.RunIndex] as IRegularTextRun;
                                            if (coordCurrentParagraph.X <= bidiChar.OriginX + run.GlyphsWidth[bidiChar.IndexInRun])
                                            {
                                                for (int j = line.FirstRunInLine; j <= line.LastRunInLine; ++j)
                                                {
                                                    if (j < bidiChar.RunIndex)
                                                    {
                                                        posInTextResult += textRuns[j].TextLength;
                                                    }
                                                    else
                                                    {
                                                        posInTextResult += bidiChar.IndexInRun;
                                                        break;
                                                    }
                                                }

                                                return new TextPosition(this, paraIndex, lineIndex, posInTextResult);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return new TextPosition(this);
        }

        /// <summary>
        /// Wraps a 1-based position in a TextPosition when it resolves, and returns an invalid
        /// position otherwise.
        /// </summary>
        public ITextPosition GetPosition(int pos)
        {
            int paraIndex, lineIndex, runIndex, posInRun;
            if (GetPositionInfo(pos, out paraIndex, out lineIndex, out runIndex, out posInRun))
            {
                return new TextPosition(this, paraIndex, lineIndex, pos);
            }
            return new TextPosition(this);
        }

        /// <summary>
        /// Finds the 1-based start and end positions of a run by scanning the positions in order
        /// until one resolves to that run. A boundary belongs to the earlier run, so the first hit
        /// is usually at offset 2 and is stepped back by one. For example, runs "abc" and "de" give
        /// the second run start 4 and end 6.
        /// </summary>
        public bool TryGetTextRunStartEndPositions(IRegularTextRun run, out int start, out int end)
        {
            start = end = 0;

            for (IRegularTextRun regularTextRun = GetNextRegularTextRun(null); regularTextRun != null; regularTextRun = GetNextRegularTextRun(regularTextRun))
            {
                if (regularTextRun == run)
                {
                    for (int posInTextIndexer = 1; posInTextIndexer <= TextLength + 1; ++posInTextIndexer)
                    {
                        IRegularTextRun runFound = null;
                        int posInRun = 0;
                        if (GetPosition(posInTextIndexer).GetRunInfo(out runFound, out posInRun) &&
                            runFound == run)
                        {
                            if (posInRun == 2)
                            {
                                posInTextIndexer--;
                            }
                            start = posInTextIndexer;
                            end = start + runFound.TextLength;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Stands in for reference runs in TopLevelString and in Find, so positions and matches in
        /// flattened text still step over the reference.
        /// </summary>
        public static readonly char ReferenceTextRunPlaceHolder = '═';
        private static readonly string referenceTextRunPlaceHolder = ReferenceTextRunPlaceHolder.ToString();
        /// <summary>
        /// Flattens the text, recursing into reference texts. With brackets, each reference is
        /// wrapped in the nested markers, and its inner text gets the outer markers unless it comes
        /// from an embedded dimension. For example, with String's markers, "a" followed by a
        /// reference holding "b" gives "[a{[b]}]".
        /// </summary>
        private string GetString(bool addTopLevelBrackets,
                                 string startString, string endString, string startNestedString, string endNestedString,
                                 string permanentLineBreakString)
        {
            StringBuilder builder = new StringBuilder();


            if (addTopLevelBrackets)
            {
                builder.Append(startString);
            }

            bool atTopLevel = addTopLevelBrackets;

            string lineSep = string.Empty;

            foreach (ITextParagraph para in ParagraphList)
            {
                foreach (ITextRun run in para.Runs)
                {
                    IRegularTextRun regularRun = run as IRegularTextRun;
                    if (regularRun != null)
                    {
                        IReferenceTextRun referenceRun = regularRun as IReferenceTextRun;
                        if (referenceRun != null)
                        {
                            // Embedded-dimension references are flattened without their own outer
                            // brackets.
                            bool nested = !(referenceRun.TextReference is EmbeddedDimensionTextReference);
                            if (addTopLevelBrackets)
                            {
                                builder.Append(startNestedString);
                                builder.Append(lineSep);
                            }

                            IText innerText = referenceRun.LocalText;
                            Text innerTextAsText = innerText as Text;
                            if (innerTextAsText != null)
                            {
                                // When this text's layout is disabled, the inner text is read with
                                // its own layout disabled too, so flattening never starts a nested
                                // layout.
                                if (!UpdateLayoutEnabled)
                                {
                                    using (TextHelper.DisabledLayoutUpdate(innerTextAsText))
                                    {
                                        builder.Append(innerTextAsText.GetString(nested, startString, endString, startNestedString, endNestedString, permanentLineBreakString));
                                    }
                                }
                                else
                                {
                                    builder.Append(innerTextAsText.GetString(nested, startString, endString, startNestedString, endNestedString, permanentLineBreakString));
                                }
                            }
                            else if (innerText != null)
                            {
                                if (!UpdateLayoutEnabled)
                                {
                                    using (TextHelper.DisabledLayoutUpdate(innerText))
                                    {
                                        builder.Append(innerText.String);
                                    }
                                }
                                else
                                {
                                    builder.Append(innerText.String);
                                }
                            }

                            if (addTopLevelBrackets)
                            {
                                builder.Append(endNestedString);
                            }
                        }
                        else
                        {
                            // A pending separator is written only in front of plain runs, or
                            // inside the nested markers of a reference.
                            builder.Append(lineSep);
                            builder.Append(regularRun.Text);
                        }
                        lineSep = string.Empty;
                    }
                    else
                    {
                        ILineBreakTextRun lineBreakRun = run as ILineBreakTextRun;
                        if (lineBreakRun != null && lineBreakRun.Permanent)
                        {
                            // Only permanent breaks are written out, and only when the next run
                            // with text arrives. Trailing breaks therefore produce nothing.
                            lineSep = permanentLineBreakString;
                        }
                    }
                }
            }

            if (atTopLevel)
            {
                builder.Append(endString);
            }

            return builder.ToString();

        }

        /// <summary>
        /// Plain text without markers, using the platform newline for permanent line breaks.
        /// </summary>
        public string SimpleString
        {
            get
            {
                return this.GetString(true, string.Empty, string.Empty, string.Empty, string.Empty, Environment.NewLine);

            }
        }

        /// <summary>
        /// Debug-style string with square brackets around texts, braces around references and a
        /// literal backslash-n for line breaks.
        /// </summary>
        public string String
        {
            get
            {
                return this.GetString(true, "[", "]", "{", "}", "\\n");
            }
        }

        /// <summary>
        /// Flattens only this level: references become the placeholder character, and a pending
        /// newline is written only before plain runs.
        /// </summary>
        public string TopLevelString
        {
            get
            {
                string result = string.Empty;
                string lineSep = string.Empty;

                foreach (ITextParagraph para in ParagraphList)
                {
                    foreach (ITextRun run in para.Runs)
                    {
                        IRegularTextRun regularRun = run as IRegularTextRun;
                        if (regularRun != null)
                        {
                            if (regularRun is IReferenceTextRun)
                            {
                                result += referenceTextRunPlaceHolder;
                            }
                            else
                            {
                                result += lineSep + regularRun.Text;
                            }
                            lineSep = string.Empty;
                        }
                        else
                        {
                            ILineBreakTextRun lineBreakRun = run as ILineBreakTextRun;
                            if (lineBreakRun != null && lineBreakRun.Permanent)
                            {
                                lineSep = "\n";
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Stores a selection from two valid, distinct positions and orders them so start comes
        /// first. Null, invalid or equal positions leave the selection unchanged and return false.
        /// </summary>
        public bool SetSelection(ITextPosition start, ITextPosition end)
        {
            if (start == null || end == null)
            {
                return false;
            }
            if (!start.IsValid || !end.IsValid)
            {
                return false;
            }
            if (start.Position == end.Position)
            {
                return false;
            }
            if (start.Position > end.Position)
            {
                Variables.Swap(ref start, ref end);
            }
            startSelection = start;
            endSelection = end;
            return true;
        }

        /// <summary>
        /// Builds the two positions from numbers and rejects either one if it is invalid before the
        /// position overload checks for equal positions and order.
        /// </summary>
        public bool SetSelection(int start, int end)
        {
            TextPosition startPos = new TextPosition(this);
            startPos.Position = start;
            if (!startPos.IsValid)
            {
                return false;
            }
            TextPosition endPos = new TextPosition(this);
            endPos.Position = end;
            if (!endPos.IsValid)
            {
                return false;
            }

            return SetSelection(startPos, endPos);
        }

        /// <summary>
        /// Both getters validate the pair together and clear both ends if either end is missing or
        /// invalid.
        /// </summary>
        public ITextPosition StartSelection
        {
            get
            {
                if (startSelection != null)
                {
                    if (!startSelection.IsValid || endSelection == null || !endSelection.IsValid)
                    {
                        startSelection = endSelection = null;
                    }
                }
                return startSelection;
            }
        }

        public ITextPosition EndSelection
        {
            get
            {
                if (endSelection != null)
                {
                    if (!endSelection.IsValid || startSelection == null || !startSelection.IsValid)
                    {
                        startSelection = endSelection = null;
                    }
                }
                return endSelection;
            }
        }

        /// <summary>
        /// True when any paragraph reports right-to-left characters. This decides between bidi and
        /// run-by-run placement of circular glyphs.
        /// </summary>
        public bool HasRightToLeftCharacters
        {
            get
            {
                foreach (ITextParagraph para in ParagraphList)
                {
                    if (para.HasRightToLeftCharacters)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The GD&amp;T standard comes from the parent evaluation.
        /// </summary>
        public GdtStandard GdtStandard
        {
            get
            {
                return Annotation.GetGdtStandard(this.ParentEvaluation);
            }
        }

        /// <summary>
        /// Scales sizes, margins, spacing, tab stops, font sizes, offsets given in meters and
        /// circular radius by the factor, recursing into every reference's local text, and then
        /// lays out once. For example, a scale of 2 turns font size 2.5 into 5 and a 0.1 m offset
        /// into 0.2 m. Offsets in other units are left as they are.
        /// </summary>
        public void ScaleText(double scale)
        {
            bool oldUpdateInProgressValue = this.updateInProgress;
            try
            {
                // The re-entrancy flag is raised so the property setters used below cannot start a
                // layout in the middle, and its previous value is restored in finally.
                this.updateInProgress = true;
                this.Width *= scale;
                this.Height *= scale;

                ITextProperties textProperties = this.Properties;
                textProperties.SpaceBefore = textProperties.SpaceBefore * scale;
                textProperties.SpaceAfter = textProperties.SpaceAfter * scale;
                textProperties.LeftMargin = textProperties.LeftMargin * scale;
                textProperties.RightMargin = textProperties.RightMargin * scale;

                textProperties.CircularTextProperties.Radius *= scale;

                foreach (ITextParagraph paragraph in this.ParagraphList)
                {
                    ITextParagraphProperties paragraphProperties = paragraph.Properties;
                    paragraphProperties.LineSpace *= scale;
                    paragraphProperties.SpaceBefore *= scale;
                    paragraphProperties.SpaceAfter *= scale;
                    paragraphProperties.DefaultTabSize *= scale;

                    // Tab stops are scaled into a new array and assigned back, instead of being
                    // changed in place in the returned list.
                    IList<double> tabStopList = paragraphProperties.TextTabStopList;
                    if (tabStopList.Count > 0)
                    {
                        double[] newTabStopList = new double[tabStopList.Count];
                        for (int j = 0; j < tabStopList.Count; j++)
                        {
                            newTabStopList[j] = tabStopList[j] * scale;
                        }

                        paragraphProperties.TextTabStopList = newTabStopList;
                    }

                    paragraphProperties.LeftMargin *= scale;
                    paragraphProperties.RightMargin *= scale;
                    paragraphProperties.Indent *= scale;

                    paragraphProperties.TextProperties.FontSize *= scale;

                    // This loop visits the regular runs of the current paragraph only.
                    foreach (ITextRun textRun in paragraph.Runs)
                    {
                        IRegularTextRun run = textRun as IRegularTextRun;
                        if (run == null)
                        {
                            continue;
                        }
                        ITextRunProperties runProperties = run.Properties;
                        runProperties.FontSize *= scale;

                        if (runProperties.HorizontalOffsetUnits == RunOffsetUnits.Meters)
                        {
                            runProperties.HorizontalOffset *= scale;
                        }
                        if (runProperties.VerticalOffsetUnits == RunOffsetUnits.Meters)
                        {
                            runProperties.VerticalOffset *= scale;
                        }

                        IReferenceTextRun referenceRun = run as IReferenceTextRun;
                        if (referenceRun != null)
                        {
                            IFontProperties fontProperties = referenceRun.LocalTextProperties;
                            if (fontProperties != null)
                            {
                                if (fontProperties.FontSize != null)
                                {
                                    fontProperties.FontSize = (double)fontProperties.FontSize * scale;
                                }
                            }

                            // Local font size overrides on the reference and its whole local text
                            // are scaled as well, so nested content keeps its size relative to the
                            // outer text.
                            referenceRun.LocalText.ScaleText(scale);
                        }
                    }
                }
            }
            finally
            {
                this.updateInProgress = oldUpdateInProgressValue;
            }
            UpdateTextLayout();
        }


        #endregion
        #region ICloneable Members

        /// <summary>
        /// Deep copy attached to the same parent.
        /// </summary>
        public IText CloneText()
        {
            return new Text(this, Parent, true);
        }

        /// <summary>
        /// Deep copy with no parent, using the object overload to pick the private constructor.
        /// </summary>
        public IText CloneTextWithNoParent()
        {
            return new Text(this, (object)null, true);
        }

        #endregion


        /// <summary>
        /// Finds the first occurrence of a substring and returns its 1-based start and end
        /// positions. References count as the placeholder character and permanent breaks as
        /// newlines. Matches are searched within one paragraph at a time, so none can span
        /// paragraphs.
        /// </summary>
        public bool Find(String substr, out int startPos, out int endPos)
        {
            startPos = endPos = 0;

            if (String.IsNullOrEmpty(substr) ||
                TextLength < substr.Length)
            {
                return false;
            }

            string text = string.Empty;
            int posInText = 1;
            foreach (ITextParagraph paragraph in paragraphs)
            {
                foreach (ITextRun run in paragraph.Runs)
                {
                    if (run is IReferenceTextRun)
                    {
                        text += referenceTextRunPlaceHolder;
                    }
                    else if (run is ILineBreakTextRun)
                    {
                        if (((ILineBreakTextRun)run).Permanent)
                        {
                            text += "\n";
                        }
                    }
                    else
                    {
                        IRegularTextRun regularRun = run as IRegularTextRun;
                        if (regularRun == null)
                        {
                            return false;
                        }
                        text += regularRun.Text;
                    }

                    // The search is repeated after every appended run, so the earliest run that
                    // completes a match ends the search. For example, "ll" in a paragraph "hello"
                    // starting at position 1 gives start 3 and end 5.
                    int foundAt = text.IndexOf(substr);
                    if (foundAt > -1)
                    {
                        startPos = posInText + foundAt;
                        endPos = startPos + substr.Length;
                        return true;
                    }
                }
                // Positions of the next paragraph continue after the flattened length of this one.
                posInText += text.Length;
                text = string.Empty;
            }
            return false;
        }

        /// <summary>
        /// Vertical offset, from the text origin, of the bottom line's descent point: the last
        /// paragraph's origin plus its last line's origin plus that line's descent.
        /// </summary>
        public double NominalBaseLineOffset
        {
            get
            {
                ITextParagraph lastPara = ParagraphList[ParagraphList.Count - 1];
                IList<IParagraphLine> lines = lastPara.Lines;
                IParagraphLine lastLine = lines[lines.Count - 1];

                return lastPara.Origin.Y + lastLine.Origin.Y + lastLine.Descent;
            }
        }

        /// <summary>
        /// Vertical offset of the top of the first line: the first paragraph's origin plus its
        /// first line's origin plus that line's height.
        /// </summary>
        public double NominalTopLineOffset
        {
            get
            {
                ITextParagraph firstPara = ParagraphList[0];
                IList<IParagraphLine> lines = firstPara.Lines;
                IParagraphLine firstLine = lines[0];

                return firstPara.Origin.Y + firstLine.Origin.Y + firstLine.Height;
            }
        }

        /// <summary>
        /// Corners of the box around the nominal lines, padded by a quarter of the larger ascent of
        /// the first and last lines. For example, ascents 2 and 3 give a padding of 0.75 on every
        /// side.
        /// </summary>
        public void GetNominalTextBox(out Point3D topLeft, out Point3D topRight, out Point3D bottomLeft, out Point3D bottomRight)
        {
            IList<IParagraphLine> lines = ParagraphList[ParagraphList.Count - 1].Lines;
            double borderWidth = Math.Max(ParagraphList[0].Lines[0].Ascent, lines[lines.Count - 1].Ascent) / 4;
            Point3D origin = Origin;
            Point3D end = origin + Width * Direction.DirX;
            double topLineOffset = NominalTopLineOffset;
            double baseLineOffset = NominalBaseLineOffset;

            bottomLeft = origin + (baseLineOffset - borderWidth) * Direction.DirY - borderWidth * Direction.DirX;
            bottomRight = end + (baseLineOffset - borderWidth) * Direction.DirY + borderWidth * Direction.DirX;
            topLeft = origin + (topLineOffset + borderWidth) * Direction.DirY - borderWidth * Direction.DirX;
            topRight = end + (topLineOffset + borderWidth) * Direction.DirY + borderWidth * Direction.DirX;
        }

        /// <summary>
        /// The standard box is the same quarter-ascent padding with no transform.
        /// </summary>
        public void GetStandardNominalTextBox(out Point3D topLeft, out Point3D topRight, out Point3D bottomLeft, out Point3D bottomRight)
        {
            GetStandardNominalTextBox(Matrix.Identity, out topLeft, out topRight, out bottomLeft, out bottomRight);
        }

        public void GetStandardNominalTextBox(Matrix matrix, out Point3D topLeft, out Point3D topRight, out Point3D bottomLeft, out Point3D bottomRight)
        {
            GetNominalTextBox(0.25, matrix, out topLeft, out topRight, out bottomLeft, out bottomRight);
        }

        /// <summary>
        /// Same corner construction with a chosen padding factor, with each corner mapped through
        /// the given matrix.
        /// </summary>
        public void GetNominalTextBox(double offsetFactor, Matrix matrix, out Point3D topLeft, out Point3D topRight, out Point3D bottomLeft, out Point3D bottomRight)
        {
            IList<IParagraphLine> lines = ParagraphList[ParagraphList.Count - 1].Lines;
            double borderWidth = Math.Max(ParagraphList[0].Lines[0].Ascent, lines[lines.Count - 1].Ascent) * offsetFactor;
            Point3D origin = Origin;
            Point3D end = origin + Width * Direction.DirX;
            double topLineOffset = NominalTopLineOffset;
            double baseLineOffset = NominalBaseLineOffset;

            bottomLeft = matrix * (origin + (baseLineOffset - borderWidth) * Direction.DirY - borderWidth * Direction.DirX);
            bottomRight = matrix * (end + (baseLineOffset - borderWidth) * Direction.DirY + borderWidth * Direction.DirX);
            topLeft = matrix * (origin + (topLineOffset + borderWidth) * Direction.DirY - borderWidth * Direction.DirX);
            topRight = matrix * (end + (topLineOffset + borderWidth) * Direction.DirY + borderWidth * Direction.DirX);
        }

        /// <summary>
        /// Value from the last full layout, so it may be stale while layout is disabled.
        /// </summary>
        public bool HasEditableFields
        {
            get
            {
                return hasEditableFields;
            }
        }

        /// <summary>
        /// True if this text has one or more datum symbols
        /// </summary>
        public bool IsDatumSymbol
        {
            // Searches nested reference runs too, and stops at the first datum symbol reference.
            get
            {
                foreach (IReferenceTextRun refTextRun in WalkTextRuns<IReferenceTextRun>(null))
                {
                    if (refTextRun.TextReference is DatumSymbolTextReference)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True if this text has bill of materials object field
        /// </summary>
        public bool IsBalloon
        {
            // True when any reference, at any depth, is an object field for the bill-of-materials
            // item number, part number or quantity.
            get
            {
                foreach (IReferenceTextRun refTextRun in WalkTextRuns<IReferenceTextRun>(null))
                {
                    IFieldTextReference fieldReference = refTextRun.TextReference as IFieldTextReference;
                    if (fieldReference != null)
                    {
                        ObjectFieldTextReference objectFieldReference = fieldReference as ObjectFieldTextReference;
                        if (objectFieldReference != null)
                        {
                            if (objectFieldReference.FieldName == ObjectFieldName.BillOfMaterialsItemNumber ||
                                objectFieldReference.FieldName == ObjectFieldName.BillOfMaterialsPartNumber ||
                                objectFieldReference.FieldName == ObjectFieldName.BillOfMaterialsQuantity)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True if this text has one or more GTF references
        /// </summary>
        public bool IsGeometricTolerance
        {
            // Searches nested references and stops at the first geometric tolerance reference.
            get
            {
                foreach (IReferenceTextRun refTextRun in WalkTextRuns<IReferenceTextRun>(null))
                {
                    if (refTextRun.TextReference is GeometricToleranceTextReference)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Adds an increment to the width factor of every paragraph default and regular run. Any
        /// result outside 0.1 to 10 is skipped for that paragraph or run. For example, 1.0 plus 0.2
        /// is applied as 1.2, while 9.95 plus 0.1 would give 10.05 and is not applied.
        /// </summary>
        public void IncrementWidthFactor(double increment)
        {
            // The fit mode is read and a fitted text is laid out first, so the layout is current
            // before the factors change. The mode is assigned back at the end, which only matters
            // if it changed in between.
            BBoxLimits textToFit = this.TextToFit;
            if (textToFit != BBoxLimits.None)
            {
                UpdateLayout();
            }
            foreach (ITextParagraph paragraph in paragraphs)
            {
                double newWidthFactor = paragraph.Properties.TextProperties.WidthFactor + increment;
                if (newWidthFactor >= 0.1 && newWidthFactor <= 10.0)
                {
                    IFontProperties fontProperties = new FontProperties();
                    fontProperties.WidthFactor = newWidthFactor;
                    paragraph.Properties.TextProperties.SetFontProperties(fontProperties);
                }
                foreach (ITextRun run in paragraph.Runs)
                {
                    IRegularTextRun regularRun = run as IRegularTextRun;
                    if (regularRun != null)
                    {
                        Text innerText = null;
                        IReferenceTextRun refTextRun = regularRun as IReferenceTextRun;
                        if (refTextRun != null)
                        {
                            innerText = refTextRun.LocalText as Text;
                        }

                        // A nested reference text keeps layout disabled while its run's factor
                        // changes, and its earlier flag is restored in finally.
                        bool innerOldEnabled = (innerText != null && innerText.updateLayoutEnabled);
                        try
                        {
                            if (innerText != null)
                            {
                                innerText.updateLayoutEnabled = false;
                            }

                            newWidthFactor = regularRun.Properties.WidthFactor + increment;
                            if (newWidthFactor >= 0.1 && newWidthFactor <= 10.0)
                            {
                                IFontProperties fontProperties = new FontProperties();
                                fontProperties.WidthFactor = newWidthFactor;
                                regularRun.Properties.SetFontProperties(fontProperties);
                            }
                        }
                        finally
                        {
                            if (innerText != null)
                            {
                                innerText.updateLayoutEnabled = innerOldEnabled;
                            }
                        }
                    }
                }
            }
            this.TextToFit = textToFit;
            UpdateLayout();
        }

        /// <summary>
        /// Adds an increment to the width factor of the selected characters. The run splitting
        /// matches ChangeFontPropertiesInCurrentSelection, with layout held off until the end. No
        /// range check is applied to the new factor here.
        /// </summary>
        public void IncrementSelectionWidthFactor(double increment)
        {
            bool oldUpdateLayoutEnabled = updateLayoutEnabled;
            try
            {
                updateLayoutEnabled = false;
                IRegularTextRun startRun;
                IRegularTextRun endRun;
                int startPosInRun;
                int endPosInRun;
                // A caret in an empty run still gets the increment, so text typed there later uses
                // it.
                if (!GetSelection(out startRun, out startPosInRun, out endRun, out endPosInRun))
                {
                    if (startRun != null && endRun != null && startRun == endRun && startRun.TextLength == 0)
                    {
                        IFontProperties fontProperties = new FontProperties();
                        fontProperties.WidthFactor = startRun.Properties.WidthFactor + increment;
                        startRun.Properties.SetFontProperties(fontProperties);
                        UpdateLayout();
                    }
                    return;
                }

                for (IRegularTextRun singleRun = startRun; singleRun != null; singleRun = GetNextRegularTextRun(singleRun))
                {
                    if (singleRun == endRun)
                    {
                        break;
                    }

                    if (singleRun != startRun)
                    {
                        IFontProperties fontProperties = new FontProperties();
                        fontProperties.WidthFactor = singleRun.Properties.WidthFactor + increment;
                        singleRun.Properties.SetFontProperties(fontProperties);
                    }
                }

                // Split runs take a copy of the run's properties with the increased factor, so the
                // selected part keeps all other formatting.
                ITextRunProperties lastRegularProperties = endRun.Properties.Copy();
                lastRegularProperties.WidthFactor += increment;

                if (startRun != endRun)
                {
                    if (endRun.TextLength == 0 || endRun is IReferenceTextRun)   //If the endRun is empty or its text is the same as the referenced text --> no need to split it
                    {
                        IFontProperties fontProperties = new FontProperties();
                        fontProperties.WidthFactor = endRun.Properties.WidthFactor + increment;
                        endRun.Properties.SetFontProperties(fontProperties);
                    }
                    else
                    {
                        endRun.ChangeProperties(0, endPosInRun - 1, lastRegularProperties);
                    }

                    ITextRunProperties firstRegularProperties = startRun.Properties.Copy();
                    firstRegularProperties.WidthFactor += increment;
                    if (startRun.TextLength == 0 || startRun is IReferenceTextRun)   //If the startRun is empty or its text is the same as the referenced text --> no need to split it
                    {
                        IFontProperties fontProperties = new FontProperties();
                        fontProperties.WidthFactor = startRun.Properties.WidthFactor + increment;
                        startRun.Properties.SetFontProperties(fontProperties);
                    }
                    else
                    {
                        startRun.ChangeProperties((startPosInRun - 1), firstRegularProperties);
                    }
                }
                else
                {
                    if (endRun.TextLength == 0 || endRun is IReferenceTextRun)   //If the endRun is empty or its text is the same as the referenced text --> no need to split it
                    {
                        IFontProperties fontProperties = new FontProperties();
                        fontProperties.WidthFactor = endRun.Properties.WidthFactor + increment;
                        endRun.Properties.SetFontProperties(fontProperties);
                    }
                    else
                    {
                        endRun.ChangeProperties((startPosInRun - 1), (endPosInRun - startPosInRun), lastRegularProperties);
                    }
                }
            }
            finally
            {
                updateLayoutEnabled = oldUpdateLayoutEnabled;
            }
            UpdateLayout();
        }

        /// <summary>
        /// Replaces a text whose first regular run is a reference with that reference's flattened
        /// plain text, and remembers the reference. Any earlier detachment is undone first, so only
        /// one reference is held at a time. It returns false when the first regular run is not a
        /// reference.
        /// </summary>
        public bool TryDetachFromReference()
        {
            if (detachedTextReference != null)
            {
                TryReAttachToReference();
            }

            IReferenceTextRun referenceTextRun = GetNextRegularTextRun(null) as IReferenceTextRun;
            if (referenceTextRun == null)
            {
                return false;
            }

            detachedTextReference = referenceTextRun.TextReference;

            string textToReplace = this.SimpleString;
            DeleteAll();
            InsertText(1, textToReplace);
            UpdateLayout();

            return true;
        }

        /// <summary>
        /// Clears the plain text and inserts the remembered reference at position 1. It returns
        /// false when nothing was detached.
        /// </summary>
        public bool TryReAttachToReference()
        {
            if (detachedTextReference == null)
            {
                return false;
            }

            DeleteAll();
            InsertReference(1, detachedTextReference);
            UpdateLayout();
            detachedTextReference = null;
            return true;
        }


        /// <summary>
        /// Writes an indented diagnostic dump of the geometry, flags, text, length and paragraphs,
        /// with layout disabled so dumping cannot change the text. The cached length is printed,
        /// along with a warning when it differs from a fresh count.
        /// </summary>
        public void DebugDump(StringBuilder sb, string label, string prefix)
        {
            using (TextHelper.DisabledLayoutUpdate(this))
            {
                if (prefix == null) prefix = string.Empty;
                if (label == null) label = string.Empty;

                sb.Append(prefix);
                if (!string.IsNullOrEmpty(label)) sb.Append(label);
                sb.Append(ToString());
                sb.Append(": ");

                string innerPrefix = prefix + "   ";

                sb.AppendLine();
                sb.Append(innerPrefix);
                sb.Append("Width=");
                sb.Append(Width.ToString());

                sb.AppendLine();
                sb.Append(innerPrefix);
                sb.Append("Height=");
                sb.Append(Height.ToString());

                sb.AppendLine();
                sb.Append(innerPrefix);
                sb.Append("HasEditableFields=");
                sb.Append(HasEditableFields.ToString());

                sb.AppendLine();
                sb.Append(innerPrefix);
                sb.Append("textToFit=");
                sb.Append(textToFit.ToString());

                if (this.Properties != null)
                {
                    if (this.Properties.BorderLineColor != null)
                    {
                        sb.AppendLine();
                        sb.Append(innerPrefix);
                        sb.Append("Properties.BorderLineColor=");
                        sb.Append(this.Properties.BorderLineColor.ToString());
                    }
                }


                if (!this.justDeserialized)
                {
                    // This check is to avoid some very annoyng assertions caused by trying to get the text while
                    // it's in not complete initialized state.
                    sb.AppendLine();
                    sb.Append(innerPrefix);
                    sb.Append("SimpleString=");
                    sb.Append(this.SimpleString.Replace(Environment.NewLine, string.Empty));
                }


                sb.AppendLine();
                sb.Append(innerPrefix);
                sb.Append("TextLength=");
                sb.Append(nTextLength.ToString());
                // The fresh count is compared with the cached field directly instead of through
                // TextLength, which could start a lazy layout.
                int computedLength = ComputedTextLength();
                if (nTextLength != computedLength)
                {
                    sb.AppendLine();
                    sb.Append(innerPrefix + "   ");
                    sb.Append("Warning - TextLength may be wrong, current text length is actually ");
                    sb.Append(computedLength.ToString());
                }

                sb.AppendLine();
                sb.Append(innerPrefix);
                sb.Append("Parent=");
                sb.Append(this.Parent == null ? "-null-" : this.Parent.ToString());

                sb.AppendLine();
                sb.Append(innerPrefix);

                int paragraphsCount = this.paragraphs == null ? 0 : this.paragraphs.Count;
                sb.AppendFormat("paragraphs.Count=[{0}]", paragraphsCount);
                if (paragraphsCount > 0)
                {
                    sb.Append(" { ");
                    string innerInnerPrefix = innerPrefix + "   ";
                    for (int i = 0; i < paragraphsCount; i++)
                    {
                        var item = this.paragraphs[i];
                        sb.AppendLine();
                        string labelOfItem = string.Format("#{0} ", i);
                        if (item == null)
                        {
                            sb.Append(innerInnerPrefix);
                            sb.Append(labelOfItem);
                            sb.Append(": ");
                            sb.Append("-null-");
                        }
                        else
                        {
                            ((IDebugPrint)item).DebugDump(sb, labelOfItem, innerInnerPrefix);
                        }
                    }
                    sb.AppendLine();
                    sb.Append(innerPrefix);
                    sb.Append("}");
                }
            }
        }

        /// <summary>
        /// The same dump as a single string with no label or prefix.
        /// </summary>
        public string DebugToString()
        {
            StringBuilder sb = new StringBuilder();
            DebugDump(sb, string.Empty, string.Empty);
            return sb.ToString();
        }


        public void DebugWrite()
        {
        }

        /// <summary>
        /// Scope that turns layout off for one Text and restores that text's previous flag on
        /// dispose. Nested scopes unwind correctly when they are disposed in reverse order. The
        /// wrapped object must be a Text.
        /// </summary>
        public class DisableLayoutUpdate : Disposable, IDisableLayoutUpdate
        {
            private Text text;
            private bool wasEnabled;

            /// <summary>
            /// Disables layout on a child only when its parent is a Text with layout already off.
            /// It returns null otherwise, and null works as a no-op in a using statement.
            /// </summary>
            internal static DisableLayoutUpdate DisableIfParentIsDisabled(IText text, IText parent)
            {
                Text asText = parent as Text;
                if (asText == null)
                {
                    return null;
                }
                if (asText.updateLayoutEnabled)
                {
                    return null;
                }
                return new Text.DisableLayoutUpdate(text);
            }

            /// <summary>
            /// The previous flag is recorded before it is cleared, so disposing returns the text to
            /// the state it had, not simply to enabled.
            /// </summary>
            public DisableLayoutUpdate(IText text)
            {
                this.text = text as Text;
                this.wasEnabled = this.text.updateLayoutEnabled;
                this.text.updateLayoutEnabled = false;
            }

            /// <summary>
            /// The flag is restored before the base disposal, and it is restored even if that
            /// disposal throws.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                try
                {
                    this.text.updateLayoutEnabled = this.wasEnabled;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
    }
}
