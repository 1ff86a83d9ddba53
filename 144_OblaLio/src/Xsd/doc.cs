namespace OblaLio.Xsd
{
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text.RegularExpressions;

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    public class docMember
    {
        
        private const string ApiNamespace = "OblaLio\\.Api\\.V\\d+\\.";
        
        private const string LineBreak = "<br />";
        
        private object summaryField;
        
        private object returnsField;
        
        private object remarksField;
        
        private docMemberParam[] paramField;
        
        private string nameField;

        private static string Bold(string value)
        {
            return string.Format("<b>{0}</b>", value);
        }

        private static string Foreground(string value, Color color)
        {
            return string.Format("<span style='color: {0}'>{1}</span>", ColorTranslator.ToHtml(color), value);
        }

        private static string Paragraph(string value)
        {
            return LineBreak + value;
        }

        private static string Section(string header, string body)
        {
            return Foreground(LineBreak + Paragraph(Bold(header)), Color.Blue) + Foreground(Paragraph(body), Color.Green);
        }

        private static string RemoveTypeCode(string name)
        {
            return Regex.Replace(name, "^(\\w:)", string.Empty).Trim();
        }

        private static string RemoveParameters(string name)
        {
            return Regex.Replace(name, "\\(.*\\)$", string.Empty).Trim();
        }

        private static string RemoveApiNamespace(string name)
        {
            return Regex.Replace(name, ApiNamespace, string.Empty);
        }

        private static string ExtractCommentTextFromNodes(XmlNode[] nodes)
        {
            if (nodes == null)
            {
                return string.Empty;
            }

            string text = string.Empty;
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes != null && node.Attributes["cref"] != null)
                {
                    string reference = node.Attributes["cref"].Value;
                    reference = RemoveTypeCode(reference);
                    reference = RemoveParameters(reference);
                    text += Bold(reference);
                }
                else if (node.NodeType == XmlNodeType.Text)
                {
                    text += node.InnerText;
                }
                else
                {
                    text += node.OuterXml;
                }
            }
            return text;
        }

        public string memberName
        {
            get{ return RemoveParameters(RemoveTypeCode(name)); }
        }

        public string displayName
        {
            get{ return RemoveApiNamespace(RemoveParameters(RemoveTypeCode(name))); }
        }

        public string displaySummary
        {
            get{ return RemoveApiNamespace(ExtractCommentTextFromNodes(summary as XmlNode[])); }
        }

        public string displayRemarks
        {
            get{ return RemoveApiNamespace(ExtractCommentTextFromNodes(remarks as XmlNode[])); }
        }

        public string displayParameters
        {
            get
            {
                if (param == null)
                {
                    return string.Empty;
                }

                string text = string.Empty;
                foreach (docMemberParam parameter in param)
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        text += LineBreak;
                    }
                    text += string.Format("{0}: {1}", Bold(parameter.name), parameter.Value);
                }
                return text;
            }
        }

        public override string ToString()
        {
            string summaryText = displaySummary;
            string remarksText = displayRemarks;
            string parametersText = displayParameters;
            string result = Bold(displayName);
            if (!string.IsNullOrEmpty(summaryText))
            {
                result += Section("Summary", displaySummary);
            }
            if (!string.IsNullOrEmpty(parametersText))
            {
                result += Section("Parameters", displayParameters);
            }
            if (!string.IsNullOrEmpty(remarksText))
            {
                result += Section("Remarks", displayRemarks);
            }
            return result;
        }
        
        /// <remarks/>
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public object summary
        {
            get
            {
                return this.summaryField;
            }
            set
            {
                this.summaryField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public object returns
        {
            get
            {
                return this.returnsField;
            }
            set
            {
                this.returnsField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public object remarks
        {
            get
            {
                return this.remarksField;
            }
            set
            {
                this.remarksField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("param", Form=XmlSchemaForm.Unqualified)]
        public docMemberParam[] param
        {
            get
            {
                return this.paramField;
            }
            set
            {
                this.paramField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    public class docMemberParam
    {
        
        private string nameField;
        
        private string valueField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    [XmlRootAttribute(Namespace="", IsNullable=false)]
    public class doc
    {
        
        private docAssembly assemblyField;
        
        private docMember[] membersField;
        
        /// <remarks/>
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public docAssembly assembly
        {
            get
            {
                return this.assemblyField;
            }
            set
            {
                this.assemblyField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayAttribute(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("member", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public docMember[] members
        {
            get
            {
                return this.membersField;
            }
            set
            {
                this.membersField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    public class docAssembly
    {
        
        private string nameField;
        
        /// <remarks/>
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }
}
