namespace OblaLio.Xsd
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;


    /// <summary>
    /// A group of ribbon tabs (element tabGroup of the ribbon's tabGroups): its command gives the text, visibility and enabled state of its member tabs.
    /// </summary>
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.ribbon-ui.example/customui")]
    public class CT_TabGroup : IRibbonItem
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
