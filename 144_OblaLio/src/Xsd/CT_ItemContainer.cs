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
    public class CT_ItemContainer : IRibbonItem{
        
        private object[] itemsField;
        
        private int itemSpacingField;
        
        private bool itemSpacingFieldSpecified;
        
        private ST_VerticalAlignment verticalAlignField;
        
        private bool verticalAlignFieldSpecified;
        
        private ST_HorizontalAlignment horizontalAlignField;
        
        private bool horizontalAlignFieldSpecified;
        
        private bool isGroupField;
        
        private bool isGroupFieldSpecified;
        
        private ST_Orientation layoutOrientationField;
        
        private bool layoutOrientationFieldSpecified;
        
        private string idField;
        
        private bool resizeItemsToFitField;
        
        private bool resizeItemsToFitFieldSpecified;
        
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
        public ST_HorizontalAlignment horizontalAlign
        {
            get
            {
                return this.horizontalAlignField;
            }
            set
            {
                this.horizontalAlignField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool horizontalAlignSpecified
        {
            get
            {
                return this.horizontalAlignFieldSpecified;
            }
            set
            {
                this.horizontalAlignFieldSpecified = value;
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
        public bool resizeItemsToFit
        {
            get
            {
                return this.resizeItemsToFitField;
            }
            set
            {
                this.resizeItemsToFitField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool resizeItemsToFitSpecified
        {
            get
            {
                return this.resizeItemsToFitFieldSpecified;
            }
            set
            {
                this.resizeItemsToFitFieldSpecified = value;
            }
        }

        public string UICommand
        {
            get{ return null; }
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
