using System;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    /// <summary>
    /// Represents an annotation.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "Melmedex.Toolkit.Wpf.Guides.Xml")]
    public partial class XmlGuideAnnotation : XmlGuideOutlineBase
    {
        private object[] itemsField;

        private XmlGuideTextPosition textPositionField;

        [System.Xml.Serialization.XmlElement("Gif", typeof(XmlGuideGif))]
        [System.Xml.Serialization.XmlElement("Heading", typeof(XmlGuideHeading))]
        [System.Xml.Serialization.XmlElement("Hint", typeof(XmlGuideHint))]
        [System.Xml.Serialization.XmlElement("Image", typeof(XmlGuideImage))]
        [System.Xml.Serialization.XmlElement("Link", typeof(XmlGuideLink))]
        [System.Xml.Serialization.XmlElement("Markdown", typeof(XmlGuideMarkdown))]
        [System.Xml.Serialization.XmlElement("Paragraph", typeof(XmlGuideParagraph))]
        [System.Xml.Serialization.XmlElement("Requirement", typeof(XmlGuideCondition))]
        [System.Xml.Serialization.XmlElement("Text", typeof(XmlGuideText))]
        public object[] Items
        {
            get
            {
                return itemsField;
            }
            set
            {
                itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public XmlGuideTextPosition TextPosition
        {
            get
            {
                return textPositionField;
            }
            set
            {
                textPositionField = value;
            }
        }
    }
}
