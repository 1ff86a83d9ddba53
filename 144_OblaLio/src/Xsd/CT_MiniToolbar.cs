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
    public class CT_MiniToolbar
    {
        
        private object[] itemsField;
        
        private ST_Orientation layoutOrientationField;
        
        private bool layoutOrientationFieldSpecified;
        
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
    }
}
