namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="Melmedex.Toolkit.Wpf.Guides.Xml")]
    public class XmlGuideRelation
    {
        
        private string controlKeyField;

        [XmlAttribute()]
        public string ControlKey
        {
            get
            {
                return this.controlKeyField;
            }
            set
            {
                this.controlKeyField = value;
            }
        }
    }
}
