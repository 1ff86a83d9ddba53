/*
 * Python language for the editor that turns off token-driven outlining and, as a semantic parser,
 * tags smart variable tokens. Process reads the tokens of the request target and keeps those keyed
 * as smart variable identifiers. It then hands the range-to-tag map from CreateSmartVariableTags
 * back as the request's parse data.
 */
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;
using System;
using System.Collections.Generic;
using OblaLio.Scripting;
using ScriptEditor.Properties;

namespace ScriptEditor
{
	/// <summary>
	/// Represents the Python syntax language.
	/// </summary>
	public class PythonDynamicLanguage : DynamicOutliningSyntaxLanguage, ISemanticParserServiceProcessor
	{
        /// <summary>
        /// Every path leaves the action None, and a non-null key is cleared, so no token opens or
        /// closes an outlining node.
        /// </summary>
        public override void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction)
		{
            if (outliningKey == null)
            {
                tokenAction = OutliningNodeAction.None;
                return;
            }
            outliningKey = null;
            tokenAction = OutliningNodeAction.None;
		}

        #region ISemanticParserServiceProcessor

		public void Process(SemanticParserServiceRequest request)
		{
            SmartVariableManager token = request.SemanticParseDataTarget as SmartVariableManager;
			// Set before the early returns, so the request always ends with parse data. That data
			// is empty when the target is not a SmartVariableManager, the range is empty or no
			// token matches.
			request.SemanticParseData = new SmartVariableSemanticParserData();
            if (token == null || request.ParseTextRange.Length == 0)
                return;
            List<IToken> newTokens = new List<IToken>();

            // Find smart variable tokens
            foreach (IToken item in token.Tokens)
            {
                if (item.Key == "SmartVariableIdentifierToken")
                    newTokens.Add(item);
            }
            if (newTokens.Count == 0)
                return;

            // Create parse data
            request.SemanticParseData = new SmartVariableSemanticParserData(CreateSmartVariableTags(newTokens));
		}

		public Dictionary<ActiproSoftware.SyntaxEditor.TextRange, SmartVariableSmartTag> CreateSmartVariableTags(List<IToken> newTokens)
		{
			Dictionary<ActiproSoftware.SyntaxEditor.TextRange, SmartVariableSmartTag> tags = new Dictionary<ActiproSoftware.SyntaxEditor.TextRange, SmartVariableSmartTag>();
			foreach (IToken token in newTokens)
			{
				// The indexer lets a second token with the same range replace the first instead of
				// throwing.
				tags[token.TextRange] = new SmartVariableSmartTag(token.AutoCaseCorrectText, ImageResources.information, "Click to see Smart Variable info...");
			}
			return tags;
		}

        #endregion ISemanticParserServiceProcessor
	}
}
