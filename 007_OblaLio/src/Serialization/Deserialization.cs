/*
 * Proxy classes carry serialized data for annotation leader points and for text objects (text
 * bases, paragraphs, runs and their properties) between a SerializationInfo and the real objects.
 * Each proxy's Deserialize reads named values into its internal fields through the inherited
 * GetValue. GetRealObject builds the real object once by passing the proxy to that type's
 * constructor and caches it. SetObjectData casts the target and hands the proxy to the target's
 * own SetObjectData so it can copy the fields. Deserialize therefore has to run before
 * SetObjectData or the constructor see the proxy, or they will find only default field values.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    /// <summary>
    /// Proxy for shoulder leader point data; its single field is read here but applied by the
    /// target's SetObjectData.
    /// </summary>
    internal class ShoulderLeaderPointDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Nullable, so the proxy can carry "no offset" as null rather than as a number.
        /// </summary>
        internal double? offsetFromOuterPoint;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<double?>(info, "offsetFromOuterPoint", out offsetFromOuterPoint);
        }

        /// <summary>
        /// The cast throws InvalidCastException if obj is not a ShoulderLeaderPointDef or a type
        /// derived from it.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((ShoulderLeaderPointDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// No instance is built here; the method always throws, so this proxy only supplies data to
        /// an object that already exists through SetObjectData.
        /// </summary>
        public object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
    }

    /// <summary>
    /// Proxy for start shoulder leader points; it reads no fields of its own, and its role is to
    /// build the real object and call that object's SetObjectData.
    /// </summary>
    internal class StartShoulderLeaderPointDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Empty because this type stores no values under its own names in the SerializationInfo.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((StartShoulderLeaderPointDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Cache of the object built by GetRealObject; null until the first call.
        /// </summary>
        private StartShoulderLeaderPointDef realObject;
        /// <summary>
        /// Creates the object on the first call and returns the same instance on every later call,
        /// so every caller of this proxy gets one shared object.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject is null)
            {
                realObject = new StartShoulderLeaderPointDef(this);
            }
            return realObject;
        }
    }

    /// <summary>
    /// Proxy for end shoulder leader points; it works like the start proxy above, reading no fields
    /// and building and caching the real object.
    /// </summary>
    internal class EndShoulderLeaderPointDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((EndShoulderLeaderPointDef)obj).SetObjectData(this);
        }

        private EndShoulderLeaderPointDef realObject;
        public object GetRealObject()
        {
            if (realObject is null)
            {
                realObject = new EndShoulderLeaderPointDef(this);
            }
            return realObject;
        }
    }

    /// <summary>
    /// Proxy for terminal leader point data: attachment direction, terminator style and optional
    /// size overrides.
    /// </summary>
    internal class TerminalLeaderPointDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        internal ExtensibleEnum<AttachmentDirection> directionChoice;
        internal LeaderTerminatorStyle style;
        /// <summary>
        /// The three overrides are nullable, so null carries "no override" apart from any numeric
        /// value.
        /// </summary>
        internal double? arrowOverrideLength;
        internal double? arrowOverrideWidth;
        internal double? terminatorOverrideSize;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // The generic type of GetValue is inferred from each out field, so every read is typed
            // to the field it fills.
            GetValue(info, "directionChoice", out directionChoice);
            GetValue(info, "style", out style);

            GetValue(info, "arrowOverrideLength", out arrowOverrideLength);
            GetValue(info, "arrowOverrideWidth", out arrowOverrideWidth);

            GetValue(info, "terminatorOverrideSize", out terminatorOverrideSize);
        }

        public void SetObjectData(object obj)
        {
            ((TerminalLeaderPointDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Always throws, like the shoulder proxy, so data reaches an existing
        /// TerminalLeaderPointDef only through SetObjectData.
        /// </summary>
        public object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
    }

    /// <summary>
    /// Proxy for TextBaseChild; no fields are read, and GetRealObject passes the proxy to the
    /// TextBaseChild constructor.
    /// </summary>
    internal class TextBaseChild_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((TextBaseChild)obj).SetObjectData(this);
        }

        private TextBaseChild realObject;
        public object GetRealObject()
        {
            if (realObject is null)
            {
                realObject = new TextBaseChild(this);
            }
            return realObject;
        }
    }

    /// <summary>
    /// Proxy for a text base placed by an origin point with a width and a height.
    /// </summary>
    internal class TextBase_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        internal Point3D origin;
        internal double width;
        internal double height;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // Origin, width and height are read separately; no check here relates the size to the
            // origin or limits its range.
            GetValue(info, "origin", out origin);
            GetValue(info, "width", out width);
            GetValue(info, "height", out height);
        }

        public void SetObjectData(object obj)
        {
            ((TextBase)obj).SetObjectData(this);
        }

        private TextBase realObject;
        public object GetRealObject()
        {
            if (realObject is null)
            {
                realObject = new TextBase(this);
            }
            return realObject;
        }
    }

    /// <summary>
    /// Proxy for a text object: which bounding box limits the text is fitted to, its paragraphs and
    /// its text properties.
    /// </summary>
    internal class Text_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        internal ExtensibleEnum<BBoxLimits> textToFit;
        /// <summary>
        /// Paragraphs arrive as an array of interface references, so each entry can be any
        /// ITextParagraph implementation stored in the data.
        /// </summary>
        internal ITextParagraph[] paragraph_Values;
        internal TextProperties properties;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "textToFit", out textToFit);
            // The paragraph array is taken as read; no null or empty check is made before it
            // reaches Text.
            GetValue(info, "paragraph_Values", out paragraph_Values);
            GetValue(info, "properties", out properties);
        }

        public void SetObjectData(object obj)
        {
            ((Text)obj).SetObjectData(this);
        }

        private Text realObject;
        public object GetRealObject()
        {
            if (realObject is null)
            {
                realObject = new Text(this);
            }
            return realObject;
        }
    }

    /// <summary>
    /// Proxy for one paragraph: an ordered array of runs plus the paragraph's properties.
    /// </summary>
    internal class TextParagraph_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        internal ITextRun[] run_Values;
        internal TextParagraphProperties properties;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "run_Values", out run_Values);
            GetValue(info, "properties", out properties);
        }

        public void SetObjectData(object obj)
        {
            ((TextParagraph)obj).SetObjectData(this);
        }

        private TextParagraph realObject;
        public object GetRealObject()
        {
            if (realObject is null)
            {
                realObject = new TextParagraph(this);
            }
            return realObject;
        }
    }

    /// <summary>
    /// Proxy for paragraph layout values such as spacing, tab stops, margins, indent, alignment,
    /// direction and line spacing scale.
    /// </summary>
    internal class TextParagraphProperties_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        internal double lineSpace;
        internal double spaceBefore;
        internal double spaceAfter;
        internal double defaultTabSize;
        /// <summary>
        /// Tab stop positions come as a plain double array, in the order they were stored.
        /// </summary>
        internal double[] textTabStop_Values;
        /// <summary>
        /// Default run formatting for the paragraph, read as a nested TextRunProperties value.
        /// </summary>
        internal TextRunProperties textProperties;
        internal double leftMargin;
        internal double rightMargin;
        internal int textIndentLevel;
        internal double indent;
        internal ExtensibleEnum<TextAlignType> textAlign;
        internal bool rightToLeft;
        internal double lineSpacingScaleFactor;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // Each name passed to GetValue must match the name written on save, or that field is
            // not filled from the data.
            GetValue(info, "lineSpace", out lineSpace);
            GetValue(info, "spaceBefore", out spaceBefore);
            GetValue(info, "spaceAfter", out spaceAfter);
            GetValue(info, "defaultTabSize", out defaultTabSize);
            GetValue(info, "textTabStop_Values", out textTabStop_Values);
            GetValue(info, "textProperties", out textProperties);
            GetValue(info, "leftMargin", out leftMargin);
            GetValue(info, "rightMargin", out rightMargin);
            GetValue(info, "textIndentLevel", out textIndentLevel);
            GetValue(info, "indent", out indent);
            GetValue(info, "textAlign", out textAlign);
            GetValue(info, "rightToLeft", out rightToLeft);
            GetValue(info, "lineSpacingScaleFactor", out lineSpacingScaleFactor);
        }

        public void SetObjectData(object obj)
        {
            ((TextParagraphProperties)obj).SetObjectData(this);
        }

        private TextParagraphProperties realObject;
        public object GetRealObject()
        {
            if (realObject is null)
            {
                realObject = new TextParagraphProperties(this);
            }
            return realObject;
        }
    }

    /// <summary>
    /// Proxy for a run that holds a text reference together with local text and the font properties
    /// for that local text.
    /// </summary>
    internal class ReferenceTextRun_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// The local text is a whole nested Text object, so reading it can start the proxy chain
        /// for Text and its paragraphs again.
        /// </summary>
        internal Text localText;
        internal ITextReference textReference;
        internal IFontProperties localTextFontProperties;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "localText", out localText);
            GetValue(info, "textReference", out textReference);
            GetValue(info, "localTextFontProperties", out localTextFontProperties);
        }

        public void SetObjectData(object obj)
        {
            ((ReferenceTextRun)obj).SetObjectData(this);
        }

        private ReferenceTextRun realObject;
        public object GetRealObject()
        {
            if (realObject is null)
            {
                realObject = new ReferenceTextRun(this);
            }
            return realObject;
        }
    }

    /// <summary>
    /// Proxy for a line break run; its only value is the permanent flag.
    /// </summary>
    internal class LineBreakTextRun_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        internal bool permanent;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "permanent", out permanent);
        }

        public void SetObjectData(object obj)
        {
            ((LineBreakTextRun)obj).SetObjectData(this);
        }

        private LineBreakTextRun realObject;
        public object GetRealObject()
        {
            if (realObject is null)
            {
                realObject = new LineBreakTextRun(this);
            }
            return realObject;
        }
    }

    /// <summary>
    /// Proxy for a plain run of text with its metrics (ascent, descent, line gap, horizontal
    /// increment), formatting and string.
    /// </summary>
    internal class RegularTextRun_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        internal double ascent;
        internal double descent;
        internal double lineGap;
        internal double inc_x;
        internal TextRunProperties properties;
        internal string text;
        /// <summary>
        /// The four offset fields below are marked obsolete for XML by the release named in the
        /// attribute argument, yet Deserialize still reads them, so data that holds them is still
        /// taken in.
        /// </summary>
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release10)]
        internal ExtensibleEnum<RunOffsetUnits> verticalOffsetUnits;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release10)]
        internal ExtensibleEnum<RunOffsetUnits> horizontalOffsetUnits;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release10)]
        internal double verticalOffset;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release10)]
        internal double horizontalOffset;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // Fields are read in the same order as they are declared; each read looks its value up
            // by name.
            GetValue(info, "ascent", out ascent);
            GetValue(info, "descent", out descent);
            GetValue(info, "lineGap", out lineGap);
            GetValue(info, "inc_x", out inc_x);
            GetValue(info, "properties", out properties);
            GetValue(info, "text", out text);
            GetValue(info, "verticalOffsetUnits", out verticalOffsetUnits);
            GetValue(info, "horizontalOffsetUnits", out horizontalOffsetUnits);
            GetValue(info, "verticalOffset", out verticalOffset);
            GetValue(info, "horizontalOffset", out horizontalOffset);
        }

        public void SetObjectData(object obj)
        {
            ((RegularTextRun)obj).SetObjectData(this);
        }

        private RegularTextRun realObject;
        public object GetRealObject()
        {
            if (realObject is null)
            {
                realObject = new RegularTextRun(this);
            }
            return realObject;
        }
    }

    /// <summary>
    /// Proxy for run formatting: optional color, font name and size, width factor, style flags,
    /// offsets with their units, and optional character spacing.
    /// </summary>
    internal class TextRunProperties_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Nullable Color, so a run can carry no color of its own instead of a fixed one.
        /// </summary>
        internal Color? color;
        internal string fontName;
        internal double fontSize;
        internal double widthFactor;
        internal bool bold;
        internal bool italic;
        internal bool underline;
        internal bool strikethrough;
        internal ExtensibleEnum<RunOffsetUnits> verticalOffsetUnits;
        internal ExtensibleEnum<RunOffsetUnits> horizontalOffsetUnits;
        internal double verticalOffset;
        internal double horizontalOffset;
        internal double? characterSpace;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "color", out color);
            GetValue(info, "fontName", out fontName);
            GetValue(info, "fontSize", out fontSize);
            GetValue(info, "widthFactor", out widthFactor);
            // A width factor that Accuracy.EqualDoubles counts as equal to 0.0 is replaced by 1.0,
            // so text never reaches the real object with a zero width scale. For example, a stored
            // 0.0 becomes 1.0, while a stored 0.8 stays 0.8.
            if (Accuracy.EqualDoubles(widthFactor, 0.0))
            {
                widthFactor = 1.0;
            }
            GetValue(info, "bold", out bold);
            GetValue(info, "italic", out italic);
            GetValue(info, "underline", out underline);
            GetValue(info, "strikethrough", out strikethrough);
            GetValue(info, "verticalOffsetUnits", out verticalOffsetUnits);
            GetValue(info, "horizontalOffsetUnits", out horizontalOffsetUnits);
            GetValue(info, "verticalOffset", out verticalOffset);
            GetValue(info, "horizontalOffset", out horizontalOffset);
            // Nullable, so an absent character spacing stays null rather than becoming a number.
            GetValue(info, "characterSpace", out characterSpace);
        }

        public void SetObjectData(object obj)
        {
            ((TextRunProperties)obj).SetObjectData(this);
        }

        private TextRunProperties realObject;
        /// <summary>
        /// Returns one cached TextRunProperties per proxy, built from the fields read above,
        /// including the adjusted width factor.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject is null)
            {
                realObject = new TextRunProperties(this);
            }
            return realObject;
        }
    }
}
