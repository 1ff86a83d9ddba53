using System;
using System.Drawing;
using System.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// The colour and line style of one layer of an unfolded sheet metal part as it is exported
    /// (bend lines up or down, forms, bend text, dimensions, markers). Kept in the sheet metal
    /// settings, so it is read and written as XML.
    /// </summary>
    public class SheetMetalUnfoldedLayerSetting
    {
        private Color color;

        [XmlIgnore]
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        [XmlElement("Color")]
        public string ColorString
        {
            get { return StringHelper.ConvertToInvariantString(color); }
            set
            {
                if (string.IsNullOrEmpty(value))
                    return;

                try
                {
                    color = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
            }
        }

        public SystemLineStyleId.SystemLineStyleType LineStyleType { get; set; }
    }
}
