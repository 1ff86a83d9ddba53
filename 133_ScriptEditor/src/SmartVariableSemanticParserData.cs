/*
 * Semantic parse result holding smart tags keyed by text range; it never reports errors. The
 * parameterless constructor starts an empty map, and the other stores the given map itself.
 */
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;
using System.Collections.Generic;

namespace ScriptEditor
{
	public class SmartVariableSemanticParserData : ISemanticParseData
	{
		public Dictionary<ActiproSoftware.SyntaxEditor.TextRange, SmartVariableSmartTag> SmartTags { get; private set; }

		public bool HasErrors { get { return false; } }

		public SmartVariableSemanticParserData()
		{
			SmartTags = new Dictionary<ActiproSoftware.SyntaxEditor.TextRange, SmartVariableSmartTag>();
		}

		public SmartVariableSemanticParserData(Dictionary<ActiproSoftware.SyntaxEditor.TextRange, SmartVariableSmartTag> smartTags)
		{
			SmartTags = smartTags;
		}
	}
}
