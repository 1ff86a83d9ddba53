/*
 * Base for snippets that name a type to activate on, with a per-line validity test that accepts
 * everything and inline mode off unless a subclass overrides them.
 */
using ActiproSoftware.SyntaxEditor;
using OblaLio.Scripting;
using System;

namespace ScriptEditor
{
	public abstract class ContextSensitiveSnippet : CodeSnippet
	{
		public Type ActivateType { get; protected set; }

		protected ContextSensitiveSnippet(string title, string codeLanguage, string codeText) : base(title, codeLanguage, codeText) { }

		public virtual bool IsValid(IScriptTypeInfo info, string line) { return true; }
		public virtual bool Inline { get { return false; } }
	}
}
