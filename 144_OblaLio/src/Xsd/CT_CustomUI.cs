namespace OblaLio.Xsd
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.ribbon-ui.example/customui")]
    [XmlRootAttribute("customUI", Namespace="http://schemas.ribbon-ui.example/customui", IsNullable=false)]
    public class CT_CustomUI
    {
        
        private object itemField;
        
        /// <remarks/>
        [XmlElementAttribute("panel", typeof(CT_Panel))]
        [XmlElementAttribute("miniToolbar", typeof(CT_MiniToolbar))]
        [XmlElementAttribute("ribbon", typeof(CT_Ribbon))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }
}
