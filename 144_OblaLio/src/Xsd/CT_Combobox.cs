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
    public class CT_Combobox : IRibbonItem
    {
        
        private CT_ComboboxItem[] itemField;
        
        private string idField;
        
        private int widthField;
        
        private bool widthFieldSpecified;
        
        private int itemHeightField;
        
        private bool itemHeightFieldSpecified;
        
        private string commandField;
        
        private ST_ComboboxType typeField;
        
        private bool typeFieldSpecified;
        
        private bool textEditableField;
        
        private bool textEditableFieldSpecified;
        
        /// <remarks/>
        [XmlElementAttribute("item")]
        public CT_ComboboxItem[] item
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
        public int width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool widthSpecified
        {
            get
            {
                return this.widthFieldSpecified;
            }
            set
            {
                this.widthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public int itemHeight
        {
            get
            {
                return this.itemHeightField;
            }
            set
            {
                this.itemHeightField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool itemHeightSpecified
        {
            get
            {
                return this.itemHeightFieldSpecified;
            }
            set
            {
                this.itemHeightFieldSpecified = value;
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
        public ST_ComboboxType type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool typeSpecified
        {
            get
            {
                return this.typeFieldSpecified;
            }
            set
            {
                this.typeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool textEditable
        {
            get
            {
                return this.textEditableField;
            }
            set
            {
                this.textEditableField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool textEditableSpecified
        {
            get
            {
                return this.textEditableFieldSpecified;
            }
            set
            {
                this.textEditableFieldSpecified = value;
            }
        }

        public string UICommand
        {
            get{ return command;}
        }
        
        public object[] Children
        {
            get{ return null; }
        }

        public string Id
        {
            get{ return null; }
                
        }
    }
}
