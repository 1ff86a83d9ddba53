/*
 * Embeds a separate local Text object in a paragraph as a single run whose content comes from a
 * TextReference. The constructors create the local text and bind a copy of the reference to this
 * run, suppressing local layout while a thread-static flag is set. UpdateLayout asks the reference
 * to refresh the text once while needsUpdate is set. It then lays out the local text and turns its
 * paragraphs and lines into this run's one-glyph width, ascent, descent and gap. Serialization
 * stores the local text, the reference and the local font properties, swapping an empty font color
 * for a marker color. SetObjectData reattaches both children to this run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using static OblaLio.Evaluation;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    [Serializable]
    public class ReferenceTextRun : RegularTextRun, ISerializable, IReferenceTextRun
    {
        protected internal ReferenceTextRun(IDeserializationProxy proxy) : base(proxy)
        {
        }
        /// <summary>
        /// Marker color written in place of Color.Empty by GetObjectData and turned back into
        /// Color.Empty by SetObjectData, so any stored color equal to this value is read back as
        /// Color.Empty.
        /// </summary>
        static readonly Color empty = Color.FromArgb(1, 0, 0, 0);
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("localText", localText);
            info.AddValue("textReference", textReference);
            // The properties are copied before the marker is swapped in, so the live
            // localTextFontProperties keeps Color.Empty and only the written copy carries the
            // marker.
            if (localTextFontProperties != null && localTextFontProperties.Color == Color.Empty)
            {
                // HACK-ALERT from serialization standpoint, we need to know "inherit" vs "unspecified"
                var properties = new FontProperties((FontProperties)localTextFontProperties);
                properties.Color = empty;
                info.AddValue("localTextFontProperties", properties);
                
            }
            else
            {
                info.AddValue("localTextFontProperties", localTextFontProperties);
            }          
            DeserializationProxy.SetType(info, typeof(ReferenceTextRun_v1));
        }

        /// <summary>
        /// Restores the fields written by GetObjectData and points the local text and the reference
        /// back to this run, since TextReference keeps its parent in a NonSerialized field.
        /// </summary>
        internal void SetObjectData(ReferenceTextRun_v1 data)
        {           
            localText = data.localText;           
            ((Text)localText).SetParent(this);
            textReference = data.textReference;
            localTextFontProperties = data.localTextFontProperties;
            // Reverses the marker swap: a color equal to empty becomes Color.Empty again, while a
            // null color is left as it is.
            if (localTextFontProperties != null)
            {
                // HACK-ALERT from serialization standpoint, we need to know "inherit" vs "unspecified"
                if( localTextFontProperties.Color != null)
                    if (localTextFontProperties.Color.Value == empty)
                    {
                        localTextFontProperties.Color = Color.Empty;
                    }                   
            }
            ((TextReference)textReference).SetParent(this);
        }

        /// <summary>
        /// Scope object that sets the thread-static flag to true and restores its earlier value on
        /// dispose, so nested scopes unwind to the right state.
        /// </summary>
        private class DisableLayoutUpdate : Disposable
        {
            bool wasEnabled;
            public DisableLayoutUpdate()
            {
                wasEnabled = disableTextUpdateOnReferenceRunCreation;
                disableTextUpdateOnReferenceRunCreation = true;
            }
            protected override void Dispose(bool disposing)
            {
                try
                {
                    disableTextUpdateOnReferenceRunCreation = wasEnabled;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

		/// <summary>
		/// Force ReferenceTextRun members to NOT do any local text layout, while setting properties.
		/// </summary>
		/// <returns>Disposable instance that sets the field back to its previous value.</returns>
		public static IDisposable DisableTextUpdateOnReferenceRunCreation()
        {
            // Meant for a using block around code that builds runs. Because the flag is
            // ThreadStatic, it only affects runs created on the calling thread.
            return new DisableLayoutUpdate();
        }

        /// <summary>
        /// Used as a mechanism to prevent the layout of the local text. This is set to false by default,
        /// but can be set to true (via DisableTextUpdateOnReferenceRunCreation) to disable
        /// the performance overhead of relayout while constructing this runs.
        /// </summary>
        [ThreadStatic]
        static bool disableTextUpdateOnReferenceRunCreation = false;

        /// <summary>
        /// The nested text shown by this run. Each constructor creates it, and the LocalText setter
        /// copies content into it.
        /// </summary>
        IText localText;
        /// <summary>
        /// Supplies the content; each run owns its own copy, bound through CreateCopy(this) or
        /// SetParent.
        /// </summary>
        ITextReference textReference;
        /// <summary>
        /// Font overrides for the local text; null means none have been set. The
        /// LocalTextProperties setter pushes them into every paragraph and run.
        /// </summary>
        IFontProperties localTextFontProperties;

        /// <summary>
        /// Not serialized, so a run built through the proxy constructor starts at 1.0. The Scale
        /// and WidthFactor setters ignore zero or negative values.
        /// </summary>
        [NonSerialized]
        double scale = 1.0;

        [NonSerialized]
        double widthFactor = 1.0;

        /// <summary>
        /// True until the reference has pushed its text once. UpdateReferenceRunLayout clears it
        /// before calling UpdateText, and SetTextReference sets it again.
        /// </summary>
        [NonSerialized]
        bool needsUpdate = true;

        public ReferenceTextRun() : base() {}

        /// <summary>
        /// Returns null unless the thread-static flag is on and text exists. A using statement
        /// accepts null and then disposes nothing, so callers can wrap their work unconditionally.
        /// </summary>
        static IDisposable DisableTextUpdateOnReferenceRunCreation(IText text)
        {
            if (!disableTextUpdateOnReferenceRunCreation || text == null)
                return null;
            return TextHelper.DisabledLayoutUpdate(text);
        }

        /// <summary>
        /// Creates the local text with the given line options, then binds a copy of the reference
        /// to this run and lets it produce the initial text. When the thread-static flag is set,
        /// that work runs with local layout suppressed.
        /// </summary>
        public ReferenceTextRun(ITextParagraph parent, ITextReference reference, bool singleLine, bool uniformFontSize)
            : base(parent)
        {
            localText = OblaLio.Annotations.Text.MakeText(this, singleLine, uniformFontSize);
            using (DisableTextUpdateOnReferenceRunCreation(localText))
            {
                textReference = ((TextReference)reference).CreateCopy(this);
                textReference.MakeReferenceText();
            }
        }

        /// <summary>
        /// The base-call cast requires other to be a ReferenceTextRun. Font overrides are copied
        /// into a new FontProperties, so the two runs do not share one object.
        /// </summary>
        public ReferenceTextRun(IReferenceTextRun other, ITextParagraph parent)
            : base((ReferenceTextRun)other, parent)
        {
            scale = other.Scale;
            widthFactor = other.WidthFactor;
            if (other.LocalTextProperties != null)
                localTextFontProperties = new FontProperties((FontProperties)other.LocalTextProperties);

            // HACK: we don't always have the props needed to compile text. For example
            // on clone, you won't need it until you do a layout. This should maybe be inlined.
            if (other.LocalText != null)
                localText = OblaLio.Annotations.Text.MakeText(this, other.LocalText.Properties.SingleLine, other.LocalText.Properties.UniformFontSize);
            else
                localText = OblaLio.Annotations.Text.MakeText(this);

            // Copies the text content and binds a new reference copy to this run; unlike the other
            // constructor, MakeReferenceText is not called here.
            using (DisableTextUpdateOnReferenceRunCreation(localText))
            {
                ((Text)localText).CopyText(other.LocalText);
                textReference = ((TextReference)other.TextReference).CreateCopy(this);
            }
        }

        /// <summary>
        /// Builds this run's metrics from the local text. Example: the text has SpaceBefore 0 and
        /// SpaceAfter 0, and one paragraph has SpaceBefore 2 and two lines, each with ascent 10,
        /// descent 3 and gap 1. Then ascent = 2 + (10+3+1) + 10 = 26, descent = 3, lineGap = 1 and
        /// Height = 29. The baseline therefore sits on the last line. This method always returns
        /// true.
        /// </summary>
        bool UpdateReferenceRunLayout()
        {
            // The flag is cleared before UpdateText, so one request causes one refresh and later
            // layouts skip it.
            if ( needsUpdate )
            {
                needsUpdate = false;
                textReference.UpdateText();
            }

            localText.UpdateLayout();
            // Text-level space before and after seed the ascent and descent, and the paragraph
            // loop adds to them.
            ascent = localText.Properties.SpaceBefore;
            descent = localText.Properties.SpaceAfter;
            lineGap = 0;
            inc_x = 0;
            // Metrics are filled only when this run's properties have a font. Otherwise ascent and
            // descent keep the space values, and Width and Height are left unchanged.
            if (properties.Font != null)
            {
                // The whole local text is treated as one glyph: one origin at 0, a width equal to
                // the text width, and the neutral bidi class ON.
                if (this.origins == null)
                    this.origins = new double[1];
                if (this.widths == null)
                    this.widths = new double[1];
                if (this.bidis == null)
                    this.bidis = new BidiClass[1];
                this.origins[0] = 0.0;
                this.widths[0] = localText.Width;
                this.bidis[0] = BidiClass.ON;
                this.Width = localText.Width;
                this.inc_x = localText.Width;
                IList<ITextParagraph> paragraphs = localText.Paragraphs;
                for (int nPara = 0; nPara < paragraphs.Count; nPara++)
                {
                    ascent += paragraphs[nPara].Properties.SpaceBefore;
                    IList<IParagraphLine> lines = paragraphs[nPara].Lines;
                    int nLine = lines.Count;
                    // The last line of the last paragraph is left out of the loop and handled
                    // below, so its descent and gap go to descent and lineGap instead of the
                    // ascent.
                    if (nPara == paragraphs.Count-1)
                        nLine--;
                    for (int j = 0; j < nLine; j++)
                    {
                        ascent += lines[j].Ascent + lines[j].Descent + lines[j].Gap;
                    }
                    // SpaceAfter is added only between paragraphs; the last paragraph's SpaceAfter
                    // is not counted.
                    if (nPara < paragraphs.Count - 1)
                        ascent += paragraphs[nPara].Properties.SpaceAfter;
                    else
                    {
                        ascent += lines[lines.Count - 1].Ascent;
                        descent += lines[lines.Count - 1].Descent;
                        lineGap = lines[lines.Count - 1].Gap;
                    }
                }
                // With a flag note, the whole text height becomes the ascent and descent is zero,
                // so the run sits entirely above the baseline.
                if (localText.Properties.Flagnote != null)
                {
                    ascent = localText.Height; // fix test /annotations/flag_notes/AnnotationFlagNoteWithMainFlowBelowTest
                    descent = 0;
                }
                Height = ascent + descent;
            }
            return true;
        }

        /// <summary>
        /// The whole embedded text counts as one character position, matching the single glyph set
        /// up during layout.
        /// </summary>
        public override int TextLength
        {
            [DebuggerStepThrough]
            get { return 1; }
        }

        public override bool UpdateLayout()
        {
            return UpdateReferenceRunLayout(); 
        }

        public override bool HasRightToLeftCharacters
        {
            get { return false; }
        }

        /// <summary>
        /// Reports empty text and ignores writes; the content lives in LocalText and can be read as
        /// a string through LocalTextString.
        /// </summary>
        public override string Text
        {
            [DebuggerStepThrough]
            get { return ""; }
            set
            {
            }
        }

        public override void ChangeProperties(int startIndex, ITextRunProperties properties)
        {
            // Only index 0 with ReferenceTextRunProperties is expected, and this is checked only
            // in debug builds. The given properties are passed to MakeSameAs on the existing
            // object instead of replacing it.
            Debug.Assert(startIndex == 0 && properties is ReferenceTextRunProperties);
            this.properties.MakeSameAs(properties);
        }

        public override void ChangeProperties(int startIndex, int count, ITextRunProperties properties)
        {
            Debug.Assert(startIndex == 0 && count == 1 &&
                         properties is ReferenceTextRunProperties);
            this.properties.MakeSameAs(properties);
        }

        /// <summary>
        /// Always refuses the insert, so text cannot be typed into this run directly.
        /// </summary>
        public override bool InsertText(int posInRun, string textToInsert)
        {
            return false;
        }

        public IText LocalText
        {
            [DebuggerStepThrough]
            get { return localText; }
            set
            {
                // Creates a local text if none exists and copies value's content into it instead
                // of keeping value. It then reapplies the stored font overrides so the copied
                // content carries them. A null value leaves the content unchanged.
                if (localText == null)
                    localText = OblaLio.Annotations.Text.MakeText(this);
                if (value != null)
                    ((Text)localText).CopyText(value);
                if (localTextFontProperties != null)
                    localText.SetFontProperties(localTextFontProperties);
            }
        }

        internal void SetTextReference(ITextReference textReference)
        {
            this.textReference = textReference;
            // Marks the run so the next layout calls UpdateText on the new reference.
            this.needsUpdate = true;
        }
        public ITextReference TextReference
        {
            [DebuggerStepThrough]
            get { return textReference; }
        }

        public bool NeedsUpdate
        {
            [DebuggerStepThrough]
            get { return needsUpdate; }
            set
            {
                // Setting true refreshes at once through UpdateText and then clears the flag, so a
                // later read gives false; setting false only clears it.
                needsUpdate = value;
                if (needsUpdate)
                {
                    textReference.UpdateText();
                    needsUpdate = false;
                }
            }
        }

        public IFontProperties LocalTextProperties
        {
            [DebuggerStepThrough]
            get { return localTextFontProperties; }
            set
            {
                // The first assignment stores value itself, and later ones merge value into the
                // stored object. The overrides then go into the local text, each paragraph's text
                // properties and each run. Nested reference runs receive them through this same
                // setter, which recurses down the tree. A run implementing both interfaces gets
                // both updates. All of this runs inside the scope returned by
                // DisableLayoutUpdateIfParentIsDisabled for the enclosing Text.
                var parentText = GetParent<Text>();
                using (TextHelper.DisableLayoutUpdateIfParentIsDisabled(localText, parentText))
                {
                    if (localTextFontProperties == null)
                        localTextFontProperties = value;
                    else
                        localTextFontProperties.SetFontProperties(value);

                    localText.SetFontProperties(value);

                    foreach (ITextParagraph paragraph in this.LocalText.Paragraphs)
                    {
                        paragraph.Properties.TextProperties.SetFontProperties(localTextFontProperties);
                        foreach (ITextRun textRun in paragraph.Runs)
                        {
                            IRegularTextRun regularTextRun = textRun as IRegularTextRun;
                            IReferenceTextRun refTextRun = textRun as IReferenceTextRun;
                            if (regularTextRun != null)
                                regularTextRun.Properties.SetFontProperties(localTextFontProperties);
                            if (refTextRun != null)
                                refTextRun.LocalTextProperties = localTextFontProperties;
                        }
                    }
                }
            }
        }

        public string LocalTextString
        {
            get
            {
                // Rebuilds plain text from the local text. Regular runs append their Text, nested
                // reference runs append their own LocalTextString, and a permanent break puts "\n"
                // before the next appended run. Example: "Ab", permanent break, "Cd" gives
                // "Ab\nCd". Two breaks in a row still give one "\n", a trailing break is dropped,
                // and paragraph boundaries add nothing.
                string originalText = String.Empty;
                string curSeperator = String.Empty;
                foreach (var par in LocalText.Paragraphs)
                {
                    // Text has to handle getting the verticl text right
                    foreach (var run in par.Runs)
                    {
                        var reg = run as IRegularTextRun;
                        if (reg != null)
                        {
                            var regRef = reg as IReferenceTextRun;
                            if (regRef != null)
                            {
                                originalText = originalText + curSeperator + regRef.LocalTextString;
                            }
                            else
                            {
                                originalText = originalText + curSeperator + reg.Text;
                            }
                            curSeperator = string.Empty;
                        }
                        else
                        {
                            var line = run as ILineBreakTextRun;
                            if (line != null && line.Permanent)
                            {
                                curSeperator = "\n";
                            }
                        }
                    }
                }
                return originalText;
            }
        }

        public double WidthFactor
        {
            [DebuggerStepThrough]
            get { return widthFactor; }
            // Zero and negative values are ignored, and the previous factor is kept.
            set { if(value>0)
                widthFactor = value;}
        }

        public double Scale
        {
            [DebuggerStepThrough]
            get { return scale; }
            // Zero and negative values are ignored, and the previous scale is kept.
            set { if(value>0)
                scale = value;}
        }

        public override void DebugDump(StringBuilder sb, string label, string prefix)
        {
            if (prefix == null)
                prefix = String.Empty;
            // After the base dump, indented lines show needsUpdate and the dumps of the reference
            // and the local text. Both are cast to IDebugPrint, so the cast throws if either does
            // not implement it.
            base.DebugDump(sb, label, prefix);
            string indent = prefix + "   ";
            sb.AppendLine();
            sb.Append(indent);
            sb.Append("needsUpdate=");
            sb.Append(needsUpdate.ToString());
            sb.AppendLine();
            if (textReference == null)
            {
                sb.Append(indent);
                sb.Append("textReference == null");
            }
            else
            {
                ((IDebugPrint)textReference).DebugDump(sb, "textReference: ", indent);
            }

            sb.AppendLine();
            if (localText == null)
            {
                sb.Append(indent);
                sb.Append("localText == null");
            }
            else
            {
                ((IDebugPrint)localText).DebugDump(sb, "localText: ", indent);
            }
        }
    }
}
