using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace IronPythonTypeDerivationEngine.Documentation
{
	public class ClassDocumentation : TypeDerivationContracts.Documentation.IDocumentation
	{
		private readonly bool _doEscape;
		private readonly bool _isAbstract;
		private readonly bool _isInterface;
		private readonly bool _isStatic;

		public ClassDocumentation(string name, string summary = null, string remarks = null, bool isEnum = false, bool doEscape = false, bool isStatic = false,
			bool isAbstract = false, bool isInterface = false)
		{
			_doEscape = doEscape;
			_isStatic = isStatic;
			_isAbstract = isAbstract;
			_isInterface = isInterface;
			Name = name;
			Summary = summary;
			Remarks = remarks;
			IsEnum = isEnum;
		}

		public bool IsEnum { get; }

		public string Name { get; }

		public IList<TypeDerivationContracts.Documentation.IDocumentation> Parameters => null;

		public string Remarks { get; }

		public string Summary { get; }

		public string Type => Name;

		public string GetHtml(System.Func<string, string> htmlEscape, bool forceEscape = false)
		{
			var sb = new StringBuilder();
			sb.Append(GetImage());
			var color = "color: teal";
			sb.Append("<span style=\"" + color + ";\">" + htmlEscape(Name) + "</span>");

			if (!string.IsNullOrEmpty(Summary))
			{
				sb.AppendLine().AppendLine((_doEscape || forceEscape) ? htmlEscape(Summary) : Summary);
			}

			if (!string.IsNullOrEmpty(Remarks))
			{
				sb.AppendLine().AppendLine("Remarks:").AppendLine((_doEscape || forceEscape) ? htmlEscape(Remarks) : Remarks);
			}

			return System.Text.RegularExpressions.Regex.Replace(sb.ToString().Trim(), @"\r\n?|\n", "<br/>");
		}

		public string GetMethodHtml(System.Func<string, string> htmlEscape, int index, bool forceEscape = false)
		{
			return GetHtml(htmlEscape, forceEscape);
		}

		private string GetImage()
		{
			if (IsEnum)
			{
				return "<img src=\"resource:EnumerationPublic\" align=\"absbottom\"/>";
			}

			if (_isInterface)
			{
				return "<img src=\"resource:InterfacePublic\" align=\"absbottom\"/> (interface) ";
			}

			if (_isStatic)
			{
				return "<img src=\"resource:ClassPublic\" align=\"absbottom\"/> (static) ";
			}

			if (_isAbstract)
			{
				return "<img src=\"resource:ClassPublic\" align=\"absbottom\"/> (abstract) ";
			}

			return "<img src=\"resource:ClassPublic\" align=\"absbottom\"/> ";
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class DocMember
	{
		private const string ApiNamespace = @"OblaLio\.Api\.V\d+\.";

		private const string LineBreak = "<br />";

		private object summaryField;

		private object returnsField;

		private object remarksField;

		private docMemberParam[] paramField;

		private string nameField;

		public string DisplayName => RemoveApiNamespace(RemoveParameters(RemoveTypeCode(name)));

		public string DisplayParameters
		{
			get
			{
				if (param == null)
				{
					return string.Empty;
				}

				var sb = new StringBuilder();
				foreach (var p in param)
				{
					if (!string.IsNullOrEmpty(sb.ToString()))
					{
						sb.Append(LineBreak);
					}

					sb.Append($"{Bold(p.name)}: {p.Value}");
				}

				return sb.ToString();
			}
		}

		public string DisplayRemarks
		{
			get
			{
				var remarksValue = ExtractCommentTextFromNodes(remarks as XmlNode[]);
				if (remarksValue == null)
				{
					return null;
				}

				remarksValue = RemoveApiNamespace(remarksValue);
				return remarksValue;
			}
		}

		public string DisplaySummary
		{
			get
			{
				var summaryValue = ExtractCommentTextFromNodes(summary as XmlNode[]);
				if (summaryValue == null)
				{
					return null;
				}

				summaryValue = RemoveApiNamespace(summaryValue);
				return summaryValue;
			}
		}

		public string MemberName
		{
			get
			{
				if (name != null)
				{
					string result = RemoveTypeCode(name);
					if (result != null)
					{
						result = RemoveParameters(result);
						return result;
					}
				}

				return null;
			}
		}

		public override string ToString()
		{
			string summary = this.DisplaySummary;
			string remarks = this.DisplayRemarks;
			string parametersText = this.DisplayParameters;
			StringBuilder text = new StringBuilder(Bold(this.DisplayName));
			if (!string.IsNullOrEmpty(summary))
			{
				text.Append(Section("Summary", this.DisplaySummary));
			}

			if (!string.IsNullOrEmpty(parametersText))
			{
				text.Append(Section("Parameters", this.DisplayParameters));
			}

			if (!string.IsNullOrEmpty(remarks))
			{
				text.Append(Section("Remarks", this.DisplayRemarks));
			}

			return text.ToString();
		}

		private static string Bold(string value)
		{
			return string.Format("<b>{0}</b>", value);
		}

		private static string ExtractCommentTextFromNodes(XmlNode[] nodes)
		{
			if (nodes == null)
			{
				return string.Empty;
			}

			StringBuilder result = new StringBuilder();
			foreach (var node in nodes)
			{
				if (node != null)
				{
					if (node.Attributes != null && node.Attributes["cref"] != null)
					{
						var crefValue = node.Attributes["cref"].Value;
						if (crefValue != null)
						{
							crefValue = RemoveTypeCode(crefValue);
							if (crefValue != null)
							{
								crefValue = RemoveParameters(crefValue);
								result.Append(Bold(crefValue));
							}
						}
					}
					else if (node.NodeType == XmlNodeType.Text)
					{
						result.Append(node.InnerText);
					}
					else
					{
						result.Append(node.OuterXml);
					}
				}
			}

			return result.ToString();
		}

		private static string Foreground(string value, System.Drawing.Color color)
		{
			return string.Format("<span style='color: {0}'>{1}</span>", System.Drawing.ColorTranslator.ToHtml(color),
				value);
		}

		private static string Paragraph(string value)
		{
			return LineBreak + value;
		}

		private static string RemoveApiNamespace(string name)
		{
			if (name == null)
			{
				return null;
			}

			return System.Text.RegularExpressions.Regex.Replace(name, ApiNamespace, string.Empty);
		}

		private static string RemoveParameters(string name)
		{
			if (name == null)
			{
				return null;
			}

			return System.Text.RegularExpressions.Regex.Replace(name, @"\(.*\)$", string.Empty).Trim();
		}

		private static string RemoveTypeCode(string name)
		{
			if (name == null)
			{
				return null;
			}

			return System.Text.RegularExpressions.Regex.Replace(name, @"^(\w:)", string.Empty).Trim();
		}

		private static string Section(string header, string body)
		{
			return Foreground(LineBreak + Paragraph(Bold(header)), System.Drawing.Color.Blue)
			       + Foreground(Paragraph(body), System.Drawing.Color.Green);
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public object summary
		{
			get => this.summaryField;
			set => this.summaryField = value;
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public object returns
		{
			get => this.returnsField;
			set => this.returnsField = value;
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public object remarks
		{
			get => this.remarksField;
			set => this.remarksField = value;
		}

		[System.Xml.Serialization.XmlElementAttribute("param", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public docMemberParam[] param
		{
			get => this.paramField;
			set => this.paramField = value;
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name
		{
			get => this.nameField;
			set => this.nameField = value;
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class doc
	{
		private docAssembly assemblyField;

		private DocMember[] membersField;

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public docAssembly assembly
		{
			get => this.assemblyField;
			set => this.assemblyField = value;
		}

		[System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		[System.Xml.Serialization.XmlArrayItemAttribute("member", Form = System.Xml.Schema.XmlSchemaForm.Unqualified,
			IsNullable = false)]
		public DocMember[] members
		{
			get => this.membersField;
			set => this.membersField = value;
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class docAssembly
	{
		private string nameField;

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string name
		{
			get => this.nameField;
			set => this.nameField = value;
		}
	}


	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class docMemberParam
	{
		private string nameField;

		private string valueField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name
		{
			get => this.nameField;
			set => this.nameField = value;
		}

		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value
		{
			get => this.valueField;
			set => this.valueField = value;
		}
	}

	public class EventDocumentation : TypeDerivationContracts.Documentation.IDocumentation
	{
		public EventDocumentation(string name, string summary, string type, string remarks)
		{
			Name = name;
			Summary = summary;
			Type = type;
			Remarks = remarks;
		}

		public string Name { get; }

		public IList<TypeDerivationContracts.Documentation.IDocumentation> Parameters => null;

		public string Remarks { get; }

		public string Summary { get; }

		public string Type { get; }

		public string GetHtml(System.Func<string, string> htmlEscape, bool forceEscape = false)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<img src=\"resource:EventPublic\" align=\"absbottom\"/> ");
			sb.Append(htmlEscape("(event) "));
			var typeName = htmlEscape(Type);
			var color = "color: teal";
			var typeColor = "'color: Blue'";
			sb.Append(string.Format("<span style={1}>{0}</span>", typeName, typeColor));
			sb.Append(htmlEscape(" "));
			sb.Append(string.Format("<span style=\"{1};\">{0}</span>", htmlEscape(Name), color));

			if (!string.IsNullOrEmpty(Summary))
			{
				sb.AppendLine().AppendLine(forceEscape ? htmlEscape(Summary) : Summary);
			}

			if (!string.IsNullOrEmpty(Remarks))
			{
				sb.AppendLine().AppendLine("Remarks:").AppendLine(forceEscape ? htmlEscape(Remarks) : Remarks);
			}

			return System.Text.RegularExpressions.Regex.Replace(sb.ToString().Trim(), @"\r\n?|\n", "<br/>");
		}

		public string GetMethodHtml(System.Func<string, string> htmlEscape, int index, bool forceEscape = false)
		{
			return GetHtml(htmlEscape, forceEscape);
		}
	}

	public class FieldDocumentation : TypeDerivationContracts.Documentation.IDocumentation
	{
		private readonly bool _doEscape;
		private readonly bool _isEnum;

		public FieldDocumentation(string name, string summary, string type, string remarks = null, bool doEscape = true, bool isEnum = false)
		{
			_doEscape = doEscape;
			_isEnum = isEnum;
			Name = name;
			Summary = summary;
			Type = type;
			Remarks = remarks;
		}

		public string Name { get; }

		public IList<TypeDerivationContracts.Documentation.IDocumentation> Parameters => null;

		public string Remarks { get; }

		public string Summary { get; }

		public string Type { get; }

		public string GetHtml(System.Func<string, string> htmlEscape, bool forceEscape = false)
		{
			var sb = new StringBuilder();
			sb.Append(_isEnum ? "<img src=\"resource:EnumerationPublic\" align=\"absbottom\"/> " :
				"<img src=\"resource:FieldPublic\" align=\"absbottom\"/> ");
			sb.Append(_isEnum ? htmlEscape("(enum) ") : htmlEscape("(field) "));
			var color = "color: teal";
			var typeColor = "'color: Blue'";
			var typeName = htmlEscape(Type);
			sb.Append(string.Format("<span style={1}>{0}</span>", typeName, typeColor));
			sb.Append(htmlEscape(" "));
			sb.Append(string.Format("<span style=\"{1};\">{0}</span>", Name, color));

			if (!string.IsNullOrEmpty(Summary))
			{
				sb.AppendLine().AppendLine((_doEscape || forceEscape) ? htmlEscape(Summary) : Summary);
			}

			if (!string.IsNullOrEmpty(Remarks))
			{
				sb.AppendLine().AppendLine("Remarks:").AppendLine((_doEscape || forceEscape) ? htmlEscape(Remarks) : Remarks);
			}

			return System.Text.RegularExpressions.Regex.Replace(sb.ToString().Trim(), @"\r\n?|\n", "<br/>");
		}

		public string GetMethodHtml(System.Func<string, string> htmlEscape, int index, bool forceEscape = false)
		{
			return GetHtml(htmlEscape, forceEscape);
		}
	}

	public class FunctionDocumentation : TypeDerivationContracts.Documentation.IDocumentation
	{
		private readonly bool _doEscape;
		private readonly List<ParameterDocumentation> _outParameters;

		public FunctionDocumentation(string name, IList<ParameterDocumentation> parameters, string summary,
			string type, string remarks = null, bool doEscape = true)
		{
			_doEscape = doEscape;
			Name = name;
			if (parameters != null)
			{
				Parameters = new List<TypeDerivationContracts.Documentation.IDocumentation>();
				_outParameters = new List<ParameterDocumentation>();
				foreach (var parameter in parameters)
				{
					if (parameter != null)
					{
						if (parameter.IsOut)
						{
							_outParameters.Add(parameter);
						}
						else
						{
							Parameters.Add(parameter);
						}
					}
				}
			}

			Summary = summary;
			Type = type;
			Remarks = remarks;
		}

		public string Name { get; }

		public int OverloadCount { get; set; }

		public IList<TypeDerivationContracts.Documentation.IDocumentation> Parameters { get; }

		public string Remarks { get; }

		public string Summary { get; }

		public string Type { get; }

		public string GetHtml(System.Func<string, string> htmlEscape, bool forceEscape = false)
		{
			return GetMethodHtml(htmlEscape, -1, forceEscape);
		}

		public string GetMethodHtml(System.Func<string, string> htmlEscape, int index, bool forceEscape = false)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<img src=\"resource:MethodPublic\" align=\"absbottom\"/> ");

			StringBuilder typesb = new StringBuilder();
			if (_outParameters != null && _outParameters.Count > 0)
			{
				typesb.Append("(");
				typesb.Append(htmlEscape(Type));
				foreach (var p in _outParameters)
				{
					typesb.Append(htmlEscape(","));
					typesb.Append(htmlEscape(p.Type));
				}

				typesb.Append(")");
			}
			else
			{
				typesb.Append(htmlEscape(Type));
			}

			var color = "color: teal";
			var typeColor = "'color: Blue'";
			string typeName = typesb.ToString();
			sb.Append(string.Format("<span style={1}>{0}</span>", typeName, typeColor));
			sb.Append(htmlEscape(" "));
			sb.Append(string.Format("<span style=\"{1};\">{0}</span>", htmlEscape(Name) + "(", color));

			for (var i = 0; i < Parameters?.Count; i++)
			{
				var p = Parameters[i] as ParameterDocumentation;
				if (p != null)
				{
					p.IsBold = (index == i);
					sb.Append(p.GetMethodHtml(htmlEscape, index));

					if (i != Parameters?.Count - 1)
					{
						sb.Append(htmlEscape(", "));
					}
				}
			}

			sb.Append(")");

			if (OverloadCount > 1)
			{
				sb.Append($"  ({OverloadCount} overloads)");
			}

			if (!string.IsNullOrEmpty(Summary))
			{
				sb.AppendLine().AppendLine((_doEscape || forceEscape) ? htmlEscape(Summary) : Summary);
			}

			if (!string.IsNullOrEmpty(Remarks))
			{
				sb.AppendLine().AppendLine("Remarks:").AppendLine((_doEscape || forceEscape) ? htmlEscape(Remarks) : Remarks);
			}

			return System.Text.RegularExpressions.Regex.Replace(sb.ToString().Trim(), @"\r\n?|\n", "<br/>");
		}
	}

	public class FunctionGroupDocumentation : TypeDerivationContracts.Documentation.IDocumentation,
		PythonDerivationContracts.Documentation.IDocumentationGroup
	{
		private readonly bool _doEscape;

		public FunctionGroupDocumentation(string name, string type,
			IList<TypeDerivationContracts.Documentation.IDocumentation> overloads, bool doEscape)
		{
			_doEscape = doEscape;
			Name = name;
			Type = type;
			Overloads = overloads;
			if (Overloads == null)
			{
				return;
			}

			foreach (var overload in Overloads.OfType<FunctionDocumentation>())
			{
				overload.OverloadCount = overloads.Count;
			}
		}

		public int CurrentOverload { get; set; }

		public string Name { get; }

		public IList<TypeDerivationContracts.Documentation.IDocumentation> Overloads { get; }

		public IList<TypeDerivationContracts.Documentation.IDocumentation> Parameters => null;
		public string Remarks => null;
		public string Summary => null;
		public string Type { get; }

		public string GetHtml(System.Func<string, string> htmlEscape, bool forceEscape = false)
		{
			if (Overloads == null || CurrentOverload >= Overloads.Count || Overloads[CurrentOverload] == null)
			{
				return new FunctionDocumentation(Name, null, null, Type, null,
					_doEscape).GetHtml(htmlEscape, forceEscape);
			}

			return Overloads[CurrentOverload].GetHtml(htmlEscape, forceEscape);
		}

		public string GetMethodHtml(System.Func<string, string> htmlEscape, int index, bool forceEscape = false)
		{
			return GetHtml(htmlEscape, forceEscape);
		}
	}

	public class GenericDefinitionDocumentation : TypeDerivationContracts.Documentation.IDocumentation
	{
		private readonly IList<string> _typeParameters;

		public GenericDefinitionDocumentation(string name, IList<string> typeParameters, string summary, string remarks)
		{
			_typeParameters = typeParameters;
			Name = name;
			Summary = summary;
			Remarks = remarks;
		}

		public string Name { get; }

		public IList<TypeDerivationContracts.Documentation.IDocumentation> Parameters =>
			new List<TypeDerivationContracts.Documentation.IDocumentation>();

		public string Remarks { get; }

		public string Summary { get; }

		public string Type => Name;

		public string GetHtml(System.Func<string, string> htmlEscape, bool forceEscape = false)
		{
			return GetMethodHtml(htmlEscape, -1, forceEscape);
		}

		public string GetMethodHtml(System.Func<string, string> htmlEscape, int index, bool forceEscape = false)
		{
			StringBuilder sb = new StringBuilder();
			var color = "color: teal";
			sb.Append("<img src=\"resource:ClassPublic\" align=\"absbottom\"/> ");
			sb.Append(string.Format("<span style=\"{1};\">{0}</span>", htmlEscape(Name) + "[", color));

			for (var i = 0; i < _typeParameters?.Count; i++)
			{
				var t = _typeParameters[i];
				if (!string.IsNullOrEmpty(t))
				{
					if (index == i)
					{
						sb.Append("<b>" + htmlEscape(t) + "</b>");
					}
					else
					{
						sb.Append(htmlEscape(t));
					}

					if (i != _typeParameters?.Count - 1)
					{
						sb.Append(htmlEscape(", "));
					}
				}
			}

			sb.Append("]");

			if (!string.IsNullOrEmpty(Summary))
			{
				sb.AppendLine().AppendLine(forceEscape ? htmlEscape(Summary) : Summary);
			}

			if (!string.IsNullOrEmpty(Remarks))
			{
				sb.AppendLine().AppendLine("Remarks:").AppendLine(forceEscape ? htmlEscape(Remarks) : Remarks);
			}

			return System.Text.RegularExpressions.Regex.Replace(sb.ToString().Trim(), @"\r\n?|\n", "<br/>");
		}
	}
}
