/*
 * Holds paragraph-wide layout settings: line space and spacing factor, space before and after, tab
 * size and stops, margins, indent, alignment, right-to-left and default run properties. Length
 * values are stored unscaled and multiplied on read by the parent paragraph's Scale, depending on
 * the grandparent's TextToFit mode, and most setters call UpdateTextLayout after storing.
 * Serialization writes the raw fields under fixed names and names a proxy type, whose data
 * SetObjectData copies back. Static members keep an application default and a lock-guarded map of
 * per-window defaults, chosen by ActiveWindowId.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using OblaLio.Geometry;
using SC = OblaLio.Geometry;
using Collections = OblaLio.Collections;
using Serialization = OblaLio.Serialization;

using OblaLio.Collections;

namespace OblaLio.Annotations
{
    [Serializable]
    public class TextParagraphProperties : TextBaseChild, ISerializable, ITextParagraphProperties, IRowTextBaseChild, IEquatable<ITextParagraphProperties>
    {
        #region EXISTING CODE
        /// <summary>
        /// Raw value; LineSpace multiplies it by VerticalScale on read.
        /// </summary>
        private double lineSpace;

        /// <summary>
        /// Default tab size of 8 mm, given the meters used throughout; the DefaultTabSize setter
        /// accepts only positive values, and SetObjectData keeps this default when the stored value
        /// is 0.
        /// </summary>
        private double defaultTabSize = 0.008;

        /// <summary>
        /// Every writer here replaces the whole array instead of changing it in place;
        /// TextTabStopList hands out a read-only wrapper.
        /// </summary>
        private double[] textTabStopList;

        private double spaceBefore;

        private double spaceAfter;

        private bool rightToLeft;

        /// <summary>
        /// Returns this instance typed as the interface.
        /// </summary>
        private ITextParagraphProperties ITextParagraphProperties
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="TextParagraphProperties" />.
        /// </summary>
        public TextParagraphProperties()
            : base()
        {
            // Starts with no tab stops and with run properties that belong to no run.
            this.textTabStopList = (double[])OblaLio.Collections.EmptyArray<double>.Default;
            this.textProperties = new TextRunProperties((IRegularTextRun)null);
        }

        // used internally
        public TextParagraphProperties(ITextParagraph parent)
            : base(parent)
        {
            // Same defaults as the parameterless constructor, with parent passed to the base.
            this.textTabStopList = (double[])OblaLio.Collections.EmptyArray<double>.Default;
            this.textProperties = new TextRunProperties((IRegularTextRun)null);
        }

        /// <summary>
        /// Initializes a new instance of <see cref="TextParagraphProperties" />
        /// based on given properties.
        /// </summary>
        /// <param name="other">
        /// The properties to copy to the new instance.
        /// </param>
        public TextParagraphProperties(ITextParagraphProperties other, ITextParagraph parent)
            : base((TextParagraphProperties)other, parent)
        {
            // other must be a TextParagraphProperties, because the base call casts it; MakeSameAs
            // then copies the values through other's getters.
            MakeSameAs(other);
        }

        /// <summary>
        /// Attaches the instance to a paragraph, after which the scaled getters use that
        /// paragraph's Scale.
        /// </summary>
        internal void SetParent(ITextParagraph parent)
        { base.Parent = parent; }


        /// <summary>
        /// Stored as an ExtensibleEnum and cast back by TextAlign; Left is also the value for which
        /// AdjustHorizontalJustification applies no shift.
        /// </summary>
        private ExtensibleEnum<TextAlignType> textAlign = (ExtensibleEnum<TextAlignType>)TextAlignType.Left;

        /// <summary>
        /// 1 means no change; ParagraphLine.SetLineGap applies its minimum-gap rule only for other
        /// values.
        /// </summary>
        private double lineSpacingScaleFactor = 1.0;

        /// <summary>
        /// Compares tab stops one by one in order, then text properties, then the scalar settings
        /// with exact == on doubles. The scalar getters return scaled values, so what is compared
        /// is what each instance reports under its own parent, not the raw fields.
        /// </summary>
        bool IEquatable<ITextParagraphProperties>.Equals(ITextParagraphProperties other)
        {
            if (this.TextTabStopList.Count != other.TextTabStopList.Count)
            {
                return false;
            }

            for (int i = 0; i < this.TextTabStopList.Count; i++)
            {
                if (this.TextTabStopList[i] != other.TextTabStopList[i])
                {
                    return false;
                }
            }

            if (this.TextProperties == null && other.TextProperties != null
                || this.TextProperties != null && other.TextProperties == null
                || this.TextProperties != other.TextProperties)
            {
                return false;
            }

            return
                this.LineSpace == other.LineSpace &&
                this.SpaceBefore == other.SpaceBefore &&
                this.SpaceAfter == other.SpaceAfter &&
                this.DefaultTabSize == other.DefaultTabSize &&
                this.LeftMargin == other.LeftMargin &&
                this.RightMargin == other.RightMargin &&
                this.TextIndentLevel == other.TextIndentLevel &&
                this.Indent == other.Indent &&
                this.TextAlign == other.TextAlign &&
                this.RightToLeft == other.RightToLeft &&
                this.LineSpacingScaleFactor == other.LineSpacingScaleFactor;
        }

        #endregion EXISTING CODE

        #region ISerializable support

        /// <summary>
        /// Only field initializers run here, giving tab size 0.008, Left alignment and spacing
        /// factor 1, while tab stops and text properties stay null; SetObjectData assigns them.
        /// </summary>
        protected internal TextParagraphProperties(Serialization.IDeserializationProxy proxy)
        {
        }

        /// <summary>
        /// Writes the raw, unscaled fields under fixed names, then SetType names the proxy type for
        /// deserialization.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("lineSpace", this.lineSpace);
            info.AddValue("spaceBefore", this.spaceBefore);
            info.AddValue("spaceAfter", this.spaceAfter);
            info.AddValue("defaultTabSize", this.defaultTabSize);
            info.AddValue("textTabStop_Values", this.textTabStopList);
            info.AddValue("textProperties", this.textProperties);
            info.AddValue("leftMargin", this.leftMargin);
            info.AddValue("rightMargin", this.rightMargin);
            info.AddValue("textIndentLevel", this.textIndentLevel);
            info.AddValue("indent", this.indent);
            info.AddValue("textAlign", this.textAlign);
            info.AddValue("rightToLeft", this.rightToLeft);
            info.AddValue("lineSpacingScaleFactor", this.lineSpacingScaleFactor);

            Serialization.DeserializationProxy.SetType(info, typeof(Serialization.TextParagraphProperties_v1));
        }

        /// <summary>
        /// Copies the proxy's fields back directly, without UpdateTextLayout. A stored tab size of
        /// 0 keeps the 0.008 default, and a non-positive spacing factor falls back to 1, the same
        /// rule the setter applies.
        /// </summary>
        internal void SetObjectData(Serialization.TextParagraphProperties_v1 data)
        {
            this.lineSpace = data.lineSpace;
            this.spaceBefore = data.spaceBefore;
            this.spaceAfter = data.spaceAfter;

            if (data.defaultTabSize != 0.0)
            {
                this.defaultTabSize = data.defaultTabSize;
            }

            this.textTabStopList = data.textTabStop_Values;
            this.textProperties = data.textProperties;

            this.leftMargin = data.leftMargin;
            this.rightMargin = data.rightMargin;

            this.textIndentLevel = data.textIndentLevel;
            this.indent = data.indent;

            this.textAlign = data.textAlign;
            this.rightToLeft = data.rightToLeft;

            this.lineSpacingScaleFactor = data.lineSpacingScaleFactor;

            if (!Accuracy.DoubleIsPositive(this.lineSpacingScaleFactor))
                this.lineSpacingScaleFactor = 1.0;
        }
        #endregion ISerializable support

        #region Static members

        /// <summary>
        /// Runs once, before the type's statics are first used; besides the shared default and the
        /// empty window map, it initializes bidirectional text support through BidirectionalText.
        /// </summary>
        static TextParagraphProperties()
        {
            defaultParagraphProperties = new TextParagraphProperties();
            windowsParagraphProperties = new Dictionary<int, ITextParagraphProperties>();
            activeWindowId = 0;
            BidirectionalText.InitBidirectionalText();
        }

        /// <summary> 
        /// Returns the default <see cref="ITextRunProperties"/> object that would be used
        /// per default for any new text.
        /// </summary>
        public static ITextParagraphProperties ApplicationDefaultParagraphProperties
        {
            get
            {
                return defaultParagraphProperties;
            }
        }

        /// <summary>
        /// When the legacy behavior is active, the shared application default gets an 8-point font
        /// size once and is returned for every window. Otherwise, under the lock, the active
        /// window's entry is returned when one is registered, and the application default when
        /// ActiveWindowId is 0 or has no entry.
        /// </summary>
        public static ITextParagraphProperties DefaultParagraphProperties
        {
            get
            {
                if (LegacyBehavior.IsLegacy(1.161))
                {
                    if (!isLegacyFontSizeSet)
                    {
                       
                        defaultParagraphProperties.TextProperties.SetFontSizeInPoints(8);
                        isLegacyFontSizeSet = true;
                    }
                    return defaultParagraphProperties;
                }

                lock (windowsParagraphProperties)
                {
                    if (activeWindowId == 0 || !windowsParagraphProperties.ContainsKey(activeWindowId))
                    {
                        return defaultParagraphProperties;
                    }

                    return windowsParagraphProperties[activeWindowId];
                    
                }
            }
        }

        /// <summary>
        /// Adds or replaces the entry for id.
        /// </summary>
        public static void SetWindowsParagraphProperties(int id, ITextParagraphProperties textParagraphProperties)
        {
            lock (windowsParagraphProperties)
            {
                windowsParagraphProperties[id] = textParagraphProperties;
            }
        }

        /// <summary>
        /// Reads under the same lock; on a miss the out value is null and the result false.
        /// </summary>
        public static bool TryGetWindowsParagraphProperties(int id, out ITextParagraphProperties textParagraphProperties)
        {
            lock (windowsParagraphProperties)
            {
                if(windowsParagraphProperties.ContainsKey(id))
                {
                    textParagraphProperties = windowsParagraphProperties[id];
                    return true;
                }

                textParagraphProperties = null;
                return false;
            }
        }

        /// <summary>
        /// Removing an absent id does nothing; removing the active window's entry makes
        /// DefaultParagraphProperties fall back to the application default.
        /// </summary>
        public static void RemoveWindowsParagraphProperties(int id)
        {
            lock (windowsParagraphProperties)
            {
                if (windowsParagraphProperties.ContainsKey(id))
                {
                    windowsParagraphProperties.Remove(id);
                }
            }
        }

        /// <summary>
        /// 0 means no active window; the dictionary also serves as the lock for this value.
        /// </summary>
        public static int ActiveWindowId
        {
            get
            {
                lock (windowsParagraphProperties)
                {
                    return activeWindowId;
                }
            }
            set
            {
                lock (windowsParagraphProperties)
                {
                    activeWindowId = value;
                }
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// This paragraph's parent or null if it doesn't have one.
        /// </summary>
        public ITextParagraph Parent
        {
            // Also null when the base parent is something other than an ITextParagraph.
            get
            {
                return base.Parent as ITextParagraph;
            }
        }

        /// <summary>
		/// Gets and sets the space between lines of text in meters, if this is not in the 
        /// context of an <see cref="IText"/>. If in such a context, the return value
        /// is in the scale of that surrounding <see cref="IText"/>.
        /// </summary>
        public double LineSpace
        {
            // Example: raw 0.004 with a paragraph scale of 0.5 under isotropic fitting reads as
            // 0.002; the setter stores its value unscaled, so 0.002 written back is stored as
            // 0.002 and then reads as 0.001.
            get
            {
                return this.lineSpace * this.VerticalScale;
            }
            set
            {
                this.lineSpace = value;
                this.UpdateTextLayout();
            }
        }

        /// <summary>
		/// Gets and sets the paragraph's line spacing scale factor. Values that are not
        /// positive are ignored.
        /// </summary>
        public double LineSpacingScaleFactor
        {
            get
            {
                return this.lineSpacingScaleFactor;
            }
            // A non-positive value is dropped without a relayout.
            set
            {
                if (!Accuracy.DoubleIsPositive(value))
                {
                    return;
                }
                this.lineSpacingScaleFactor = value;
                this.UpdateTextLayout();
            }
        }

        /// <summary>
        /// Gets and sets the amount of space before the beginning of the paragraph in meters.
        /// If in the context of an <see cref="IText"/>, the return value is in
        /// the scale of the surrounding <see cref="IText"/>.
        /// </summary>
        public double SpaceBefore
        {
            // Scaled like LineSpace, through VerticalScale.
            get
            {
                return this.spaceBefore * this.VerticalScale;
            }
            set
            {
                this.spaceBefore = value;
                this.UpdateTextLayout();
            }
        }

        /// <summary>
        /// Gets and sets the amount of space following the end of the paragraph in meters.
        /// If in the context of an <see cref="IText"/>, the return value is in
        /// the scale of the surrounding <see cref="IText"/>.
        /// </summary>
        public double SpaceAfter
        {
            // Scaled like LineSpace; GetParagraphLines starts stacking lines from this value.
            get
            {
                return this.spaceAfter * this.VerticalScale;
            }
            set
            {
                this.spaceAfter = value;
                this.UpdateTextLayout();
            }
        }

        /// <summary>
		/// Gets and sets the default tab size in meters.
        /// </summary>
        public double DefaultTabSize
        {
            // Returned unscaled, unlike the other lengths; values of 0 or below are ignored.
            get
            {
                return this.defaultTabSize;
            }
            set
            {
                if (value > 0.0)
                {
                    this.defaultTabSize = value;
                    this.UpdateTextLayout();
                }
            }
        }

        /// <summary>
        /// Gets and sets the set of text tab stops.
        /// </summary>
        public IList<double> TextTabStopList
        {
            // Read-only wrapper around the current array; callers cannot change the stops through
            // it.
            get
            {
                return Array.AsReadOnly(this.textTabStopList);
            }

            set
            {
                // A single non-positive stop rejects the whole list and leaves the previous stops
                // and layout in place; a null list throws from the foreach.
                foreach (double x in value)
                {
                    if (x <= 0.0)
                    {
                        return;
                    }
                }

                this.textTabStopList = Collections.CollectionHelper.ToArray(value);
                this.UpdateTextLayout();
            }
        }


        private TextRunProperties textProperties;

        /// <summary>
        /// Gets and sets the default text properties for the paragraph. Refer to <see cref="ITextRunProperties"/>
        /// for information on setting up text run properties.
        /// </summary>
        public ITextRunProperties TextProperties
        {
            get
            {
                return this.textProperties;
            }
            set
            {
                // Any ITextRunProperties other than a TextRunProperties makes this cast throw
                // InvalidCastException; null passes through.
                this.textProperties = (TextRunProperties)value;
            }
        }

        private double leftMargin;

        /// <summary>
		/// Gets and sets the left margin of the paragraph in meters.
        /// </summary>
        public double LeftMargin
        {
            // Example: raw 0.01 with a paragraph scale of 0.8 under either fitting mode reads as
            // 0.008.
            get
            {
                return this.leftMargin * this.HorizontalScale;
            }
            set
            {
                this.leftMargin = value;
                this.UpdateTextLayout();
            }
        }

        private double rightMargin;

        /// <summary>
		/// Gets and sets the right margin of the paragraph in meters.
        /// </summary>
        public double RightMargin
        {
            get
            {
                return this.rightMargin * this.HorizontalScale;
            }
            set
            {
                this.rightMargin = value;
                this.UpdateTextLayout();
            }
        }

        private int textIndentLevel;

        /// <summary>
		/// Gets and sets the paragraph's indentation level. * Not used in this implementation.
        /// </summary>
        public int TextIndentLevel
        {
            get
            {
                return this.textIndentLevel;
            }
            set
            {
                this.textIndentLevel = value;
                this.UpdateTextLayout();
            }
        }

        private double indent;

        /// <summary>
		/// Gets and sets the indentation of the first line of the paragraph in meters.
        /// </summary>
        public double Indent
        {
            // Scaled like LeftMargin, through HorizontalScale.
            get
            {
                return this.indent * this.HorizontalScale;
            }
            set
            {
                this.indent = value;
                this.UpdateTextLayout();
            }
        }

        /// <summary>
        /// Gets and sets paragraph's justification.
        /// </summary>
        public TextAlignType TextAlign
        {
            get
            {
                return (TextAlignType)this.textAlign;
            }
            set
            {
                this.textAlign = (ExtensibleEnum<TextAlignType>)value;
                this.UpdateTextLayout();
            }
        }

        /// <summary>
		/// Gets and sets whether the paragraph is right-to-left (Hebrew or Arabic).
        /// </summary>
        public bool RightToLeft
        {
            get
            {
                return this.rightToLeft;
            }
            set
            {
                this.rightToLeft = value;
                this.UpdateTextLayout();
            }
        }

        #endregion

        #region Public Methods

        /// <summary> 
        /// Sets the properties in this instance to be the same as those
        /// in <paramref name="other"/>.
        /// </summary>
		/// <param name="other">The properties to copy.</param>
        public void MakeSameAs(ITextParagraphProperties other)
        {
            // Copies through other's getters, so scaled values become this instance's raw values:
            // a line space of 0.004 under a scale of 0.5 arrives here as 0.002. Text properties
            // are rebuilt as a new TextRunProperties tied to no run, and no relayout is triggered.
            this.lineSpace = other.LineSpace;
            this.spaceBefore = other.SpaceBefore;
            this.spaceAfter = other.SpaceAfter;
            this.defaultTabSize = other.DefaultTabSize;
            this.textTabStopList = Collections.CollectionHelper.ToArray(other.TextTabStopList);
            
            this.textProperties = new TextRunProperties(other.TextProperties, (IRegularTextRun)null);

            this.leftMargin = other.LeftMargin;
            this.rightMargin = other.RightMargin;
            this.textIndentLevel = other.TextIndentLevel;
            this.indent = other.Indent;
            this.textAlign = (ExtensibleEnum<TextAlignType>)other.TextAlign;
            this.rightToLeft = other.RightToLeft;
            this.lineSpacingScaleFactor = other.LineSpacingScaleFactor;
        }

        /// <summary>
        /// Creates a copy of the current instance.
        /// </summary>
        public ITextParagraphProperties Copy()
        {
            // The copy has no parent, so its getters return unscaled values, which equal the
            // source's scaled ones.
            return new TextParagraphProperties(this, (ITextParagraph)null);
        }

        /// <summary>
        /// Applies only the members that have a value and leaves the rest untouched. Fields are
        /// written directly, so UpdateTextLayout is not called. Text properties, when given, are
        /// rebuilt as a new TextRunProperties tied to no run.
        /// </summary>
        public void SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
            if (paragraphProperties.LineSpace != (double?)null)
            {
                this.lineSpace = paragraphProperties.LineSpace.Value;
            }
            if (paragraphProperties.LineSpacingScaleFactor != (double?)null)
            {
                this.lineSpacingScaleFactor = paragraphProperties.LineSpacingScaleFactor.Value;
            }
            if (paragraphProperties.SpaceBefore != (double?)null)
            {
                this.spaceBefore = paragraphProperties.SpaceBefore.Value;
            }
            if (paragraphProperties.SpaceAfter != (double?)null)
            {
                this.spaceAfter = paragraphProperties.SpaceAfter.Value;
            }
            if (paragraphProperties.DefaultTabSize != (double?)null)
            {
                this.defaultTabSize = paragraphProperties.DefaultTabSize.Value;
            }
            if (paragraphProperties.TextTabStopList != null)
            {
                this.textTabStopList = Collections.CollectionHelper.ToArray(paragraphProperties.TextTabStopList);
            }
            if (paragraphProperties.TextProperties != null)
            {
                this.textProperties = new TextRunProperties(paragraphProperties.TextProperties, (IRegularTextRun)null);
            }
            if (paragraphProperties.LeftMargin != (double?)null)
            {
                this.leftMargin = paragraphProperties.LeftMargin.Value;
            }
            if (paragraphProperties.RightMargin != (double?)null)
            {
                this.rightMargin = paragraphProperties.RightMargin.Value;
            }
            if (paragraphProperties.TextIndentLevel != (int?)null)
            {
                this.textIndentLevel = paragraphProperties.TextIndentLevel.Value;
            }
            if (paragraphProperties.Indent != (double?)null)
            {
                this.indent = paragraphProperties.Indent.Value;
            }
            if (paragraphProperties.TextAlign != (TextAlignType?)null)
            {
                this.textAlign = (ExtensibleEnum<TextAlignType>)paragraphProperties.TextAlign.Value;
            }
            if (paragraphProperties.RightToLeft != (bool?)null)
            {
                this.rightToLeft = paragraphProperties.RightToLeft.Value;
            }

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Vertical lengths are scaled only when the grandparent text fits width and height
        /// isotropically; anisotropic fitting, or a missing parent or grandparent, gives 1.
        /// </summary>
        private double VerticalScale
        {
            get
            {
                double result = 1.0;

                ITextParagraph parent = this.Parent;
                if (parent != null)
                {
                    IText grandParent = parent.Parent;
                    if (grandParent != null && grandParent.TextToFit == BBoxLimits.WidthAndHeightIsotropic)
                    {
                        result = parent.Scale;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Horizontal lengths are scaled under both anisotropic and isotropic fitting, so
        /// anisotropic fitting scales margins and indent but not line spacing.
        /// </summary>
        private double HorizontalScale
        {
            get
            {
                double result = 1.0;

                ITextParagraph parent = this.Parent;
                if (parent != null)
                {
                    IText grandParent = parent.Parent;
                    if (grandParent != null)
                    {
                        if (grandParent.TextToFit == BBoxLimits.WidthAndHeightAnisotropic
                            || grandParent.TextToFit == BBoxLimits.WidthAndHeightIsotropic)
                        {
                            result = parent.Scale;
                        }
                    }
                }

                return result;
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Shared instance returned by both default properties; the legacy branch changes its font
        /// size in place.
        /// </summary>
        private static TextParagraphProperties defaultParagraphProperties;

        /// <summary>
        /// Maps window id to paragraph defaults and is also the lock for the static reads and
        /// writes here.
        /// </summary>
        private static Dictionary<int, ITextParagraphProperties> windowsParagraphProperties;

        /// <summary>
        /// 0 means none selected.
        /// </summary>
        private static int activeWindowId;

        /// <summary>
        /// One-shot flag so the legacy 8-point size is set only once.
        /// </summary>
        private static bool isLegacyFontSizeSet = false;

        #endregion
    }
}
