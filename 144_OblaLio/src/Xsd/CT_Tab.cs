namespace OblaLio.Xsd
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;


    /// <summary>
    /// A ribbon tab (element tab of the ribbon's tabs): tabGroup names the tab group it belongs to, if any.
    /// </summary>
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.ribbon-ui.example/customui")]
    public class CT_Tab : IRibbonItem
    {
        
        private string idField;
        
        private string commandField;
        
        private string tabGroupField;
        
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
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string tabGroup
        {
            get
            {
                return this.tabGroupField;
            }
            set
            {
                this.tabGroupField = value;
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
