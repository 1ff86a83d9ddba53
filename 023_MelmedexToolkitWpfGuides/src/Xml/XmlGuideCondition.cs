using System;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    /// <summary>
    /// Represents a condition.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "Melmedex.Toolkit.Wpf.Guides.Xml")]
    public partial class XmlGuideCondition : IMelmedexControlGuideCondition
    {
        private string propertyField;

        private string isEqualToField;

        [System.Xml.Serialization.XmlAttribute]
        public string Property
        {
            get
            {
                return propertyField;
            }
            set
            {
                propertyField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string IsEqualTo
        {
            get
            {
                return isEqualToField;
            }
            set
            {
                isEqualToField = value;
            }
        }
    }
}
