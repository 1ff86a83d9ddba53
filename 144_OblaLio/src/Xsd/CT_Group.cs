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
    public class CT_Group : IRibbonItem
    {
        
        private object[] itemsField;
        
        private string idField;
        
        private string labelField;
        
        private ST_Orientation layoutOrientationField;
        
        private bool layoutOrientationFieldSpecified;
        
        private int itemSpacingField;
        
        private bool itemSpacingFieldSpecified;

        private string commandField;

        private bool showOptionsButtonField;
        
        private bool showOptionsButtonFieldSpecified;
        
        private ST_VerticalAlignment verticalAlignField;
        
        private bool verticalAlignFieldSpecified;
        
        private string insertBeforeField;
        
        /// <remarks/>
        [XmlElementAttribute("button", typeof(CT_Button))]
        [XmlElementAttribute("checkBox", typeof(CT_Checkbox))]
        [XmlElementAttribute("comboBox", typeof(CT_Combobox))]
        [XmlElementAttribute("container", typeof(CT_ItemContainer))]
        [XmlElementAttribute("galleryContainer", typeof(CT_GalleryContainer))]
        [XmlElementAttribute("label", typeof(CT_Label))]
        [XmlElementAttribute("radioButton", typeof(CT_RadioButton))]
        [XmlElementAttribute("separator", typeof(CT_Separator))]
        [XmlElementAttribute("slider", typeof(CT_Slider))]
        [XmlElementAttribute("spacer", typeof(CT_Spacer))]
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
        public ST_Orientation layoutOrientation
        {
            get
            {
                return this.layoutOrientationField;
            }
            set
            {
                this.layoutOrientationField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool layoutOrientationSpecified
        {
            get
            {
                return this.layoutOrientationFieldSpecified;
            }
            set
            {
                this.layoutOrientationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public int itemSpacing
        {
            get
            {
                return this.itemSpacingField;
            }
            set
            {
                this.itemSpacingField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool itemSpacingSpecified
        {
            get
            {
                return this.itemSpacingFieldSpecified;
            }
            set
            {
                this.itemSpacingFieldSpecified = value;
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
        public bool showOptionsButton
        {
            get
            {
                return this.showOptionsButtonField;
            }
            set
            {
                this.showOptionsButtonField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool showOptionsButtonSpecified
        {
            get
            {
                return this.showOptionsButtonFieldSpecified;
            }
            set
            {
                this.showOptionsButtonFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public ST_VerticalAlignment verticalAlign
        {
            get
            {
                return this.verticalAlignField;
            }
            set
            {
                this.verticalAlignField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool verticalAlignSpecified
        {
            get
            {
                return this.verticalAlignFieldSpecified;
            }
            set
            {
                this.verticalAlignFieldSpecified = value;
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

        public string UICommand
        {
            get{ return command; }
        }

        public object[] Children
        {
            get{ return Items; }
        }

        public string Id
        {
            get{ return id; }
        }
    }
}
