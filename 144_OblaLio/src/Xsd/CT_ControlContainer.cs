namespace OblaLio.Xsd
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;


    /// <summary>
    /// A container of a hosted control in the custom UI XML (element controlContainer): the command names the control.
    /// </summary>
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.ribbon-ui.example/customui")]
    public class CT_ControlContainer : IRibbonItem
    {
        
        private string idField;
        
        private string commandField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string command
        {
            get
            {
                return this.commandField;
            }
            set
            {
                this.commandField = value;
            }
        }

        public string UICommand
        {
            get{ return command; }
        }
        
        public object[] Children
        {
            get { return null; }
        }

        public string Id
        {
            get{ return id; }
        }
    }
}
