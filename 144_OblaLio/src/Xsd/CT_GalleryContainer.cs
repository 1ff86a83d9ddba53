namespace OblaLio.Xsd
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;


    /// <summary>
    /// A gallery of the custom UI XML (element galleryContainer): its items are its children.
    /// </summary>
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.ribbon-ui.example/customui")]
    public class CT_GalleryContainer : IRibbonItem
    {
        
        private string idField;
        
        private string commandField;
        
        private object[] itemsField;
        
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
        [XmlElementAttribute("button", typeof(CT_Button))]
        [XmlElementAttribute("checkBox", typeof(CT_Checkbox))]
        [XmlElementAttribute("label", typeof(CT_Label))]
        [XmlElementAttribute("radioButton", typeof(CT_RadioButton))]
        [XmlElementAttribute("separator", typeof(CT_Separator))]
        [XmlElementAttribute("spacer", typeof(CT_Spacer))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        public string UICommand
        {
            get{ return command; }
        }
        
        public object[] Children
        {
            get { return Items; }
        }

        public string Id
        {
            get{ return id; }
        }
    }
}
