namespace OblaLio.Xsd
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;


    /// <summary>
    /// The ribbon of the custom UI XML (element ribbon): its optional tab groups and its tabs.
    /// </summary>
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.ribbon-ui.example/customui")]
    public class CT_Ribbon
    {
        
        private CT_TabGroup[] tabGroupsField;
        
        private CT_Tab[] tabsField;
        
        /// <remarks/>
        [XmlArrayItemAttribute("tabGroup", IsNullable=false)]
        public CT_TabGroup[] tabGroups
        {
            get
            {
                return this.tabGroupsField;
            }
            set
            {
                this.tabGroupsField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("tab", IsNullable=false)]
        public CT_Tab[] tabs
        {
            get
            {
                return this.tabsField;
            }
            set
            {
                this.tabsField = value;
            }
        }
    }
}
