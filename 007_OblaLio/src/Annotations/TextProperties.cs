/*
 * Holds paragraph-level layout settings for a text object: spacing before and after, left and
 * right margins, border color, flagnote, circular-text settings, stacking and a hyperlink, plus
 * two flags fixed when the object is built. Most setters clamp or normalise the value and then
 * call UpdateTextLayout. Spacing and margins are stored unscaled. On read they are multiplied by
 * the scale of the parent's first paragraph when the parent fits its text to its box.
 * Serialization writes named values and records TextProperties_v1 as the type to read back into;
 * SetObjectData copies that type's fields in.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Defines the properties for running RunProperties.
    /// </summary>
    [Serializable]
    public class TextProperties : TextBaseChild, ISerializable, ITextProperties, IRowTextBaseChild
    {
        private ITextProperties ITextProperties { get { return this; } }

        public TextProperties()
        {
        }

        public TextProperties(IText parent)
            : base(parent)
        {
        }

        /// <summary>
        /// SingleLine and UniformFontSize have no setters. They are fixed here, in the copy
        /// constructor or in SetObjectData.
        /// </summary>
        public TextProperties(IText parent, bool singleLine, bool uniformFontSize)
            : base(parent)
        {
            this.singleLine = singleLine;
            this.uniformFontSize = uniformFontSize;
        }

        /// <summary>
        /// The other object must be a TextProperties, because the base call casts it and throws
        /// InvalidCastException otherwise. SingleLine is kept only when preserveSingleLine is true.
        /// </summary>
        public TextProperties(ITextProperties other, IText parent, bool preserveSingleLine)
            : base((TextProperties)other, parent)
        {
            // Copies through the public getters, so spacing and margins arrive already multiplied
            // by the source's scale factors.
            this.spaceBefore = other.SpaceBefore;
            this.spaceAfter = other.SpaceAfter;
            this.leftMargin = other.LeftMargin;
            this.rightMargin = other.RightMargin;
            this.borderLineColor = other.BorderLineColor;
            this.flagnote = other.Flagnote != null ? other.Flagnote.Clone() : null;
            this.singleLine = preserveSingleLine ? other.SingleLine : false;
            this.uniformFontSize = other.UniformFontSize;
            // The source's getter may return its top text's settings. Those are copied into a new
            // instance so the two texts do not share one object, and the sentinel is stored as
            // null.
            this.circularTextProperties = other.CircularTextProperties != OblaLio.Annotations.CircularTextProperties.NotCircular ? new CircularTextProperties(other.CircularTextProperties) : null;
            this.stacked = other.Stacked;
            this.hyperlink = other.Hyperlink;
        }

        internal void SetParent(IText parent)
        {
            base.Parent = parent;
        }

        /// <summary>
        /// Does not read the proxy. The fields keep their defaults until SetObjectData copies
        /// values in.
        /// </summary>
        protected internal TextProperties(IDeserializationProxy proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("spaceBefore", this.spaceBefore);
            info.AddValue("spaceAfter", this.spaceAfter);
            info.AddValue("leftMargin", this.leftMargin);
            info.AddValue("rightMargin", this.rightMargin);
            info.AddValue("borderLineColor", this.borderLineColor);
            info.AddValue("flagnote", this.flagnote);
            // False flags and a blank hyperlink are not written, so they appear in the stream only
            // when they are set.
            if (this.singleLine)
            {
                info.AddValue("singleLine", this.singleLine);
            }
            if (this.uniformFontSize)
            {
                info.AddValue("uniformFontSize", this.uniformFontSize);
            }
            info.AddValue("circularTextProperties", this.circularTextProperties);
            if (this.stacked)
            {
                info.AddValue("stacked", this.stacked);
            }
            if (!string.IsNullOrWhiteSpace(hyperlink))
            {
                info.AddValue("hyperlink", this.hyperlink);
            }
            // Names TextProperties_v1 as the type to deserialize into, which is the type
            // SetObjectData reads from.
            DeserializationProxy.SetType(info, typeof(TextProperties_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.TextProperties_v1 data)
        {
            this.spaceBefore = data.spaceBefore;
            this.spaceAfter = data.spaceAfter;
            this.leftMargin = data.leftMargin;
            this.rightMargin = data.rightMargin;
            this.borderLineColor = data.borderLineColor;
            this.flagnote = data.flagnote;
            this.singleLine = data.singleLine;
            this.uniformFontSize = data.uniformFontSize;
            this.circularTextProperties = data.circularTextProperties;
            this.stacked = data.stacked;
            this.hyperlink = data.hyperlink;
        }

        public IText Parent
        {
            get { return base.Parent as IText; }
        }


        private double spaceBefore;

        public double SpaceBefore
        {
            // The getter scales, but the setter stores the raw value with negatives clamped to 0.
            // With an isotropic fit and Paragraphs[0].Scale of 0.5, setting 4 reads back as 2, and
            // setting -3 stores 0.
            get { return this.spaceBefore * VerticalScale; }
            set
            {
                this.spaceBefore = value < 0 ? 0 : value;
                this.UpdateTextLayout();
            }
        }


        private double spaceAfter;

        public double SpaceAfter
        {
            get { return this.spaceAfter * VerticalScale; }
            set
            {
                this.spaceAfter = value < 0 ? 0 : value;
                this.UpdateTextLayout();
            }
        }


        private double leftMargin;

        public double LeftMargin
        {
            // Margins use HorizontalScale, which applies to anisotropic fits as well as isotropic
            // ones.
            get { return this.leftMargin * HorizontalScale; }
            set
            {
                this.leftMargin = value < 0 ? 0 : value;
                this.UpdateTextLayout();
            }
        }


        private double rightMargin;

        public double RightMargin
        {
            get { return this.rightMargin * HorizontalScale; }
            set
            {
                this.rightMargin = value < 0 ? 0 : value;
                this.UpdateTextLayout();
            }
        }


        private Color? borderLineColor;

        public Color? BorderLineColor
        {
            get { return this.borderLineColor; }
            set
            {
                bool rebuild = false;
                // Color.Empty is turned into black. The layout is rebuilt only when the border
                // switches on or off: null to red triggers it, while red to blue only stores the
                // color.
                if (value != null && value.Value == Color.Empty)
                {
                    value = System.Drawing.Color.Black;
                }
                if (this.borderLineColor != null && value == null ||
                    this.borderLineColor == null && value != null)
                {
                    rebuild = true;
                }
                this.borderLineColor = value;
                if (rebuild)
                {
                    this.UpdateTextLayout();
                }
            }
        }


        private IFlagnote flagnote;

        public IFlagnote Flagnote
        {
            get { return this.flagnote; }
            set
            {
                this.flagnote = value;
                this.UpdateTextLayout();
            }
        }


        private bool singleLine;

        public bool SingleLine
        {
            get { return this.singleLine; }
        }


        private bool uniformFontSize;

        public bool UniformFontSize
        {
            get { return this.uniformFontSize; }
        }

        private ICircularTextProperties circularTextProperties;

        public ICircularTextProperties CircularTextProperties
        {
            get 
            {
                // A text that is not the top one defers to the top text's circular settings. A
                // stored null reads as the NotCircular sentinel, so this getter does not return
                // null for its own settings.
                IText topText = this.GetTopText();
                if (topText != null && topText.Properties != this)
                {
                    return topText.Properties.CircularTextProperties;
                }
                if (this.circularTextProperties == null)
                {
                    return OblaLio.Annotations.CircularTextProperties.NotCircular;
                }
                else
                {
                    return this.circularTextProperties;
                }
            }
            set
            {
                // The sentinel is stored as null, which lets the getter return it and the copy
                // constructor skip it.
                if (value == OblaLio.Annotations.CircularTextProperties.NotCircular)
                {
                    this.circularTextProperties = null;
                }
                else
                {
                    this.circularTextProperties = value;
                }
                UpdateTextLayout();
            }
        }

        private bool stacked;

        public bool Stacked
        {
            get { return this.stacked; }
            set
            {
                // Layout is updated only when the flag actually changes.
                if (this.stacked != value)
                {
                    this.stacked = value;
                    UpdateTextLayout();
                }
            }
        }

        /// <summary>
        /// The layout flags that make the text's form, for the debug trace.
        /// </summary>
        public string FormLabel
        {
            get { return "SingleLine=" + SingleLine + " UniformFontSize=" + UniformFontSize + " Stacked=" + Stacked + " Circular=" + (CircularTextProperties != null); }
        }

        private string hyperlink = string.Empty;

        public string Hyperlink
        {
            get { return hyperlink; }
            set
            {
                // Null, empty and whitespace-only links are all turned into an empty string, which
                // GetObjectData then leaves out.
                if (string.IsNullOrWhiteSpace(value))
                {
                    hyperlink = string.Empty;
                    return;
                }
                hyperlink = value;
            }
        }

        /// <summary>
        /// Vertical scale is applied only in anisotropic or isotropic graphics.
        /// </summary>
        private double VerticalScale
        {
            get
            {
                double scale = 1;

                var mtext = Parent;
                if (mtext != null)
                {
                    // Needs at least one paragraph when the parent fits isotropically, because the
                    // scale comes from Paragraphs[0].
                    if (mtext.TextToFit == BBoxLimits.WidthAndHeightIsotropic)
                    {
                        scale = mtext.Paragraphs[0].Scale;
                    }
                }
                return scale;
            }
        }

        /// <summary>
        /// Horizontal scale is applied only in anisotropic or isotropic graphics.
        /// </summary>
        private double HorizontalScale
        {
            get
            {
                double scale = 1;
                {
                    var mtext = Parent;
                    if (mtext != null)
                    {
                        // Horizontal scale applies to both anisotropic and isotropic fits, but
                        // vertical scale only to isotropic. With an anisotropic fit and a scale of
                        // 0.8, a stored left margin of 10 reads as 8, while SpaceBefore stays
                        // unscaled.
                        if (mtext.TextToFit == BBoxLimits.WidthAndHeightAnisotropic ||
                            mtext.TextToFit == BBoxLimits.WidthAndHeightIsotropic)
                        {
                            scale = mtext.Paragraphs[0].Scale;
                        }
                    }
                }
                return scale;
            }
        }

    }
}
