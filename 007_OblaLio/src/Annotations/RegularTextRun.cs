using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Fonts;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    /// <summary>
    /// A text run without additional features, i.e. a font (includes font size and width factor);
    /// a character space; a origin (i.e. position including insert, rotation,
    /// annotation plane, text scale, text units); horizontal and vertical offset
    /// </summary>
    /// <remarks>
    /// A character space pads each glyph by its spacing.
    /// A <i>horizontal</i> and <i>vertical</i> offset defines the position of
    /// the text relatively to its <i>origin</i>.<br/>
    /// If these offsets are absolute, their units are those of the <i>source document</i>,
    /// such as <i>Millimetre</i> or <i>Inch</i>. If they are relative, the unit is a multiplier
    /// on character height or width, e.g. 1.5 is 50% bigger than the character height or width.<br/>
    /// See <see cref="TextBase"/> for more information on the origin unit.
    /// </remarks>
    [Serializable]
    public class RegularTextRun : TextBase, IRegularTextRun, ISerializable, IDebugPrint, IDebugToString
    {
        #region Fields

        protected double ascent = 0;
        protected double descent = 0;
        protected double lineGap = 0;
        protected double inc_x = 0;

        /// <summary>
        /// MUST BE SERIALIZED BEFORE <see cref="text"/> BECAUSE
        /// <see cref="Text"/> set the new line only if the <see cref="properties"/>
        /// is not <b>null</b>
        /// </summary>
        protected TextRunProperties properties;
        string text;

        [NonSerialized] protected double[] origins = null; // x coordinates of each glyph
        [NonSerialized] protected double[] widths = null; // width of each glyph
        [NonSerialized] protected BidiClass[] bidis = null; // Bidirectional character types of each glyph
        [NonSerialized] bool suppressUpdate = false; // suppresses layout update following a name change
        [NonSerialized] CircularTextGlyph[] circularTextGlyphs;

        private static readonly char[] LineBreaks = { '\n' };

        #endregion //Fields

        #region Constructors

        public RegularTextRun()
        {
            properties = new TextRunProperties(this);
            text = string.Empty;
        }

        public RegularTextRun(ITextParagraph parent) : base(parent)
        {
            properties = (parent == null) ?
                new TextRunProperties(this) :
                new TextRunProperties(parent.Properties.TextProperties, this);
            text = string.Empty;
        }

        public RegularTextRun(IRegularTextRun other, ITextParagraph parent) :
            base((RegularTextRun)other, parent)
        {
            var textRun = other as RegularTextRun;

            ascent = textRun.ascent;
            descent = textRun.descent;
            lineGap = textRun.lineGap;
            inc_x = textRun.inc_x;

            properties = new TextRunProperties(textRun.properties, this);
            text = textRun.text;

            if (textRun.origins != null)
            {
                origins = new double[textRun.origins.Length];
                Array.Copy(textRun.origins, origins, origins.Length);
            }

            if (textRun.widths != null)
            {
                widths = new double[textRun.widths.Length];
                Array.Copy(textRun.widths, widths, widths.Length);
            }

            if (textRun.bidis != null)
            {
                bidis = new BidiClass[textRun.bidis.Length];
                Array.Copy(textRun.bidis, bidis, bidis.Length);
            }

            if (textRun.circularTextGlyphs != null)
            {
                circularTextGlyphs = new CircularTextGlyph[textRun.circularTextGlyphs.Length];
                for (int i = 0; i < circularTextGlyphs.Length; i++)
                    circularTextGlyphs[i] = new CircularTextGlyph(textRun.circularTextGlyphs[i]);
            }
        }

        #endregion //Constructors

        IRegularTextRun IRegularTextRun => this;

        #region Overridden Methods

        /// <summary>
        /// Updates this text run (origins, width, etc.)
        /// </summary>
        /// <returns>success flag</returns>
        bool UpdateRegularRunLayout()
        {
            ascent = 0;
            descent = 0;
            lineGap = 0;
            inc_x = 0;

            IFontAndStyle font = properties.Font;

            if (font != null)
            {
                // The font cache is told the GD&T standard before any glyph lookup, so symbol
                // characters measured below resolve against this run's standard.
                FontCache.GdtStandard = GdtStandard;

                // Per-glyph arrays are resized only when the text length changes, so a relayout of
                // same-length text reuses them and overwrites every slot below.
                if (this.origins == null || this.origins.Length != this.text.Length)
                    this.origins = new double[this.text.Length];

                if (this.widths == null || this.widths.Length != this.text.Length)
                    this.widths = new double[this.text.Length];

                if (this.bidis == null || this.bidis.Length != this.text.Length)
                    this.bidis = new BidiClass[this.text.Length];

                // Cached circular glyphs are dropped when there is no owning text set, circular
                // layout is off, or the set holds right-to-left text; otherwise they are kept for
                // reuse.
                ITextParagraph parent = this.Parent;
                if (parent == null || parent.Parent == null
                    || parent.Parent.Properties.CircularTextProperties.Type == CircularTextType.None
                    || parent.Parent.HasRightToLeftCharacters)
                    circularTextGlyphs = null;

                double textParagraphScale = parent == null ? 1.0 : parent.Scale;
                double size = properties.FontSize * properties.WidthFactor * textParagraphScale;
                // A run nested in a reference takes its scale from the outermost reference run
                // instead of its own paragraph, so referenced text scales with the reference.
                IReferenceTextRun rootRun = GetTopReferenceTextRun();
                if (rootRun != null)
                {
                    textParagraphScale = rootRun.Scale;
                    size = properties.FontSize * properties.WidthFactor * textParagraphScale;
                }
                // Each glyph advance is the font IncX plus character space, in font units; size
                // turns it into model units. With IncX 0.6, space 0.1, font size 2.5, width factor
                // 0.8 and scale 1, one glyph is 0.7 * 2.0 = 1.4 wide.
                double inc;
                if (this.text.Length == 1)
                {
                    inc = font[this.text[0]].IncX + properties.CharacterSpace;
                    this.origins[0] = 0.0;
                    this.widths[0] = inc * size;
                    this.bidis[0] = BidirectionalText.GetBidiClass(this.text[0]);

                    this.Width = inc * size;
                    this.inc_x = inc * size;
                }
                else if (this.text.Length > 0)
                {
                    inc = font[this.text[0]].IncX + properties.CharacterSpace;
                    this.origins[0] = 0.0;
                    this.widths[0] = inc * size;
                    this.bidis[0] = BidirectionalText.GetBidiClass(this.text[0]);
                    this.inc_x = inc * size;

                    // Each origin is the previous origin plus the previous glyph's advance, so
                    // origins are cumulative. For advances 1.4, 1.0 and 1.2, origins are 0, 1.4
                    // and 2.4.
                    for (int i = 1; i < this.text.Length; i++)
                    {
                        inc = font[this.text[i]].IncX + properties.CharacterSpace;
                        this.origins[i] = this.origins[i - 1] + this.inc_x;
                        this.widths[i] = inc * size;
                        this.bidis[i] = BidirectionalText.GetBidiClass(this.text[i]);
                        this.inc_x = inc * size;
                    }

                    // Width ends at the last origin plus the last advance, which inc_x still holds
                    // after the loop. With the numbers above that is 2.4 + 1.2 = 3.6.
                    this.Width = this.origins[this.text.Length - 1] + this.inc_x;
                }
                else this.Width = 0;

                // Heights scale with the paragraph or reference scale only when the owning box
                // fits width and height isotropically; otherwise widths alone scale and heights
                // keep the plain font size.
                double heightAdjustment = 1.0;
                if (parent != null)
                {
                    if (parent.Parent != null && parent.Parent.TextToFit == BBoxLimits.WidthAndHeightIsotropic)
                        heightAdjustment = textParagraphScale;
                    else if (rootRun is IReferenceTextRun refRun)
                    {
                        ITextParagraph refParent = refRun.Parent;
                        if (refParent != null && refParent.Parent.TextToFit == BBoxLimits.WidthAndHeightIsotropic)
                            heightAdjustment = textParagraphScale;
                    }
                }
                this.ascent = font.Ascent * properties.FontSize * heightAdjustment;
                // Descent is negated so that Height = ascent + descent adds two positive
                // magnitudes.
                this.descent = -font.Descent * properties.FontSize * heightAdjustment;
                this.lineGap = font.LineGap * properties.FontSize * heightAdjustment;
                // When the font is null, every metric stays at the zero set above, and the method
                // still reports success.
                this.Height = ascent + descent;
            }

            return true;
        }

        void SetTabs()
        {
            // A leading line break is skipped so that tab indices line up with the glyph arrays.
            // If the arrays do not match that length, tabs are left untouched.
            var adjustedText = this.text.Length > 0 && this.text[0] == '\n'
                ? this.text.Substring(1) : this.text;

            if (this.origins == null || this.origins.Length != adjustedText.Length)
                return;

            if (this.widths == null || this.widths.Length != adjustedText.Length)
                return;

            int tabIndex = adjustedText.IndexOf('\t');
            // Tabs are laid out only while the first tab still has zero width, so calling this
            // again after a tab has been widened does nothing.
            if (tabIndex < 0 || widths[tabIndex] > 0)
                return;

            ITextParagraphProperties parentProperties = this.Parent.Properties;
            double unspecifiedTabSize = parentProperties.DefaultTabSize;
            var specifiedTabSizes = parentProperties.TextTabStopList;

            do
            {
                bool found = false;
                // Tab stops are measured from the paragraph origin, so the run's own Origin.X is
                // added to the glyph offset.
                double distanceFromTextParagraphOrigin = this.Origin.X + origins[tabIndex];
                double tabMarker = 0;
                // Specified tab sizes are cumulative. With stops 10 and 5, the markers fall at 10
                // and 15, and a tab at 12 stretches to 15.
                foreach (var tabSize in specifiedTabSizes)
                {
                    tabMarker += tabSize;
                    if (distanceFromTextParagraphOrigin < tabMarker)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    // Past the last specified stop, default-size steps are added until the marker
                    // passes the tab. With markers at 15 and a default of 4, a tab at 20 stretches
                    // to 23.
                    while (distanceFromTextParagraphOrigin >= tabMarker)
                    {
                        tabMarker += unspecifiedTabSize;
                    }
                }
                // The tab glyph widens to reach the marker, and every later glyph shifts right by
                // that width, which keeps the origins cumulative.
                this.widths[tabIndex] = tabMarker - distanceFromTextParagraphOrigin;
                this.Width += this.widths[tabIndex];
                for (int j = tabIndex + 1; j < adjustedText.Length; j++)
                {
                    this.origins[j] += this.widths[tabIndex];
                }
                tabIndex = adjustedText.IndexOf('\t', tabIndex + 1);
            }
            while (tabIndex > -1);
        }

        public virtual void DebugDump(System.Text.StringBuilder sb, string label, string prefix)
        {
            if (prefix == null) prefix = string.Empty;
            if (label == null) label = string.Empty;

            sb.Append(prefix);
            if (!string.IsNullOrEmpty(label))
                sb.Append(label);

            sb.Append((this.ToString()));
            sb.Append(": ");

            string indent = prefix + "   ";

            if (VerticalOffset != 0)
            {
                sb.AppendLine();
                sb.Append(indent);
                sb.Append("VerticalOffset=");
                sb.Append(VerticalOffset);
                sb.Append(" ");
                sb.Append(VerticalOffsetUnits);
            }

            if (HorizontalOffset != 0)
            {
                sb.AppendLine();
                sb.Append(indent);
                sb.Append("HorizontalOffset=");
                sb.Append(HorizontalOffset);
                sb.Append(" ");
                sb.Append(HorizontalOffsetUnits);
            }

            sb.AppendLine();
            sb.Append(indent);
            sb.Append("text=");
            sb.Append(this.text);

            sb.AppendLine();
            sb.Append(indent);
            sb.Append("TextLength=");
            sb.Append(this.TextLength);
        }

        public string DebugToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            this.DebugDump(sb, string.Empty, string.Empty);
            return sb.ToString();
        }

        public void DebugWrite()
        {
        }

        #endregion //Overridden Methods

        #region Serialization

        protected internal RegularTextRun(IDeserializationProxy proxy) : base(proxy) { }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ascent", ascent);
            info.AddValue("descent", descent);
            info.AddValue("lineGap", lineGap);
            info.AddValue("inc_x", inc_x);
            // Properties are written before text because the Text setter inserts line-break runs
            // only when properties are present.
            info.AddValue("properties", properties);
            info.AddValue("text", text);

            info.AddValue("verticalOffsetUnits", properties.VerticalOffsetUnits);
            info.AddValue("horizontalOffsetUnits", properties.HorizontalOffsetUnits);
            info.AddValue("verticalOffset", properties.VerticalOffset);
            info.AddValue("horizontalOffset", properties.HorizontalOffset);

            // The stream records the v1 proxy type, so deserialization always goes through
            // RegularTextRun_v1 and SetObjectData.
            DeserializationProxy.SetType(info, typeof(RegularTextRun_v1));
        }

        internal void SetObjectData(RegularTextRun_v1 data)
        {
            ascent = data.ascent;
            descent = data.descent;
            lineGap = data.lineGap;
            inc_x = data.inc_x;
            properties = data.properties;
            // Deserialized properties must be reattached to this run before they are used.
            properties.SetParent(this);
            // Line breaks are stripped on load, so restored text is always single-line and never
            // splits into new runs.
            text = data.text.Replace("\r", string.Empty).Replace("\n", string.Empty);
        }

        #endregion Serialization

        public new ITextParagraph Parent
        {
            get { return base.Parent as ITextParagraph; }
            set { base.Parent = value; }
        }

        public virtual int TextLength => text.Length;

        public virtual bool UpdateLayout()
        {
            return UpdateRegularRunLayout();
        }

        #region IRegularTextRun Implementation

        /// <summary>
        /// Identify if text contains Hebrew or Arabic character
        /// </summary>
        public virtual bool HasRightToLeftCharacters
        {
            get
            {
                if (bidis == null)
                {
                    // The bidi classes are filled in lazily when layout has not yet run, so this
                    // check works before the first UpdateLayout.
                    bidis = new BidiClass[text.Length];
                    for (int i = 0; i < text.Length; i++)
                        bidis[i] = BidirectionalText.GetBidiClass(text[i]);
                }
                foreach (var bidi in bidis)
                {
                    // Both the R and AL classes count as right-to-left here.
                    if (bidi == BidiClass.R || bidi == BidiClass.AL) // only accounting for Hebrew and Arabic
                        return true;
                }
                return false;
            }
        }

        public new Point3D Origin
        {
            get { return base.Origin; }
            set
            {
                base.Origin = value;
                // Tab widths depend on the absolute x position, so moving the origin lays the tabs
                // out again.
                SetTabs();
            }
        }

        public RunOffsetUnits VerticalOffsetUnits
        {
            get { return Properties.VerticalOffsetUnits; }
            set { Properties.VerticalOffsetUnits = value; }
        }

        public RunOffsetUnits HorizontalOffsetUnits
        {
            get { return Properties.HorizontalOffsetUnits; }
            set { Properties.HorizontalOffsetUnits = value; }
        }

        public double VerticalOffset
        {
            get { return Properties.VerticalOffset; }
            set { Properties.VerticalOffset = value; }
        }

        public double HorizontalOffset
        {
            get { return Properties.HorizontalOffset; }
            set { Properties.HorizontalOffset = value; }
        }

        public double VerticalOffsetInMeters
        {
            get
            {
                if (VerticalOffsetUnits == RunOffsetUnits.Relative)
                    return VerticalOffset * Height;

                return VerticalOffset;
            }
            set
            {
                if (VerticalOffsetUnits == RunOffsetUnits.Relative)
                {
                    // At zero height a relative offset cannot be derived, so the assignment is
                    // ignored rather than dividing by zero.
                    if (Height > 0)
                        VerticalOffset = value / Height;
                }
                else VerticalOffset = value;
            }
        }

        public double HorizontalOffsetInMeters
        {
            get
            {
                if (HorizontalOffsetUnits == RunOffsetUnits.Relative)
                    return HorizontalOffset * Width;

                return HorizontalOffset;
            }
            set
            {
                if (HorizontalOffsetUnits == RunOffsetUnits.Relative)
                {
                    // At zero width a relative offset cannot be derived, so the assignment is
                    // ignored.
                    if (Width > 0)
                        HorizontalOffset = value / Width;
                }
                else HorizontalOffset = value;
            }
        }

        new public double Width
        {
            get { return base.Width; }
            protected set { base.Width = value; }
        }

        new public double Height
        {
            get { return base.Height; }
            protected set { base.Height = value; }
        }

        public double Ascent => ascent;

        public double Descent => descent;

        public double LineGap => lineGap;

        public double IncX => inc_x;

        public ITextRunProperties Properties => properties;

        public virtual string Text
        {
            get { return text; }
            set
            {
                // Setting the same text still clears a pending suppress flag, so the flag never
                // leaks into a later assignment.
                if (text == value)
                {
                    if (suppressUpdate)
                        suppressUpdate = false;
                    return;
                }

                // Null becomes empty. Each extra '\n'-separated line becomes a line-break run
                // followed by a new regular run with copied properties, and carriage returns are
                // removed from this run's first line.
                var multiLinesStrings = (value ?? string.Empty).Split(LineBreaks);
                var parent = (TextParagraph)Parent;

                if (multiLinesStrings.Length > 1)
                {
                    //first line is in this run
                    this.text = multiLinesStrings[0].Replace("\r", string.Empty);
                    if (parent != null)
                    {
                        ITextRun previousRun = this;
                        for (int i = 1; i < multiLinesStrings.Length; i++)
                        {
                            // Each insert returns the new run, so the lines chain after one
                            // another in order.
                            previousRun = parent.InsertLineBreakTextRunAfter(previousRun, true); // don't change the current properties
                            previousRun = parent.InsertRegularTextRunAfter(previousRun, this.properties, multiLinesStrings[i]);
                        }
                    }
                }
                else
                    this.text = multiLinesStrings[0].Replace("\r", string.Empty);

                circularTextGlyphs = null;
                // The run's own glyph layout is always rebuilt, even when the paragraph update is
                // suppressed.
                UpdateLayout();

                if (!suppressUpdate)
                {
                    //We need to verify that this run is still in the parent collection
                    //maintain a doppelganger reference makes this a zombie run that will crash on layout update if it isn't in the parent collection
                    if (parent != null && parent.Runs.Contains(this))
                        UpdateTextLayout();
                }
                else suppressUpdate = false;
            }
        }

        /// <summary>
        /// x coordinates of each glyph
        /// </summary>
        public double[] OriginsX
        {
            get
            {
                if (origins == null)
                    UpdateLayout();

                return origins;
            }
        }

        /// <summary>
        /// widths of each glyph
        /// </summary>
        public double[] GlyphsWidth
        {
            get
            {
                if (widths == null)
                    UpdateLayout();

                return widths;
            }
        }

        /// <summary>
        /// Bidirectional character types of each glyph
        /// </summary>
        public BidiClass[] GlyphsBidiClass
        {
            get
            {
                if (bidis == null)
                    UpdateLayout();

                return bidis;
            }
        }

        /// <summary>
        /// A start of 0 restyles the whole run in place. A start at or past the end changes
        /// nothing.
        /// </summary>
        public virtual void ChangeProperties(int startIndex, ITextRunProperties properties)
        {
            if (startIndex == 0)
            {
                this.properties.MakeSameAs(properties);
            }
            else if (startIndex < TextLength)
            {
                ChangeProperties(startIndex, TextLength - startIndex, properties);
            }
        }

        public virtual void ChangeProperties(int startIndex, int count, ITextRunProperties properties)
        {
            // Out-of-range spans and properties equal to the current ones leave the run unchanged.
            if (startIndex >= TextLength || count > TextLength - startIndex)
                return;
            if (this.Properties.Equals(properties))
                return;

            //empty the string if it's whole, ...
            var parent = (TextParagraph)Parent;
            string beginString = text.Substring(0, startIndex);
            string middleString = text.Substring(startIndex, count);
            string endString = text.Substring(startIndex + count);
            if (string.IsNullOrEmpty(beginString) && string.IsNullOrEmpty(endString))
            {
                this.properties.MakeSameAs(properties);
            }
            else if (string.IsNullOrEmpty(endString))
            {
                // Only the tail changes, so this run keeps the head and a new run with the new
                // properties follows it.
                text = beginString;
                parent.InsertRegularTextRunAfter(this, properties, middleString);
            }
            //...set the first character properties with the new value, ...
            else if (string.IsNullOrEmpty(beginString))
            {
                // The tail run is inserted with the old properties before they are overwritten, so
                // it keeps the original style.
                text = middleString;
                parent.InsertRegularTextRunAfter(this, this.properties, endString);
                this.properties.MakeSameAs(properties);
            }
            else
            {
                // A middle span splits the run into three: head here, a new-styled middle, and an
                // old-styled tail.
                text = beginString;
                ITextRun newMiddleRun = parent.InsertRegularTextRunAfter(this, properties, middleString);
                //...create a new run that is a copy of this one with the remaining characters
                parent.InsertRegularTextRunAfter(newMiddleRun, this.properties, endString);
            }
        }

        int TryGetNormalizedPositionInRun(int p)
        {
            // Positions are 1-based. 1..Length+1 are kept as is; negatives count back from the
            // end, so -1 maps to Length+1 (append) and -(Length+1) maps to 1. With Length 3, -2
            // gives 3. Anything else gives 0, meaning invalid.
            p = p > 0 && p <= TextLength + 1 ? p
                : p < 0 && -p <= text.Length + 1 ? p + TextLength + 2 : 0;
            return p;
        }

        /// <summary>
        /// Insert text into this textrun at the given insert point
        /// </summary>
        /// <param name="posInRun">position in this textrun at which to insert, zero to -1 insert at end, itoff by one</param>
        /// <param name="textToInsert">text to insert into the run</param>
        public virtual bool InsertText(int posInRun, string textToInsert)
        {
            //If we have an empty string, do nothing
            if (string.IsNullOrEmpty(textToInsert))
                return false;
            posInRun =TryGetNormalizedPositionInRun(posInRun);
            //If we have an empty run but posInRun != 1, then the specified insert position is invalid
            if (posInRun == 0 || (TextLength == 0 && posInRun != 1))
                return false;

            //If posInRun == 1, we are inserting before the first character of this run, else
            //If posInRun == TextLength + 1, we are inserting after the last character of this run,
            //else we are splitting this run into 2 runs and putting the new text in between
            if (posInRun == 1)
                Text = textToInsert + text;
            else if (posInRun == TextLength + 1)
                Text = text + textToInsert;
            else Text = text.Substring(0, posInRun - 1) + textToInsert + text.Substring(posInRun - 1);

            return true;
        }

        /// <summary>
        /// Insert the given list of <see cref="ITextPara"/> in this ITextPara at the given insert point
        /// </summary>
        /// <param name="posInRun">position (1-based) in this textrun at which to insert, zero to -1 insert at end, isoff by one</param>
        /// <param name="newRuns">textruns to be inserted; they will be inserted in the
        /// order they are found in the list</param>
        public bool InsertRuns(int posInRun, IList<ITextRun> newRuns)
        {
            if (newRuns == null)
                return false;

            ITextParagraph parent = Parent;
            if (parent == null)
                return false;

            //If posInRun < 1 the position is invalid.
            //If we have an empty para, but posInRun != 1, then again either the position 
            //is invalid or there is a serious problem elsewhere in the API!
            //If we try to insert at a posInRun that is > TextLength + 1, then we are inserting in
            //the middle of some text somewhere
            if (posInRun < 1 || (text.Length == 0 && posInRun != 1) || posInRun > text.Length + 1)
                return false;

            //The following branches guarantee we ultimately perform a single insert operation (albeit possibly
            //involving multiple runs) at a valid position (BEFORE our single main loop executes).
            //If we are inserting before the first character in the run (i.e. at beginning of the run), then
            //find the run preceding this run, and use that run as the target for inserting the
            //indicated runs after. Note that if there is no preceding run, we specify null to indicate a 
            //request to insert at the very beginning of the paragraph.
            //Alternatively, if we are inserting after the last character in the run (i.e. at the end of the run),
            //then simply guarantee the target for our loop will be this run.
            if (posInRun == 1)
            {
                IList<ITextRun> runs = parent.Runs;
                int index = runs.IndexOf(this);
                // With no run before this one, a null target inserts at the very start of the
                // paragraph.
                ITextRun prevRun = (index == 0) ? null : runs[index - 1];

                foreach (var run in newRuns)
                    prevRun = ((TextParagraph)parent).InsertRunAfter(prevRun, run);
            }
            else if (posInRun == text.Length + 1)
            {
                ITextRun run = this;
                foreach (var newRun in newRuns)
                    run = ((TextParagraph)parent).InsertRunAfter(run, newRun);
            }
            else
            {
                // we are splitting our run so that the run that will follow existing text already has the properties of the existing
                // text that follows our insert while the remainder of the existing text at the point where we are inserting will be
                // inserted as a normal text run as part of this operation
                string followingText = text.Substring(posInRun - 1);
                // Suppression stops the Text setter from re-laying out the paragraph while the run
                // is only half split. The single update at the end covers it.
                SuppressUpdate = true;
                Text = text.Substring(0, posInRun - 1);
                ITextRun run = this;
                foreach (var newRun in newRuns)
                    run = ((TextParagraph)parent).InsertRunAfter(run, newRun);
                ((TextParagraph)parent).InsertRegularTextRunAfter(run, properties, followingText);
            }
            UpdateTextLayout();//needed to reset bounding boxes in case new runs are of different size

            return true;
        }

        /// <summary>
        /// Insert the supplied reference at the indicated position
        /// </summary>
        /// <param name="posInRun">position in this textrun at which to insert, zero to -1 insert at end, isoff by one</param>
        /// <param name="reference">reference to be inserted (will be cloned to ensure no cross references)</param>
        /// <param name="singleLine">indicates whether reference text should be forced onto one line</param>
        /// <param name="uniformFontSize">indicates whether reference text should use same font size</param>
        public IReferenceTextRun InsertReference(int posInRun, ITextReference reference, bool singleLine, bool uniformFontSize)
        {
            IReferenceTextRun insertedReference = null;
            //Disallow a null reference, and user must specify a valid position in this run
            if (reference == null)
                return insertedReference;
            posInRun = TryGetNormalizedPositionInRun(posInRun);
            //If we have an empty run but posInRun != 1, then the specified insert position is invalid
            if (posInRun == 0 || (TextLength == 0 && posInRun != 1))
                return insertedReference;

            TextParagraph parent = (TextParagraph)Parent;

            //If posInRun == 1, we are inserting before the first character of this run, else
            //If posInRun == TextLength + 1, we are inserting after the last character of this run,
            //else we are splitting this run into 2 runs and putting the reference in between
            if (posInRun == 1)
            {
                IList<ITextRun> runs = parent.Runs;
                int index = runs.IndexOf(this);
                ITextRun prevRun = (index == 0) ? null : runs[index - 1];

                // Properties are handed to the inserted reference run. A null result aborts
                // without updating the layout.
                insertedReference = parent.InsertReferenceTextRunAfter(prevRun, Properties, reference, singleLine, uniformFontSize);
                if (insertedReference == null)
                    return insertedReference;
            }
            else if (posInRun == TextLength + 1)
            {
                insertedReference = parent.InsertReferenceTextRunAfter(this, Properties, reference, singleLine, uniformFontSize);
                if (insertedReference == null)
                    return insertedReference;
            }
            else
            {
                string beforeSplit = text.Substring(0, posInRun - 1);
                string afterSplit = text.Substring(posInRun - 1);
                // As in InsertRuns, the paragraph update is deferred until the reference and tail
                // are in place. If the reference insert fails, the run's original text is
                // restored.
                SuppressUpdate = true;
                Text = beforeSplit;
                insertedReference = parent.InsertReferenceTextRunAfter(this, Properties, reference, singleLine, uniformFontSize);
                if (insertedReference == null)
                {
                    Text = beforeSplit + afterSplit;
                    return insertedReference;
                }
                parent.InsertRegularTextRunAfter(insertedReference, Properties, afterSplit);
            }

            //Any change to the run contents means we should update the layout
            UpdateTextLayout();


            return insertedReference;
        }

        #endregion //IRegularTextRun Implementation

        #region internal members and methods

        public GdtStandard GdtStandard
        {
            get
            {
                IEvaluation parentEvaluation = null;

                // Reference runs take the standard from their reference's evaluation; other runs
                // take it from their text set. With no evaluation, the user default applies.
                if (this is IReferenceTextRun refRun)
                    parentEvaluation = (refRun.TextReference as TextReference).ParentEvaluation;
                else if (Parent != null && Parent.Parent != null)
                    parentEvaluation = Parent.Parent.ParentEvaluation;

                return parentEvaluation == null
                    ? UserSettings.Default.DetailSettings.DefaultGtolFontGdtStandard
                    : DetailSettingsHelper.GetSettings(parentEvaluation).DefaultGtolFontGdtStandard;
            }
        }

        /// <summary>
        /// Returns an empty array rather than null when no circular layout exists.
        /// </summary>
        public ICircularTextGlyph[] CircularTextGlyphs => circularTextGlyphs == null ? new ICircularTextGlyph[] { } : circularTextGlyphs;

        public void MakeCircularTextGlyphs(Point3D origin, double radius, Point3D center,
            ICircularTextProperties circularTextProperties, double lineAngleJustification, out double startAngleOut, out double endAngleOut)
        {
            startAngleOut = 0;
            endAngleOut = 0;
            if (circularTextProperties.Type == CircularTextType.None)
                return;

            string text = Text;
            double[] origins = null;
            double[] widths = null;
            // An empty run is laid out as one space at offset 0, so it still gets a glyph and
            // start and end angles.
            if (text.Length == 0)
            {
                text = " ";
                origins = new double[1];
                widths = new double[1];
            }
            else
            {
                origins = this.OriginsX;
                widths = this.GlyphsWidth;
            }

            if (circularTextGlyphs == null || circularTextGlyphs.Length != text.Length)
                circularTextGlyphs = new CircularTextGlyph[text.Length];

            IFontAndStyle style = this.Properties.Font;
            double size = this.Properties.FontSize;
            double textSetScale = Parent == null ? 1 : Parent.Scale;
            IReferenceTextRun rootRun = GetTopReferenceTextRun();
            if (rootRun != null)
                textSetScale = rootRun.Scale;
            double ratio = this.Properties.WidthFactor * textSetScale;
            double space = this.Properties.CharacterSpace;
            // Counterclockwise text runs the angle in the opposite direction. Angles start at
            // pi/2, the top of the circle.
            double sign = circularTextProperties.Type == CircularTextType.CCW ? -1.0 : 1.0;
            double yDir = Math.PI / 2.0;
            for (int i = 0; i < text.Length; i++)
            {
                IGlyph gl = style[text[i]];
                double inc = gl.Width + space;
                double glWidthCenter = gl.OriginX + inc / 2;
                // Arc length divided by radius gives the angle. The glyph center is placed at its
                // advance position, then shifted by the line justification.
                double angle = yDir - sign * (origin.X + origins[i] + glWidthCenter * size * ratio) / radius - sign * lineAngleJustification;
                if (i == 0)
                    startAngleOut = angle;

                // The end angle uses the full advance and leaves out the justification offset.
                endAngleOut = yDir - sign * (origin.X + origins[i] + inc * size * ratio) / radius;
                double x = center.X + sign * radius * Math.Cos(angle);
                double y = center.Y + sign * radius * Math.Sin(angle);
                double glOriginX = x;
                double glOriginY = y;
                // Glyphs whose origin lies left of zero by more than 10% of their advance get a
                // center shifted right by half an advance.
                if (gl.OriginX < 0 && Math.Abs(gl.OriginX / inc) > 0.1)
                    glWidthCenter += (inc / 2);
                Matrix rot = Matrix.CreateRotationAboutAxis(new Line(new Point3D(glWidthCenter * ratio, 0, 0), Direction.DirZ), angle - Math.PI / 2);

                // transformed glyph
                var vertices = new Point3D[gl.Vertices.Length / 2];
                var tvertices = new double[gl.Vertices.Length];
                double xMin = double.MaxValue;
                double yMin = double.MaxValue;
                double xMax = double.MinValue;
                double yMax = double.MinValue;
                // Trouble here some characters don't have vertices
                if (gl.Vertices.Length != 0)
                {
                    for (int j = 0; j < gl.Vertices.Length / 2; j++)
                    {
                        vertices[j] = new Point3D(gl.Vertices[2 * j] * ratio, gl.Vertices[2 * j + 1] * textSetScale, 0);
                        vertices[j] = rot * vertices[j];
                        tvertices[2 * j] = vertices[j].X;
                        tvertices[2 * j + 1] = vertices[j].Y;
                        if (xMin > vertices[j].X)
                            xMin = vertices[j].X;
                        if (yMin > vertices[j].Y)
                            yMin = vertices[j].Y;
                        if (xMax < vertices[j].X)
                            xMax = vertices[j].X;
                        if (yMax < vertices[j].Y)
                            yMax = vertices[j].Y;
                    }
                }
                else if (text[i] == ' ')
                {
                    xMax = inc;
                    yMax = yMin = xMin = 0;
                }

                glOriginX -= glWidthCenter * size * ratio;

                circularTextGlyphs[i] = new CircularTextGlyph(new Point3D(glOriginX, glOriginY, 0), tvertices);
                // The box is added only when some extent was set, so empty non-space glyphs leave
                // the outline unchanged.
                if (xMin < double.MaxValue)
                {
                    var glyphCircularBox = new Box(new Point3D[]{
                        new Point3D(glOriginX + xMin * size * ratio, glOriginY + yMin * size * textSetScale, 0),
                        new Point3D(glOriginX + xMax * size * ratio, glOriginY + yMax * size * textSetScale, 0)});
                    circularTextProperties.AddToBoxOutline(glyphCircularBox);
                }
            }
        }

        public bool SuppressUpdate
        {
            set { suppressUpdate = value; }
        }

        #endregion //internal members and methods
    }
}
