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
    public class CT_Button : IRibbonItem
    {
        
        private object[] itemsField;
        
        private string idField;
        
        private ST_Style styleField;
        
        private bool styleFieldSpecified;
        
        private ST_Size sizeField;
        
        private bool sizeFieldSpecified;
        
        private string commandField;
        
        private string commandAttributesField;
        
        private ST_Position positionField;
        
        private bool positionFieldSpecified;
        
        private string labelField;
        
        private bool isGroupField;
        
        private bool isGroupFieldSpecified;
        
        private bool wordWrapField;
        
        private bool wordWrapFieldSpecified;
        
        private bool autoExpandOnClickField;
        
        private bool autoExpandOnClickFieldSpecified;
        
        private string insertBeforeField;
        
        private string maximumLengthField;        
        /// <remarks/>
        [XmlElementAttribute("button", typeof(CT_Button))]
        [XmlElementAttribute("checkBox", typeof(CT_Checkbox))]
        [XmlElementAttribute("comboBox", typeof(CT_Combobox))]
        [XmlElementAttribute("container", typeof(CT_ItemContainer))]
        [XmlElementAttribute("controlContainer", typeof(CT_ControlContainer))]
        [XmlElementAttribute("label", typeof(CT_Label))]
        [XmlElementAttribute("radioButton", typeof(CT_RadioButton))]
        [XmlElementAttribute("slider", typeof(CT_Slider))]
        [XmlElementAttribute("spinBox", typeof(CT_SpinBox))]
        [XmlElementAttribute("textBox", typeof(CT_Textbox))]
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
        public ST_Style style
        {
            get
            {
                return this.styleField;
            }
            set
            {
                this.styleField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool styleSpecified
        {
            get
            {
                return this.styleFieldSpecified;
            }
            set
            {
                this.styleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public ST_Size size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool sizeSpecified
        {
            get
            {
                return this.sizeFieldSpecified;
            }
            set
            {
                this.sizeFieldSpecified = value;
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
        public string commandAttributes
        {
            get
            {
                return this.commandAttributesField;
            }
            set
            {
                this.commandAttributesField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public ST_Position position
        {
            get
            {
                return this.positionField;
            }
            set
            {
                this.positionField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool positionSpecified
        {
            get
            {
                return this.positionFieldSpecified;
            }
            set
            {
                this.positionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string label
        {
            get
            {
                return this.labelField;
            }
            set
            {
                this.labelField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool isGroup
        {
            get
            {
                return this.isGroupField;
            }
            set
            {
                this.isGroupField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool isGroupSpecified
        {
            get
            {
                return this.isGroupFieldSpecified;
            }
            set
            {
                this.isGroupFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool wordWrap
        {
            get
            {
                return this.wordWrapField;
            }
            set
            {
                this.wordWrapField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool wordWrapSpecified
        {
            get
            {
                return this.wordWrapFieldSpecified;
            }
            set
            {
                this.wordWrapFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool autoExpandOnClick
        {
            get
            {
                return this.autoExpandOnClickField;
            }
            set
            {
                this.autoExpandOnClickField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool autoExpandOnClickSpecified
        {
            get
            {
                return this.autoExpandOnClickFieldSpecified;
            }
            set
            {
                this.autoExpandOnClickFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string insertBefore
        {
            get
            {
                return this.insertBeforeField;
            }
            set
            {
                this.insertBeforeField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string maximumLength
        {
            get
            {
                return this.maximumLengthField;
            }
            set
            {
                this.maximumLengthField = value;
            }
        }

        public string UICommand
        {
            get{ return command; }
        }

        public object[] Children
        {
            get{ return Items;}
        }

        public string Id
        {
            get{ return id; }
        }
    }
}
